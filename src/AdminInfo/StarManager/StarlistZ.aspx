<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.StarManager.StarlistZ" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>明星星球</title><script type="text/javascript" src="/AjaxValidate/ajax.js"></script></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <h2>明星星球</h2>
  <p><asp:TextBox ID="Tb_SelectText" runat="server" /> <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="搜索" OnClick="ImageButton1_Click" /></p>
  <asp:Panel ID="PagerList" runat="server">
  <table>
  <asp:Repeater ID="rpt" runat="server"><ItemTemplate>
    <tr class="row"><td><%# Eval("StarTitle") %></td><td>栏目 <%# Eval("Starcolumn") %></td><td>推荐 <%# ShowHot(Convert.ToInt32(Eval("Recommend"))) %></td>
      <td><input type="text" size="3" id="order<%# Eval("ID") %>" value="<%# Eval("Starorder") %>" /> <a href="javascript:setOrder(<%# Eval("ID") %>)">排序</a></td>
      <td><a href="/AdminInfo/StarManager/StarInfos.aspx?starid=<%# Eval("ID") %>">编辑</a> <a href="/AdminInfo/StarManager/AddStarManager.aspx?starid=<%# Eval("ID") %>">添加成员</a></td>
      <td><a href="/AdminInfo/StarManager/StarlistZ.aspx?starid=<%# Eval("ID") %>&amp;token=<%# pa.Token() %>" onclick="return confirm('确定删除吗？')">删除</a></td></tr>
  </ItemTemplate></asp:Repeater>
  </table>
  <ajax:AjaxPager ID="Pager1" runat="server" PageSize="20" />
  </asp:Panel>
  <asp:Literal ID="ltlTip" runat="server" />
  <script type="text/javascript">
    // 通过 /AjaxValidate/AjaxMod.ashx 修改星球的排序
    function setOrder(id) {
      ajaxPost("/AjaxValidate/AjaxMod.ashx", { starid: id, content: document.getElementById("order" + id).value }, function (r) {
        alert(r == "acc" ? "修改成功！" : "修改失败！");
      });
    }
  </script>
</form>
</body>
</html>
