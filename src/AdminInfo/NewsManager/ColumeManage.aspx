<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.NewsManager.ColumeManage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>新闻栏目</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <h2>新闻栏目</h2>
  <table>
    <tr><td>名称</td><td><asp:TextBox ID="Tb_ColumeName" runat="server" /></td></tr>
    <tr><td>上级</td><td><asp:CheckBox ID="CB_Children" runat="server" Text="子栏目" />
      <asp:Panel ID="PanelShowChildrenColume" runat="server"><asp:DropDownList ID="ddl_ColumeListName" runat="server"><asp:ListItem Value="0">顶级栏目</asp:ListItem><asp:ListItem Value="1">新闻</asp:ListItem><asp:ListItem Value="2">游戏</asp:ListItem><asp:ListItem Value="3">资讯</asp:ListItem><asp:ListItem Value="4">活动</asp:ListItem><asp:ListItem Value="5">官方</asp:ListItem></asp:DropDownList></asp:Panel></td></tr>
    <tr><td>介绍</td><td><asp:TextBox ID="Tb_ColumeAbout" runat="server" /></td></tr>
    <tr id="PIC_msg" runat="server"><td colspan="2"><span id="PIC_msg_Text" runat="server"></span></td></tr>
  </table>
  <p><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /> <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" /></p>
  <ul>
  <asp:Repeater ID="RepeaterForColumeList" runat="server" OnItemDataBound="RepeaterForColumeList_ItemDataBound"><ItemTemplate>
    <li class="colume"><a href="/AdminInfo/NewsManager/ColumeManage.aspx?_InColumeId=<%# Eval("ID") %>"><%# Eval("ColumeName") %></a> <%# Eval("ColumeAbout") %>
      <ul><asp:Repeater ID="RepeaterForSedColumeList" runat="server"><ItemTemplate>
        <li class="subcolume"><a href="/AdminInfo/NewsManager/ColumeManage.aspx?_InColumeId=<%# Eval("ID") %>"><%# Eval("ColumeName") %></a></li>
      </ItemTemplate></asp:Repeater></ul></li>
  </ItemTemplate></asp:Repeater>
  </ul>
  <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
