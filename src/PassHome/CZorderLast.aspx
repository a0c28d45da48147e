<%@ Page Language="C#" MasterPageFile="~/PassHome/PassMaster.Master" AutoEventWireup="true" Inherits="raltarex.PassHome.CZorderLast" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>确认订单</h2>
  <p>通行证帐号：<span id="czUser"><%= cz_username %></span></p>
  <p>服务器：<span id="czServer"><%= cz_fwq %></span></p>
  <p>金额：<span id="czMoney"><%= cz_money %></span></p>
  <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="返回" OnClick="ImageButton1_Click" /></p>
</asp:Content>
