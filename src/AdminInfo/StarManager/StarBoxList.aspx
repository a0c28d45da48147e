<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.StarManager.StarBoxList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>星球成员</title><script type="text/javascript" src="/AjaxValidate/ajax.js"></script></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <h2>星球成员</h2>
  <p><asp:TextBox ID="Tb_SelectText" runat="server" /> <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="搜索" OnClick="ImageButton1_Click" /></p>
  <asp:Panel ID="PagerList" runat="server">
  <table>
  <asp:Repeater ID="rpt" runat="server"><ItemTemplate>
    <tr class="row"><td><%# pa.GetstarName(Convert.ToInt32(Eval("StarID"))) %></td><td><%# pa.GetName(Convert.ToInt32(Eval("MyNumber"))) %>（<%# Eval("MyNumber") %>）</td><td>类型 <%# Eval("MemberType") %></td>
      <td><a href="/AdminInfo/StarManager/StarBoxList.aspx?starid=<%# Eval("ID") %>&amp;token=<%# pa.Token() %>" onclick="return confirm('确定删除吗？')">删除</a></td></tr>
  </ItemTemplate></asp:Repeater>
  </table>
  <ajax:AjaxPager ID="Pager1" runat="server" PageSize="20" />
  </asp:Panel>
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
