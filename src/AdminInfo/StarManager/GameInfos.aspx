<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.StarManager.GameInfos" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>游戏</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <h2>游戏</h2>
  <table>
    <tr><td>名称</td><td><asp:TextBox ID="Tb_StarTitle" runat="server" /></td></tr>
    <tr><td>类型</td><td><asp:Label ID="Lb_Type" runat="server" /> 版本 <asp:Label ID="Lb_GameVersion" runat="server" /> 开发者 <asp:Label ID="Lb_GameDper" runat="server" /></td></tr>
    <tr><td>高×宽</td><td><asp:TextBox ID="tb_H" runat="server" /> × <asp:TextBox ID="tb_W" runat="server" /></td></tr>
    <tr><td>图片</td><td><asp:Image ID="ImageStarImg" runat="server" Width="110" Height="60" /> <asp:FileUpload ID="FileUpload_StarImg" runat="server" /> <asp:Button ID="ButtonUpStarImg" runat="server" Text="上传" OnClick="ButtonUpStarImg_Click" /></td></tr>
    <tr><td>介绍</td><td><asp:TextBox ID="Tb_Dis" runat="server" TextMode="MultiLine" /></td></tr>
    <tr id="PIC_msg" runat="server"><td colspan="2"><span id="PIC_msg_Text" runat="server"></span></td></tr>
  </table>
  <p><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" /></p>
  <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
