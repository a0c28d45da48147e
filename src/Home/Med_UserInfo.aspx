<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Home.Med_UserInfo" %>
<%@ Register Src="~/Home/Homeleft.ascx" TagPrefix="uc" TagName="Homeleft" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title><script type="text/javascript" src="/AjaxValidate/ajax.js"></script></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<uc:Homeleft ID="Homeleft1" runat="server" />
  <h2>修改我的用户信息</h2>
  <img src="<%= imgstrul %>" alt="头像" width="120" height="120" />
  <p>头像：<asp:FileUpload ID="FileUpload_Img" runat="server" /> <asp:Button ID="bt_upImg" runat="server" Text="上传" OnClick="bt_upImg_Click" CausesValidation="false" /></p>
  <p>昵称：<asp:TextBox ID="tb_UserName" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tb_UserName" ErrorMessage="请输入昵称" /></p>
  <p>真实姓名：<asp:TextBox ID="tb_RealName" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="tb_RealName" ErrorMessage="请输入真实姓名" /></p>
  <p>身份证号：<asp:TextBox ID="tb_UserID" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tb_UserID" ErrorMessage="请输入身份证号" /></p>
  <p>QQ：<asp:TextBox ID="tb_QQ" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="tb_QQ" ErrorMessage="请输入QQ" /></p>
  <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="保存" OnClick="ImageButton1_Click" /> <asp:Label ID="lb_acc" runat="server" /></p>
</form>
</body>
</html>
