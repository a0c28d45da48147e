<%@ Page Language="C#" MasterPageFile="~/RaltaRex.MasterPage.master" AutoEventWireup="true" Inherits="raltarex.SlGame.Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>小游戏</h2>
  <p><a href="/Default.aspx">返回首页</a></p>
</asp:Content>
