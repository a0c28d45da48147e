<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Star.AddStarHome" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title><script type="text/javascript" src="/AjaxValidate/ajax.js"></script></head>
<body>
<script type="text/javascript">var myid = "<%= Session["UserNumber"] ?? 0 %>";</script>
<form id="form1" runat="server" enctype="multipart/form-data">
  <p><a href="/Default.aspx">首页</a> <a href="/Star/">银河社区</a> <a href="/Star/AddStarHome.aspx">建立星球</a></p>
  <h2>建立星球</h2>
  <img src="<%= imgstrul %>" alt="星球图片" width="105" height="55" />
  <p>图片：<asp:FileUpload ID="FileUpload_Img" runat="server" /> <asp:Button ID="bt_upImg" runat="server" Text="上传" OnClick="bt_upImg_Click" /></p>
  <p>名称：<asp:TextBox ID="TB_Star_Name" runat="server" /></p>
  <p>介绍：<asp:TextBox ID="TB_Star_About" runat="server" TextMode="MultiLine" /></p>
  <p><asp:ImageButton ID="ImageButton2" runat="server" AlternateText="建立" OnClick="ImageButton2_Click" /> <asp:Label ID="lb_acc" runat="server" /></p>
</form>
</body>
</html>
