<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.StarManager.StarInfos" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>星球</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <h2>星球</h2>
  <table>
    <tr><td>名称</td><td><asp:TextBox ID="Tb_StarTitle" runat="server" /></td></tr>
    <tr><td>属性</td><td><asp:CheckBox ID="Cb_Recommend" runat="server" Text="推荐" /> <asp:CheckBox ID="Cb_CanSenBBs" runat="server" Text="仅成员可发帖" /></td></tr>
    <tr><td>排序</td><td><asp:TextBox ID="Tb_Starorder" runat="server" Text="0" /></td></tr>
    <tr><td>栏目</td><td><asp:TextBox ID="Tb_Starcolumn" runat="server" Text="1" /></td></tr>
    <tr><td>帖子数</td><td><asp:TextBox ID="Tb_BBsNum" runat="server" Text="0" /></td></tr>
    <tr><td>成员数</td><td><asp:TextBox ID="Tb_MemberNums" runat="server" Text="0" /></td></tr>
    <tr><td>图片</td><td><asp:Image ID="ImageStarImg" runat="server" Width="105" Height="55" /> <asp:FileUpload ID="FileUpload_StarImg" runat="server" /> <asp:Button ID="ButtonUpStarImg" runat="server" Text="上传" OnClick="ButtonUpStarImg_Click" /></td></tr>
    <tr><td>介绍</td><td><asp:TextBox ID="Tb_Dis" runat="server" TextMode="MultiLine" /></td></tr>
    <tr><td>星主数字帐号</td><td><asp:TextBox ID="Tb_MyNumber" runat="server" Text="0" /></td></tr>
    <tr id="PIC_msg" runat="server"><td colspan="2"><span id="PIC_msg_Text" runat="server"></span></td></tr>
  </table>
  <p><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" /></p>
  <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
