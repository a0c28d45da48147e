<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Star.Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title><script type="text/javascript" src="/AjaxValidate/ajax.js"></script></head>
<body>
<script type="text/javascript">var myid = "<%= Session["UserNumber"] ?? 0 %>";</script>
<form id="form1" runat="server" enctype="multipart/form-data">
  <p><a href="/Default.aspx">首页</a> <a href="/Star/">银河社区</a> <a href="/Star/AddStarHome.aspx">建立星球</a></p>
  <asp:Repeater ID="RepeaterForFristList" runat="server" OnItemDataBound="RepeaterForFristList_ItemDataBound"><ItemTemplate>
    <div class="column"><h2><a href="/Star/StarInfos.aspx?Starid=<%# Eval("ID") %>"><%# Eval("StarTitle") %></a></h2>
      <asp:Repeater ID="RepeaterForSedList" runat="server"><ItemTemplate>
        <span class="star"><a href="/Star/StarInfos.aspx?Starid=<%# Eval("ID") %>"><%# Eval("StarTitle") %></a></span>
      </ItemTemplate></asp:Repeater></div>
  </ItemTemplate></asp:Repeater>
</form>
</body>
</html>
