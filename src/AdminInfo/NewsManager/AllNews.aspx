<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.NewsManager.AllNews" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>新闻列表</title><script type="text/javascript" src="/AjaxValidate/ajax.js"></script></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <h2>新闻列表</h2>
  <p><asp:TextBox ID="Tb_SelectText" runat="server" /> <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="搜索" OnClick="ImageButton1_Click" /></p>
  <asp:Panel ID="PagerList" runat="server">
  <table>
  <asp:Repeater ID="rpt" runat="server"><ItemTemplate>
    <tr class="row"><td><%# Eval("NewsTitle") %></td><td><%# pa.GetListType(Convert.ToInt32(Eval("NewsColumn"))) %></td><td>推荐 <%# ShowHot(Convert.ToInt32(Eval("Recommend"))) %></td><td>热门 <%# ShowHot(Convert.ToInt32(Eval("Hot"))) %></td><td><%# changetodatetime(Eval("ModifyTime").ToString()) %></td><td><a href="/AdminInfo/NewsManager/GetAllNews.aspx?newsid=<%# Eval("ID") %>">编辑</a></td>
      <td><a href="/AdminInfo/NewsManager/AllNews.aspx?newsid=<%# Eval("ID") %>&amp;token=<%# pa.Token() %>" onclick="return confirm('确定删除吗？')">删除</a></td></tr>
  </ItemTemplate></asp:Repeater>
  </table>
  <ajax:AjaxPager ID="Pager1" runat="server" PageSize="20" />
  </asp:Panel>
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
