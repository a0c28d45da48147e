<%@ Page Language="C#" MasterPageFile="~/u/u_Master.Master" AutoEventWireup="true" Inherits="raltarex.u.ulog" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <div id="member"><img src="<%= UserPicURL %>" alt="头像" width="120" height="120" /> <span id="memberName"><%= userName %></span>
    <p><textarea id="msgText" rows="3" cols="40"></textarea> <a href="javascript:sendMsg(myid, <%= PubNumber %>, document.getElementById('msgText').value)">发消息</a>
      <a href="javascript:follow(<%= PubNumber %>)">关注</a></p>
  </div>
  <asp:ImageButton ID="ImageButton_AddFriend" runat="server" AlternateText="加为好友" OnClick="ImageButton_AddFriend_Click" />
  <script type="text/javascript">
    function follow(tooid) {
      ajaxPost("/AjaxValidate/AjaxAttention.ashx", { myid: myid, tooid: tooid }, function (r) {
        alert(r == "acc" ? "关注成功！" : r == "have" ? "已经关注过了！" : "请先登录！");
      });
    }
  </script>
  <asp:ImageButton ID="ImageButton_ZSindex" runat="server" AlternateText="个人主页" Visible="false" />
  <asp:ImageButton ID="ImageButton_SendMsg" runat="server" AlternateText="发消息" Visible="false" />
  <asp:ImageButton ID="ImageButton_Guanzhu" runat="server" AlternateText="关注" Visible="false" />
  <asp:Repeater ID="RepeaterForLog" runat="server"><ItemTemplate>
    <div class="log"><h3><%# Eval("Title") %></h3><div><%# ut.UbbToHtml(Eval("LogText")) %></div></div>
  </ItemTemplate></asp:Repeater>
  <h2>评论</h2>
  <asp:Panel ID="PagerList" runat="server">
  <asp:Repeater ID="RepeaterForPL" runat="server"><ItemTemplate>
    <p class="pl"><%# pa.GetName(Convert.ToInt32(Eval("MyNumber"))) %>：<%# HttpUtility.HtmlEncode(Eval("BBS_Text")) %></p>
  </ItemTemplate></asp:Repeater>
  <ajax:AjaxPager ID="Pager1" runat="server" PageSize="6" />
  </asp:Panel>
  <p><textarea id="plText" rows="3" cols="40"></textarea> <a href="javascript:pinglun()">发表评论</a></p>
  <script type="text/javascript">
    function pinglun() {
      ajaxPost("/AjaxValidate/AjaxPinglun.ashx", { Text: document.getElementById("plText").value, usernumber: myid, gameid: <%= logid %>, type: 2 }, function (r) {
        if (r == "acc") location.href = location.href; else alert(r == "max" ? "评论字数在6-400之间！" : "请先登录！");
      });
    }
  </script>
  <asp:Literal ID="Literal1" runat="server" />
</asp:Content>
