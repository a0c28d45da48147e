<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Home.Log2" %>
<%@ Register Src="~/Home/Homeleft.ascx" TagPrefix="uc" TagName="Homeleft" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title><script type="text/javascript" src="/AjaxValidate/ajax.js"></script></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<uc:Homeleft ID="Homeleft1" runat="server" />
  <h2>我的日志</h2>
  <asp:Panel ID="PagerList" runat="server">
  <asp:Repeater ID="RepeaterLoglist" runat="server"><ItemTemplate>
    <p class="log"><a href="/u/ulog.aspx?logid=<%# Eval("ID") %>"><%# Eval("Title") %></a> 阅读 <%# Eval("Click") %>
      <a href="/Home/AddLog.aspx?Lid=<%# Eval("ID") %>">编辑</a> <a href="javascript:ajaxDel('log', <%# Eval("ID") %>)">删除</a></p>
  </ItemTemplate></asp:Repeater>
  <ajax:AjaxPager ID="Pager1" runat="server" PageSize="6" />
  </asp:Panel>
</form>
</body>
</html>
