<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Star.BBSInfos" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title><script type="text/javascript" src="/AjaxValidate/ajax.js"></script></head>
<body>
<script type="text/javascript">var myid = "<%= Session["UserNumber"] ?? 0 %>";</script>
<form id="form1" runat="server" enctype="multipart/form-data">
  <p><a href="/Default.aspx">首页</a> <a href="/Star/">银河社区</a> <a href="/Star/AddStarHome.aspx">建立星球</a></p>
  <p><a href="/Star/StarInfos.aspx?Starid=<%= starid %>"><%= starname %></a></p>
  <asp:Repeater ID="RepeaterForBBslistTop1" runat="server"><ItemTemplate>
    <div class="first"><h1><%# Eval("BBsTitle") %></h1><p><%# Pa.GetName(Convert.ToInt32(Eval("MyNumber"))) %></p><div><%# Eval("BBsNr") %></div></div>
  </ItemTemplate></asp:Repeater>
  <div id="showchaozuo" runat="server" visible="false">
    <a href="/Star/BBSInfos.aspx?BBsid=<%= BBsid %>&amp;AC=Mod">修改</a> <a href="/Star/BBSInfos.aspx?BBsid=<%= BBsid %>&amp;AC=Del&amp;token=<%= Pa.Token() %>">删除</a>
  </div>
  <span id="PanelYC" runat="server" style="display:none"></span>
  <p>回复 <span id="AllTolID" runat="server"></span></p>
  <asp:Panel ID="PagerList" runat="server">
  <asp:Repeater ID="RepeaterForBBSlistALL" runat="server" OnItemDataBound="RepeaterForBBSlistALL_ItemDataBound"><ItemTemplate>
    <div class="reply"><p><%# Pa.GetName(Convert.ToInt32(Eval("MyNumber"))) %>：<%# HttpUtility.HtmlEncode(Eval("BBsNr")) %>
      <a class="op" href="/Star/BBSInfos.aspx?BBsid=<%= BBsid %>&amp;delid=<%# Eval("ID") %>&amp;ACC=Dels&amp;token=<%# Pa.Token() %>">删除</a>
      <a href="javascript:reply(<%# Eval("ID") %>)">回复</a></p>
      <asp:Repeater ID="RepeaterForBBSlistRPTZ" runat="server"><ItemTemplate>
        <p class="subreply"><%# Pa.GetName(Convert.ToInt32(Eval("MyNumber"))) %>：<%# HttpUtility.HtmlEncode(Eval("BBsNr")) %></p>
      </ItemTemplate></asp:Repeater></div>
  </ItemTemplate></asp:Repeater>
  <ajax:AjaxPager ID="Pager1" runat="server" />
  </asp:Panel>
  <p><textarea id="replyText" rows="4" cols="60"></textarea> <a href="javascript:reply(<%= BBsid %>)">回复</a></p>
  <script type="text/javascript">
    // 回复（msgtype 2）：StarRpt 为被回复的帖子
    function reply(tooid) {
      ajaxPost("/AjaxValidate/AjaxSendMsg.ashx", { Text: document.getElementById("replyText").value, myid: myid, tooid: tooid, msgtype: 2 }, function (r) {
        if (r == "acc") location.href = location.href; else alert(r == "nologin" ? "请先登录！" : "回复失败！");
      });
    }
    if (document.getElementById("PanelYC").innerHTML != "1")
      document.head.appendChild(document.createElement("style")).textContent = "a.op{display:none}";
  </script>
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
