<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.JH.jhwowo" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
  <h1>窝窝世界激活</h1>
  <p>通行证帐号：<asp:TextBox ID="tb_user" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tb_user" ErrorMessage="请输入帐号" /></p>
  <p>激活码：<asp:TextBox ID="tb_jhm" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="tb_jhm" ErrorMessage="请输入激活码" /></p>
  <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="激活" OnClick="ImageButton1_Click1" /></p>
  <p><a href="/JH/acc/shiyonglicheng.aspx">使用流程</a></p>
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
