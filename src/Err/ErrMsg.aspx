<%@ Page Language="C#" MasterPageFile="~/RaltaRex.MasterPage.master" AutoEventWireup="true" Inherits="raltarex.Err.ErrMsg" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>出错了</h2>
  <p><asp:Label ID="Label1" runat="server" /></p>
  <p><a href="/Default.aspx">返回首页</a></p>
</asp:Content>
