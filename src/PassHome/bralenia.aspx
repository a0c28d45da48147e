<%@ Page Language="C#" MasterPageFile="~/PassHome/PassMaster.Master" AutoEventWireup="true" Inherits="raltarex.PassHome.C_Game_bralenia" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>窝窝世界</h2>
  <p><a href="/bralenia/">游戏官网</a> <a href="/PassHome/Jhwowo.aspx">激活游戏帐号</a></p>
</asp:Content>
