<%@ Page Language="C#" MasterPageFile="~/PassHome/PassMaster.Master" AutoEventWireup="true" Inherits="raltarex.PassHome.M_PWD" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>修改密码</h2>
  <asp:Label ID="ACC" runat="server" Visible="false" CssClass="error" />
  <p>旧密码：<asp:TextBox ID="Tb_OldPWD" runat="server" TextMode="Password" /></p>
  <p>新密码：<asp:TextBox ID="Tb_NewPwd" runat="server" TextMode="Password" /></p>
  <p>确认新密码：<asp:TextBox ID="Tb_QrNewPwd" runat="server" TextMode="Password" /></p>
  <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="修改" OnClick="ImageButton1_Click" /></p>
</asp:Content>
