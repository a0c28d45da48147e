<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.MsgManager.MsgList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>系统消息列表</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <table>
  <asp:Repeater ID="rpt" runat="server"><ItemTemplate>
    <tr class="row"><td><%# Eval("MsgText") %></td><td><%# Eval("UserCount") %></td><td><%# Eval("CreateTime") %></td>
      <td><a href="/AdminInfo/MsgManager/msglist.aspx?str=<%# HttpUtility.UrlEncode(Eval("MsgText").ToString()) %>&amp;token=<%# pa.Token() %>" onclick="return confirm('确定删除吗？')">删除</a></td></tr>
  </ItemTemplate></asp:Repeater>
  </table>
  <webdiyer:AspNetPager ID="AspNetPager1" runat="server" PageSize="20" OnPageChanged="AspNetPager1_PageChanged" />
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
