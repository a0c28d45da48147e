<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Home.Default" %>
<%@ Register Src="~/Home/Homeleft.ascx" TagPrefix="uc" TagName="Homeleft" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title><script type="text/javascript" src="/AjaxValidate/ajax.js"></script></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<uc:Homeleft ID="Homeleft1" runat="server" />
  <h2>我的游戏</h2>
  <asp:Repeater ID="RepeaterForMyGame" runat="server"><ItemTemplate><p><a href="/Game/Play.aspx?id=<%# Eval("ID") %>"><%# Eval("GameName") %></a></p></ItemTemplate></asp:Repeater>
  <h2>全部动态</h2>
  <asp:Repeater ID="RepeaterForAllSJ" runat="server"><ItemTemplate><p class="even"><%# pa.GetName(Convert.ToInt32(Eval("MyNumber"))) %>：<%# Eval("Events") %></p></ItemTemplate></asp:Repeater>
  <h2>游戏动态</h2>
  <asp:Repeater ID="RepeaterGame" runat="server"><ItemTemplate><p class="even"><%# pa.GetName(Convert.ToInt32(Eval("MyNumber"))) %>：<%# Eval("Events") %></p></ItemTemplate></asp:Repeater>
  <h2>我的动态</h2>
  <asp:Repeater ID="RepeaterForMe" runat="server"><ItemTemplate><p class="even"><%# pa.GetName(Convert.ToInt32(Eval("MyNumber"))) %>：<%# Eval("Events") %></p></ItemTemplate></asp:Repeater>
</form>
</body>
</html>
