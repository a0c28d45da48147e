<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.PassManager.PassInfo_Admin" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>用户</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <table>
    <tr><td>用户名</td><td><asp:TextBox ID="rflusername" runat="server" /></td></tr>
    <tr id="Pwd_Frames" runat="server" visible="false"><td>密码</td><td><asp:Button ID="btnSubmitPWD" runat="server" Text="修改密码" OnClick="btnSubmitPWD_Click" CausesValidation="false" /></td></tr>
    <tr><td>等级</td><td><asp:DropDownList ID="ddlPopedom" runat="server"><asp:ListItem Value="1">普通用户</asp:ListItem><asp:ListItem Value="2">白金用户</asp:ListItem><asp:ListItem Value="3">管理员</asp:ListItem></asp:DropDownList></td></tr>
    <tr><td>E-mail</td><td><asp:TextBox ID="rflEmail" runat="server" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="rflEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="E-mail 格式不正确" /></td></tr>
    <tr><td>QQ</td><td><asp:TextBox ID="rflQQ" runat="server" /><asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="rflQQ" ValidationExpression="\d{5,12}" ErrorMessage="QQ 格式不正确" /></td></tr>
  </table>
  <p><asp:Button ID="btnSubmit" runat="server" Text="修改" OnClick="btnSubmit_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" CausesValidation="false" /></p>
  <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
