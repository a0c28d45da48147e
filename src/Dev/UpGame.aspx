<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Dev.UpGame" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <div><a href="/Default.aspx">首页</a> <a href="/Dev/Default1.aspx">开发者</a>
    <asp:Panel ID="Panel_TopNav" runat="server" style="display:inline"><a href="/Login/">登录</a> <a href="/Reg/Default.aspx">注册</a></asp:Panel>
    <asp:Panel ID="Panel_UserInfo" runat="server" Visible="false" style="display:inline">
      欢迎 <%= UserName %>，短消息 <a href="/Home/MsgList.aspx"><%= countMsg %></a> <a href="/Home/">个人中心</a> <a href="/PassHome/Cancle.aspx">退出</a>
    </asp:Panel>
  </div>
  <h2>上传游戏：第一步</h2>
  <p>游戏名称（中文）：<asp:TextBox ID="Tb_GameName" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="Tb_GameName" ErrorMessage="请输入名称" /></p>
  <p>宽度（≤800）：<asp:TextBox ID="Tb_Width" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="Tb_Width" ErrorMessage="请输入宽度" /></p>
  <p>高度（≤600）：<asp:TextBox ID="Tb_Hight" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="Tb_Hight" ErrorMessage="请输入高度" /></p>
  <p>类型：<asp:DropDownList ID="DDl_leixing" runat="server"><asp:ListItem>休闲</asp:ListItem><asp:ListItem>益智</asp:ListItem><asp:ListItem>动作</asp:ListItem></asp:DropDownList>
    版本：<asp:DropDownList ID="ddl_banben" runat="server"><asp:ListItem>1.0</asp:ListItem><asp:ListItem>2.0</asp:ListItem></asp:DropDownList></p>
  <p>截图：<asp:FileUpload ID="FileUpload_Pic" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="FileUpload_Pic" ErrorMessage="请选择截图" /></p>
  <p>介绍：<asp:TextBox ID="Tb_Ms" runat="server" TextMode="MultiLine" /></p>
  <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="下一步" OnClick="ImageButton1_Click" /></p>
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
