<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.MsgManager.SystemCDK" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>激活码</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <p>激活码：<asp:TextBox ID="rflusername" runat="server" ReadOnly="true" /></p>
  <p>状态：<span id="cdkState"><%= used %></span></p>
  <p>浏览器：<%= ie %> IP：<%= ip %></p>
  <p>激活用户：<span id="cdkUser"><%= username %></span></p>
  <p><asp:Button ID="btnSubmit" runat="server" Text="确定" OnClick="btnSubmit_Click" /> <asp:Button ID="btnCancel" runat="server" Text="返回" OnClick="btnCancel_Click" /></p>
  <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
