<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.PassManager.PassInfo_Get" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>用户列表</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <p>用户总数 <span id="countnumber"><%= countnumber %></span>，管理员 <span id="managers"><%= LeaveNumberManger %></span></p>
  <p><asp:TextBox ID="Tb_SelectText" runat="server" /> <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="搜索" OnClick="ImageButton1_Click" /></p>
  <table><tr id="Pwd_Frames" runat="server"><td>用户名</td><td>数字帐号</td><td>等级</td><td>E-mail</td><td>注册时间</td><td></td></tr>
  <asp:Panel ID="PagerList" runat="server">
  <asp:Repeater ID="rpt" runat="server"><ItemTemplate>
    <tr class="row"><td><%# Eval("UserName") %></td><td><%# Eval("Number") %></td><td><%# Eval("Userlevel") %></td><td><%# Eval("UserEmail") %></td><td><%# Eval("CreateTime") %></td>
      <td><a href="/AdminInfo/PassManager/PassInfo_Admin.aspx?id=<%# Eval("ID") %>">编辑</a> <a href="/AdminInfo/PassManager/PassInfo_Get.aspx?id=<%# Eval("ID") %>&amp;token=<%# pa.Token() %>" onclick="return confirm('确定删除吗？')">删除</a></td></tr>
  </ItemTemplate></asp:Repeater>
  </table>
  <ajax:AjaxPager ID="Pager1" runat="server" PageSize="20" />
  </asp:Panel>
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
