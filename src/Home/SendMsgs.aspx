<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Home.SendMsgs" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title><script type="text/javascript" src="/AjaxValidate/ajax.js"></script></head>
<body>
<script type="text/javascript">var myid = "<%= Session["UserNumber"] ?? 0 %>";</script>
<form id="form1" runat="server">
  <p><a href="/Home/">个人中心</a></p>
  <h2>发送信息</h2>
  <p>收信人数字帐号：<input type="text" id="tooid" value="<%= HttpUtility.HtmlAttributeEncode(Request.QueryString["tooid"]) %>" /></p>
  <p>内容：<asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" /></p>
  <p><asp:ImageButton ID="But_TJ" runat="server" AlternateText="发送"
      OnClientClick="sendMsg(myid, document.getElementById('tooid').value, document.getElementById('TextBox1').value); return false;" />
    <asp:Label ID="Lb_Acc" runat="server" /></p>
</form>
</body>
</html>
