<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.MsgManager.SystemMsg" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>系统消息</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <p>将发送给 <%= AllNumbers %> 位用户</p>
  <table><tr id="Pwd_Frames" runat="server"><td>内容</td><td><asp:TextBox ID="tb_systemMsg" runat="server" TextMode="MultiLine" /></td></tr></table>
  <p><asp:Button ID="btnSubmit" runat="server" Text="发送" OnClick="btnSubmit_Click" /></p>
  <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
