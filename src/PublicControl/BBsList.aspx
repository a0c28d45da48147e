<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.PublicControl.BBsList" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="RaltaRex.BaseClass.BLL" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>评论</title></head>
<body>
<% var names = new raltarex.PassComment.AllUserInfos();
   foreach (DataRow row in new BBSAll().GetListInfo(1000, "", "BBS_ID=" + Gid + " and BBS_Type=" + Type, _odb == "desc" ? "ID desc" : "ID asc").Rows) { %>
  <p class="pl"><%= names.GetName(Convert.ToInt32(row["MyNumber"])) %>：<%= HttpUtility.HtmlEncode(row["BBS_Text"]) %></p>
<% } %>
</body>
</html>
