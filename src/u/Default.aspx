<%@ Page Language="C#" MasterPageFile="~/u/u_Master.Master" AutoEventWireup="true" Inherits="raltarex.u.Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <div id="member"><img src="<%= UserPicURL %>" alt="头像" width="120" height="120" /> <span id="memberName"><%= userName %></span>
    <p><textarea id="msgText" rows="3" cols="40"></textarea> <a href="javascript:sendMsg(myid, <%= PubNumber %>, document.getElementById('msgText').value)">发消息</a>
      <a href="javascript:follow(<%= PubNumber %>)">关注</a></p>
  </div>
  <asp:ImageButton ID="ImageButton_AddFriend" runat="server" AlternateText="加为好友" OnClick="ImageButton_AddFriend_Click" />
  <script type="text/javascript">
    function follow(tooid) {
      ajaxPost("/AjaxValidate/AjaxAttention.ashx", { myid: myid, tooid: tooid }, function (r) {
        alert(r == "acc" ? "关注成功！" : r == "have" ? "已经关注过了！" : "请先登录！");
      });
    }
  </script>
  <h2>日志</h2>
  <asp:Panel ID="PagerList" runat="server">
  <asp:Repeater ID="RepeaterForLog" runat="server"><ItemTemplate>
    <div class="log"><h3><a href="/u/ulog.aspx?logid=<%# Eval("ID") %>&amp;Unum=<%# Eval("MyNumber") %>"><%# Eval("Title") %></a></h3>
      <div><%# ut.UbbToHtml(Eval("LogText")) %></div></div>
  </ItemTemplate></asp:Repeater>
  <ajax:AjaxPager ID="Pager1" runat="server" PageSize="6" />
  </asp:Panel>
  <asp:Literal ID="Literal1" runat="server" />
</asp:Content>
