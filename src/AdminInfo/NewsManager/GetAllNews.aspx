<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.NewsManager.GetAllNews" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>新闻</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <h2>新闻</h2>
  <table>
    <tr><td>标题</td><td><asp:TextBox ID="Tb_NewsTitle" runat="server" /></td></tr>
    <tr><td>栏目</td><td><asp:DropDownList ID="Dd_list" runat="server"><asp:ListItem Value="1">新闻</asp:ListItem><asp:ListItem Value="2">游戏</asp:ListItem><asp:ListItem Value="3">资讯</asp:ListItem><asp:ListItem Value="4">活动</asp:ListItem><asp:ListItem Value="5">官方</asp:ListItem><asp:ListItem Value="6">游戏简介</asp:ListItem><asp:ListItem Value="7">故事背景</asp:ListItem><asp:ListItem Value="8">特色玩点</asp:ListItem><asp:ListItem Value="9">职业介绍</asp:ListItem><asp:ListItem Value="10">产品动态</asp:ListItem><asp:ListItem Value="11">窝窝新闻</asp:ListItem><asp:ListItem Value="12">联系我们</asp:ListItem></asp:DropDownList></td></tr>
    <tr><td>属性</td><td><asp:CheckBox ID="Cb_Recommend" runat="server" Text="推荐" /> <asp:CheckBox ID="Cb_Hot" runat="server" Text="热门" /></td></tr>
    <tr><td>点击</td><td><asp:TextBox ID="Tb_DJ" runat="server" Text="0" /></td></tr>
    <tr><td>图片</td><td><asp:CheckBox ID="Cb_IfPic" runat="server" Text="缩略图" AutoPostBack="true" /> <asp:CheckBox ID="Cb_IfNewsPic" runat="server" Text="正文图片" AutoPostBack="true" />
      <asp:Panel ID="PanelShowUpLoad" runat="server">缩略图：<asp:FileUpload ID="FileUpload_Img" runat="server" /> <asp:Button ID="UpPicNewsButten" runat="server" Text="上传" OnClick="UpPicNewsButten_Click" /></asp:Panel>
      <asp:Panel ID="PanelShowUpLoadNewsInfo" runat="server">正文图片：<asp:FileUpload ID="FileUpload_NewsImg" runat="server" /> <asp:Button ID="Button1" runat="server" Text="插入" OnClick="UpPicNewsForMoreButten_Click" /></asp:Panel></td></tr>
    <tr><td>内容</td><td><FCKeditorV2:FCKeditor ID="FCKeditorForNews" runat="server" /></td></tr>
    <tr id="PIC_msg" runat="server"><td colspan="2"><span id="PIC_msg_Text" runat="server"></span></td></tr>
  </table>
  <p><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" /></p>
  <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
