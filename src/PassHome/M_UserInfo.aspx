<%@ Page Language="C#" MasterPageFile="~/PassHome/PassMaster.Master" AutoEventWireup="true" Inherits="raltarex.PassHome.M_UserInfo" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>修改通行证信息</h2>
  <img src="<%= imgstrul %>" alt="头像" width="120" height="120" />
  <p>帐号：<asp:Label ID="lb_username2" runat="server" /></p>
  <p>头像：<asp:FileUpload ID="FileUpload_Img" runat="server" /> <asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" /></p>
  <div id="PIC_msg" runat="server" style="display:none;"><span id="PIC_msg_Text" runat="server"></span></div>
  <p>昵称：<asp:TextBox ID="Tb_NiCheng" runat="server" /></p>
  <p>QQ：<asp:TextBox ID="Tb_QQ" runat="server" /></p>
  <p>性别：<asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
    <asp:ListItem Value="男" Selected="True">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:RadioButtonList></p>
  <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="保存" OnClick="ImageButton1_Click" /></p>
</asp:Content>
