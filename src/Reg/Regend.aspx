<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Reg.Regend" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
  <h1>注册成功</h1>
  <p>通行证帐号：<asp:Label ID="LB_name" runat="server" Visible="false" /></p>
  <p>数字帐号：<asp:Label ID="LB_number" runat="server" Visible="false" /></p>
  <p><asp:ImageButton ID="IntoPassUserInfo" runat="server" AlternateText="进入通行证中心" OnClick="IntoPassUserInfo_Click" /></p>
</form>
</body>
</html>
