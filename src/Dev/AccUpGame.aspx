<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Dev.AccUpGame" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <div><a href="/Default.aspx">首页</a> <a href="/Dev/Default1.aspx">开发者</a>
    <asp:Panel ID="Panel_TopNav" runat="server" style="display:inline"><a href="/Login/">登录</a> <a href="/Reg/Default.aspx">注册</a></asp:Panel>
    <asp:Panel ID="Panel_UserInfo" runat="server" Visible="false" style="display:inline">
      欢迎 <%= UserName %>，短消息 <a href="/Home/MsgList.aspx"><%= countMsg %></a> <a href="/Home/">个人中心</a> <a href="/PassHome/Cancle.aspx">退出</a>
    </asp:Panel>
  </div>
  <h2>上传游戏：第二步</h2>
  <p>游戏文件：<asp:FileUpload ID="FileUpload_Game" runat="server" /> <asp:Button ID="bt_upGame" runat="server" Text="上传" OnClick="bt_upGame_Click" /></p>
  <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="完成创建" OnClick="ImageButton1_Click" /> <asp:Label ID="Lb_ACC" runat="server" Visible="false" /></p>
</form>
</body>
</html>
