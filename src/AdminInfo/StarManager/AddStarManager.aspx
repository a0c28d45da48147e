<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.StarManager.AddStarManager" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>添加成员</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <h2>添加成员</h2>
  <p>星球：<asp:Label ID="Lb_StarName" runat="server" /></p>
  <table>
    <tr><td>成员数字帐号</td><td><asp:TextBox ID="Tb_MemberNum" runat="server" /></td></tr>
    <tr><td>成员类型</td><td><asp:TextBox ID="Tb_BBsNum" runat="server" Text="1" /></td></tr>
    <tr id="PIC_msg" runat="server"><td colspan="2"><span id="PIC_msg_Text" runat="server"></span></td></tr>
  </table>
  <p><asp:Button ID="btnSubmit" runat="server" Text="添加" OnClick="btnSubmit_Click" /> <asp:Button ID="btnCancel" runat="server" Text="返回" OnClick="btnCancel_Click" /></p>
  <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
