<%@ Page Language="C#" MasterPageFile="~/PassHome/PassMaster.Master" AutoEventWireup="true" Inherits="raltarex.PassHome.Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <img src="<%= UserimgUrl %>" alt="头像" width="120" height="120" />
  <p>通行证帐号：<span id="passUserName"><%= UserName %></span></p>
  <p>数字帐号：<span id="passUserNumber"><%= UserNumber %></span></p>
  <p>用户类型：<%= Userlevel %></p>
  <p>上次登录：<%= TimeUpDay %></p>
  <p>窝窝世界：<span id="jhwowoshow" runat="server"></span></p>
</asp:Content>
