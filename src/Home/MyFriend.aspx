<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Home.MyFriend" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title><script type="text/javascript" src="/AjaxValidate/ajax.js"></script></head>
<body>
<form id="form1" runat="server">
  <p><a href="/Home/">个人中心</a></p>
  <h2>我的好友</h2>
  <asp:Panel ID="PagerList" runat="server">
  <asp:Repeater ID="RepeaterForFriendlist" runat="server"><ItemTemplate>
    <p class="friend"><img src="<%# UseTheInfoPicUrl(Convert.ToInt32(Eval("Friend_Number"))) %>" alt="" width="48" height="48" />
      <a href="/u/?Unum=<%# Eval("Friend_Number") %>"><%# UseTheInfoName(Convert.ToInt32(Eval("Friend_Number"))) %></a>
      <a href="javascript:ajaxDel('friend', <%# Eval("ID") %>)">删除</a></p>
  </ItemTemplate></asp:Repeater>
  <ajax:AjaxPager ID="Pager1" runat="server" PageSize="6" />
  </asp:Panel>
</form>
</body>
</html>
