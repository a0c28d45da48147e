<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.StarManager.GetBBSInfos" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>帖子</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <h2>帖子</h2>
  <table>
    <tr><td>标题</td><td><asp:TextBox ID="Tb_StarTitle" runat="server" /></td></tr>
    <tr><td>属性</td><td><asp:CheckBox ID="Cb_Recommend" runat="server" Text="推荐" /> <asp:CheckBox ID="Cb_HOT" runat="server" Text="热门" /></td></tr>
    <tr style="display:none"><td></td><td><asp:TextBox ID="Tb_BBsNum" runat="server" /></td></tr>
    <tr id="PIC_msg" runat="server"><td colspan="2"><span id="PIC_msg_Text" runat="server"></span></td></tr>
  </table>
  <p><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /> <asp:Button ID="btnCancel" runat="server" Text="返回" OnClientClick="history.back(); return false;" /></p>
  <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
