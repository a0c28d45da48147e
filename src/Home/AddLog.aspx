<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Home.AddLog" %>
<%@ Register Src="~/Home/Homeleft.ascx" TagPrefix="uc" TagName="Homeleft" %>
<%@ Register Src="~/Ubb/ZyUbb.ascx" TagPrefix="uc" TagName="ZyUbb" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title><script type="text/javascript" src="/AjaxValidate/ajax.js"></script></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<uc:Homeleft ID="Homeleft1" runat="server" />
  <h2 id="fbrz" runat="server">发表日志</h2>
  <p>标题：<asp:TextBox ID="tb_title" runat="server" /></p>
  <uc:ZyUbb ID="ZyUbb1" runat="server" />
  <p><asp:ImageButton ID="But_TJ" runat="server" AlternateText="发布" OnClick="ImageButton1_Click" /> <asp:Label ID="Lb_Acc" runat="server" /></p>
</form>
</body>
</html>
