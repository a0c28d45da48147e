<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.left" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>菜单</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <ul>
    <li><a href="/AdminInfo/PassManager/PassInfo_Get.aspx" target="main">用户列表</a></li>
    <li><a href="/AdminInfo/PassManager/PassInfo_Admin.aspx" target="main">添加用户</a></li>
    <li><a href="/AdminInfo/MsgManager/CDKList.aspx" target="main">激活码</a></li>
    <li><a href="/AdminInfo/MsgManager/SystemMsg.aspx" target="main">发送系统消息</a></li>
    <li><a href="/AdminInfo/MsgManager/msglist.aspx" target="main">系统消息列表</a></li>
    <li><a href="/AdminInfo/MsgManager/AllUserInfo.aspx" target="main">全部用户信息</a></li>
    <li><a href="/AdminInfo/CZManager/CQCardsList.aspx" target="main">充值卡</a></li>
    <li><a href="/AdminInfo/NewsManager/AllNews.aspx" target="main">新闻列表</a></li>
    <li><a href="/AdminInfo/NewsManager/GetAllNews.aspx" target="main">添加新闻</a></li>
    <li><a href="/AdminInfo/NewsManager/braleniaNews.aspx" target="main">窝窝世界新闻</a></li>
    <li><a href="/AdminInfo/NewsManager/GetwowoNews.aspx" target="main">添加窝窝世界新闻</a></li>
    <li><a href="/AdminInfo/NewsManager/ColumeManage.aspx" target="main">新闻栏目</a></li>
    <li><a href="/AdminInfo/StarManager/Starlist.aspx" target="main">全部星球</a></li>
    <li><a href="/AdminInfo/StarManager/Starlist1.aspx" target="main">星系</a></li>
    <li><a href="/AdminInfo/StarManager/StarlistZ.aspx" target="main">明星星球</a></li>
    <li><a href="/AdminInfo/StarManager/StarInfos.aspx" target="main">添加星球</a></li>
    <li><a href="/AdminInfo/StarManager/StarBoxList.aspx" target="main">星球成员</a></li>
    <li><a href="/AdminInfo/StarManager/BBSlistAll.aspx" target="main">帖子（按标题）</a></li>
    <li><a href="/AdminInfo/StarManager/BBSlistRPT.aspx" target="main">帖子（按内容）</a></li>
    <li><a href="/AdminInfo/StarManager/PassGamelist.aspx" target="main">游戏列表</a></li>
  </ul>
</form>
</body>
</html>
