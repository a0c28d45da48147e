<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Reg.daoru" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>导入用户</title></head>
<body>
<form id="form1" runat="server">
  <h1>导入用户</h1>
  <asp:Panel ID="PagerList" runat="server">
  <div id="Div1" runat="server">
  <asp:Repeater ID="Repeater1" runat="server">
    <ItemTemplate><p><%# Eval("name") %> <%# Eval("email") %>
      <a href="/Reg/daoru.aspx?name=<%# HttpUtility.UrlEncode(Eval("name").ToString()) %>&amp;pwd=<%# HttpUtility.UrlEncode(Eval("pwd").ToString()) %>&amp;email=<%# HttpUtility.UrlEncode(Eval("email").ToString()) %>&amp;delid=<%# Eval("ID") %>&amp;token=<%# pa.Token() %>">导入</a></p></ItemTemplate>
  </asp:Repeater>
  </div>
  <ajax:AjaxPager ID="Pager1" runat="server" PageSize="20" />
  </asp:Panel>
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
