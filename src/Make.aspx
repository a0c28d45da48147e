<%@ Page Language="C#" MasterPageFile="~/RaltaRex.MasterPage.master" AutoEventWireup="true" Inherits="raltarex.Make" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <p>请先登录</p>
  <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="去登录" OnClick="ImageButton1_Click" />
</asp:Content>
