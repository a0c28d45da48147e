<%@ Page Language="C#" MasterPageFile="~/bralenia/wowobeise.master" AutoEventWireup="true" Inherits="raltarex.bralenia.CPDT" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <asp:Repeater ID="RepeaterForwowolistNew" runat="server"><ItemTemplate>
    <p><a href="/bralenia/zyList.aspx?newsid=<%# Eval("ID") %>"><%# Eval("NewsTitle") %></a></p>
  </ItemTemplate></asp:Repeater>
</asp:Content>
