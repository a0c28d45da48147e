<%@ Page Language="C#" MasterPageFile="~/PassHome/PassMaster.Master" AutoEventWireup="true" Inherits="raltarex.PassHome.C_MainGames" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>客户端游戏</h2>
  <p><a href="/PassHome/bralenia.aspx">窝窝世界</a></p>
</asp:Content>
