<%@ Page Language="C#" MasterPageFile="~/RaltaRex.MasterPage.master" AutoEventWireup="true" Inherits="raltarex.Load.Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>星岸窝窝世界官网正在开发中！敬请期待！</h2>
</asp:Content>
