<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.JH.acc.Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>激活码使用流程</title></head>
<body>
<form id="form1" runat="server">
  <h1>激活码使用流程</h1>
  <ol><li>注册并登录星岸通行证</li><li>在激活页面输入激活码</li><li>激活成功后进入游戏</li></ol>
  <p><a href="/JH/Default.aspx">去激活</a></p>
</form>
</body>
</html>
