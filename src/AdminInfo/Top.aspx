<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.Top" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>后台管理中心</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <asp:Image ID="formtop" runat="server" AlternateText="后台管理中心" /> <a href="/Admin/" target="_top">重新登录</a>
</form>
</body>
</html>
