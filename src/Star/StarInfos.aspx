<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Star.StarInfos" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title><script type="text/javascript" src="/AjaxValidate/ajax.js"></script></head>
<body>
<script type="text/javascript">var myid = "<%= Session["UserNumber"] ?? 0 %>";</script>
<form id="form1" runat="server" enctype="multipart/form-data">
  <p><a href="/Default.aspx">首页</a> <a href="/Star/">银河社区</a> <a href="/Star/AddStarHome.aspx">建立星球</a></p>
  <h1 id="starName"><%= BaseInfo_Name %></h1>
  <p>成员 <%= BaseInfo_CountNumbers %> 帖子 <%= BaseInfo_BBSNumbers %></p>
  <h2>推荐</h2>
  <asp:Repeater ID="RepeaterForRecommend" runat="server"><ItemTemplate>
    <p class="recommend"><a href="/Star/BBSInfos.aspx?BBsid=<%# Eval("ID") %>"><%# Eval("BBsTitle") %></a></p>
  </ItemTemplate></asp:Repeater>
  <h2>热门</h2>
  <asp:Repeater ID="RepeaterForHot" runat="server"><ItemTemplate>
    <p class="hot"><a href="/Star/BBSInfos.aspx?BBsid=<%# Eval("ID") %>"><%# Eval("BBsTitle") %></a></p>
  </ItemTemplate></asp:Repeater>
  <h2>帖子</h2>
  <asp:Panel ID="PagerList" runat="server">
  <asp:Repeater ID="RepeaterForBBsTol" runat="server"><ItemTemplate>
    <p class="bbs"><a href="/Star/BBSInfos.aspx?BBsid=<%# Eval("ID") %>"><%# Eval("BBsTitle") %></a> <%# pa.GetName(Convert.ToInt32(Eval("MyNumber"))) %></p>
  </ItemTemplate></asp:Repeater>
  <ajax:AjaxPager ID="Pager1" runat="server" />
  </asp:Panel>
  <div id="bbsshow" runat="server">
    <p>标题：<input type="text" id="bbsTitle" /></p>
    <textarea id="MyTextarea" runat="server" rows="10" cols="80"></textarea>
    <p>插入图片：<asp:FileUpload ID="FileUploadForStarUpImg" runat="server" /> <asp:ImageButton ID="ImageButton3" runat="server" AlternateText="插入" OnClick="ImageButton3_Click" /></p>
    <div id="PIC_msg" runat="server" style="display:none;"><span id="PIC_msg_Text" runat="server"></span></div>
    <p><a href="javascript:addBBs()">发表</a></p>
    <script type="text/javascript">
      function addBBs() {
        ajaxPost("/AjaxValidate/AJAXAddBBsMain.ashx", { content: document.getElementById("MyTextarea").value, starid: <%= StarId %>,
          mynumber: myid, bbstitle: document.getElementById("bbsTitle").value, session: myid }, function (r) {
          if (r == "acc") location.href = location.href; else alert("发表失败！");
        });
      }
    </script>
  </div>
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
