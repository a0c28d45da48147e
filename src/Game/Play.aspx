<%@ Page Language="C#" MasterPageFile="~/Game/Game.Master" AutoEventWireup="true" Inherits="raltarex.Game.Play" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h1 id="gameName"><%= GameName %></h1>
  <object id="gameObject" data="<%= GameUrl %>" type="application/x-silverlight-2" width="<%= GameWidht %>" height="<%= GameHigth %>"></object>
  <p>类型：<%= GameType %> 发布：<%= Timer %> 评分：<span id="gamePF"><%= LastAllPF %></span></p>
  <p><%= Gameabout %></p>
  <p>开发者：<img src="<%= DepPIC %>" alt="" width="48" height="48" /> <span id="depName"><%= DepName %></span> <%= lastlogin %></p>
  <p>评分：<select id="pf"><option>1</option><option>2</option><option>3</option><option>4</option><option selected="selected">5</option></select>
    <a href="javascript:pingfen()">评分</a></p>
  <h2>评论</h2>
  <asp:Panel ID="PagerList" runat="server">
  <div id="Div1" runat="server">
  <asp:Repeater ID="RepeaterForPl" runat="server"><ItemTemplate>
    <p class="pl"><%# pa.GetName(Convert.ToInt32(Eval("MyNumber"))) %>：<%# HttpUtility.HtmlEncode(Eval("BBS_Text")) %></p>
  </ItemTemplate></asp:Repeater>
  </div>
  <ajax:AjaxPager ID="Pager1" runat="server" PageSize="6" />
  </asp:Panel>
  <p><a href="/PublicControl/BBsList.aspx?Gameid=<%= GameId %>&amp;type=1&amp;Obd=desc">全部评论</a></p>
  <p><textarea id="plText" rows="3" cols="40"></textarea> <a href="javascript:pinglun()">发表评论</a></p>
  <script type="text/javascript">
    function pingfen() {
      ajaxPost("/AjaxValidate/AjaxPingfen.ashx", { Pinfeng: document.getElementById("pf").value, usernumber: myid, gameid: <%= GameId %> }, function (r) {
        alert(r == "acc" ? "评分成功！" : r == "have" ? "您已经评过分了！" : "请先登录！");
      });
    }
    function pinglun() {
      ajaxPost("/AjaxValidate/AjaxPinglun.ashx", { Text: document.getElementById("plText").value, usernumber: myid, gameid: <%= GameId %>, type: 1 }, function (r) {
        if (r == "acc") location.href = location.href; else alert(r == "max" ? "评论字数在6-400之间！" : "请先登录！");
      });
    }
  </script>
</asp:Content>
