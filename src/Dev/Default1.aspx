<%@ Page Language="C#" MasterPageFile="~/Dev/Dev.master" AutoEventWireup="true" Inherits="raltarex.Dev.Default1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>开发者中心</h2>
  <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="上传游戏" OnClick="ImageButton1_Click" /></p>
  <asp:Literal ID="Literal1" runat="server" />
</asp:Content>
