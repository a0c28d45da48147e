<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.CZManager.CQCardsList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>充值卡</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <p>生成 <asp:TextBox ID="tb_CKDnumber" runat="server" /> 张，面值 <asp:DropDownList ID="ddl_menoy" runat="server"><asp:ListItem>30</asp:ListItem><asp:ListItem>50</asp:ListItem><asp:ListItem>100</asp:ListItem></asp:DropDownList>
    <asp:Button ID="bt_CountAddCKD" runat="server" Text="生成" OnClick="bt_CountAddCKD_Click" /> <asp:Label ID="Label1" runat="server" /></p>
  <p><asp:TextBox ID="Tb_SelectText" runat="server" /> <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="搜索" OnClick="ImageButton1_Click" /></p>
  <asp:Panel ID="PagerList" runat="server">
  <table>
  <asp:Repeater ID="rpt" runat="server"><ItemTemplate>
    <tr class="row"><td><%# Eval("CardID") %></td><td><%# Eval("CardPWD") %></td><td><%# Eval("CardMoney") %></td><td><%# Eval("CardType") %></td>
      <td><a href="/AdminInfo/CZManager/CQCardsList.aspx?starid=<%# Eval("ID") %>&amp;token=<%# pa.Token() %>" onclick="return confirm('确定删除吗？')">删除</a></td></tr>
  </ItemTemplate></asp:Repeater>
  </table>
  <ajax:AjaxPager ID="Pager1" runat="server" PageSize="20" />
  </asp:Panel>
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
