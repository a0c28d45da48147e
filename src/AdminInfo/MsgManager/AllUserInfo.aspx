<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.MsgManager.AllUserInfo" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>全部用户信息</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <h2>全部用户信息</h2>
  <p><a href="/AdminInfo/PassManager/PassInfo_Get.aspx">用户列表</a></p>
</form>
</body>
</html>
