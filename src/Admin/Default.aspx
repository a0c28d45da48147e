<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Admin.Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
  <h1>后台管理登录</h1>
  <p>用户名：<asp:TextBox ID="TextLoginName" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextLoginName" ErrorMessage="请输入用户名" /></p>
  <p>密码：<asp:TextBox ID="TextPWD" runat="server" TextMode="Password" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextPWD" ErrorMessage="请输入密码" /></p>
  <p>验证码：<asp:TextBox ID="TextValidate" runat="server" /> <asp:Image ID="ImageCheck" runat="server" ImageUrl="/AjaxValidate/ValidateCode.aspx" AlternateText="验证码" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextValidate" ErrorMessage="请输入验证码" /></p>
  <p><asp:Label ID="cwts" runat="server" CssClass="error" /></p>
  <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="登录" OnClick="ImageButton1_Click" /></p>
</form>
</body>
</html>
