<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Star.ModBBSInfos" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title><script type="text/javascript" src="/AjaxValidate/ajax.js"></script></head>
<body>
<script type="text/javascript">var myid = "<%= Session["UserNumber"] ?? 0 %>";</script>
<form id="form1" runat="server" enctype="multipart/form-data">
  <p><a href="/Default.aspx">首页</a> <a href="/Star/">银河社区</a> <a href="/Star/AddStarHome.aspx">建立星球</a></p>
  <h2>修改帖子</h2>
  <p>标题：<asp:TextBox ID="TB_Title" runat="server" /></p>
  <textarea id="MyTextarea" runat="server" rows="10" cols="80"></textarea>
  <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="保存" OnClick="ImageButton1_Click" /></p>
  <asp:Literal ID="ltlTip" runat="server" />
</form>
</body>
</html>
