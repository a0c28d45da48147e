<%@ Page Language="C#" MasterPageFile="~/RaltaRex.MasterPage.master" AutoEventWireup="true" Inherits="raltarex.NewsList" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2><%= listName %></h2>
  <asp:Panel ID="PagerList" runat="server">
  <asp:Repeater ID="RepeaterForNewsList" runat="server"><ItemTemplate>
    <p><a href="/Newsinfo.aspx?newsid=<%# Eval("ID") %>"><%# Eval("NewsTitle") %></a> <%# pa.DateDiff(Convert.ToDateTime(Eval("CreateTime"))) %></p>
  </ItemTemplate></asp:Repeater>
  <ajax:AjaxPager ID="Pager1" runat="server" PageSize="1000" />
  </asp:Panel>
  <asp:Literal ID="ltlTip" runat="server" />
</asp:Content>
