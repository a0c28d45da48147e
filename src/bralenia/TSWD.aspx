<%@ Page Language="C#" MasterPageFile="~/bralenia/wowobeise.master" AutoEventWireup="true" Inherits="raltarex.bralenia.TSWD" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2 id="articleTitle"><%= jjtitle %></h2>
  <div><%= jjtnr %></div>
</asp:Content>
