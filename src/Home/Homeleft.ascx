<%@ Control Language="C#" AutoEventWireup="true" Inherits="raltarex.Home.Homeleft" %>
<div id="homeleft">
  <img src="<%= HeadImg %>" alt="头像" width="120" height="120" />
  <p><span id="leftUserName"><%= Username %></span>（<%= UserNumber %>）上次登录：<%= lasttime %></p>
  <p>勋章 <%= INFO_Medal %> 爱心 <%= INFO_Heart %> 宝石 <%= INFO_Gem %> 粉丝 <%= INFO_Fans %></p>
  <p>说说：<span id="leftShuoShuo"><%= publicshuoshuo %></span></p>
  <p><asp:TextBox ID="tb_textshuoshuo" runat="server" /> <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="发布" OnClick="ImageButton1_Click" CausesValidation="false" /></p>
  <p><a href="/Home/">首页</a> <a href="/Home/AddLog.aspx">写日志</a> <a href="/Home/Log2.aspx">我的日志</a> <a href="/Home/MsgList.aspx">消息</a>
    <a href="/Home/SendMsgs.aspx">发消息</a> <a href="/Home/MyFriend.aspx">好友</a> <a href="/Home/Med_UserInfo.aspx">资料</a> <a href="/PassHome/Cancle.aspx">退出</a></p>
</div>
