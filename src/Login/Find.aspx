<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Login.Find" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>找回密码</title></head>
<body>
<form id="form1" runat="server">
  <h1>找回密码</h1>
  <p>通行证帐号：<asp:TextBox ID="Tb_Username" runat="server" /></p>
  <p>注册邮箱：<asp:TextBox ID="Tb_Email" runat="server" /></p>
  <p><asp:ImageButton ID="ImageButton2" runat="server" AlternateText="提交" OnClick="ImageButton2_Click" /></p>
</form>
</body>
</html>
