<%@ Page Language="C#" MasterPageFile="~/RaltaRex.MasterPage.master" AutoEventWireup="true" Inherits="raltarex.Newsinfo" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2 id="newsTitle"><%= NewsInfos.NewsTitle %></h2>
  <p><%= NewsTime %> 点击：<span id="newsDJ"><%= NewsInfos.DJ %></span></p>
  <div><%= NewsInfos.NewsNr %></div>
  <asp:Literal ID="ltlTip" runat="server" />
</asp:Content>
