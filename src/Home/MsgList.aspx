<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Home.MsgList" %>
<%@ Register Src="~/Home/Homeleft.ascx" TagPrefix="uc" TagName="Homeleft" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title><script type="text/javascript" src="/AjaxValidate/ajax.js"></script></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<uc:Homeleft ID="Homeleft1" runat="server" />
  <h2>我的消息</h2>
  <p><a href="/Home/MsgList.aspx">全部</a> <a href="/Home/MsgList.aspx?Type=1">私人</a> <a href="/Home/MsgList.aspx?Type=2">系统</a> <a href="/Home/MsgList.aspx?Type=3">官方</a></p>
  <asp:Panel ID="PagerList" runat="server">
  <asp:Repeater ID="RepeaterMsglist" runat="server"><ItemTemplate>
    <p class="msg">[<%# pa.GetMsgType(Convert.ToInt32(Eval("MsgType"))) %>] <%# pa.GetName(Convert.ToInt32(Eval("MyNumber"))) %>：<%# Eval("MsgText") %>
      <a href="javascript:ajaxDel('Msg', <%# Eval("ID") %>)">删除</a></p>
  </ItemTemplate></asp:Repeater>
  <ajax:AjaxPager ID="Pager1" runat="server" />
  </asp:Panel>
</form>
</body>
</html>
