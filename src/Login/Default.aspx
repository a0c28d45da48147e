<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Login.Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
  <h1>星岸通行证登录</h1>
  <div id="DiV_Msg" runat="server" visible="false" class="error">帐号或密码错误！</div>
  <p>帐号或数字帐号：<asp:TextBox ID="BT_UserNameOrNumber" runat="server" /></p>
  <p>密码：<asp:TextBox ID="BT_PWF" runat="server" TextMode="Password" /></p>
  <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="登录" OnClick="ImageButton1_Click" /></p>
  <p><a href="/Reg/Default.aspx">注册通行证</a> <a href="/Login/Find.aspx">找回密码</a></p>
</form>
</body>
</html>
