<%@ Page Language="C#" MasterPageFile="~/RaltaRex.MasterPage.master" AutoEventWireup="true" Inherits="raltarex.Default1" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>明星用户</h2>
  <asp:Repeater ID="RepeaterUserStar" runat="server"><ItemTemplate>
    <a href="/u/?Unum=<%# Eval("Number") %>"><%# Eval("Pass_Name") is DBNull ? Eval("UserName") : Eval("Pass_Name") %></a> (<%# Eval("BBsCount") %>)
  </ItemTemplate></asp:Repeater>
  <h2>游戏资讯</h2>
  <asp:Repeater ID="RepeaterForYXDT" runat="server"><ItemTemplate>
    <p><a href="/Newsinfo.aspx?newsid=<%# Eval("ID") %>"><%# Eval("NewsTitle") %></a></p>
  </ItemTemplate></asp:Repeater>
  <h2>活动</h2>
  <asp:Repeater ID="RepeaterForListHD" runat="server"><ItemTemplate>
    <p><a href="/Newsinfo.aspx?newsid=<%# Eval("ID") %>"><%# Eval("NewsTitle") %></a></p>
  </ItemTemplate></asp:Repeater>
  <h2>游戏</h2>
  <asp:Repeater ID="RepeaterSGameList" runat="server"><ItemTemplate>
    <p><a href="/Game/Play.aspx?id=<%# Eval("ID") %>"><%# Eval("GameName") %></a></p>
  </ItemTemplate></asp:Repeater>
  <h2>论坛</h2>
  <asp:Repeater ID="RepeaterBBsList" runat="server"><ItemTemplate>
    <p><a href="/Star/BBSInfos.aspx?BBsid=<%# Eval("ID") %>"><%# Eval("BBsTitle") %></a> <%# pa.GetName(Convert.ToInt32(Eval("MyNumber"))) %></p>
  </ItemTemplate></asp:Repeater>
</asp:Content>
