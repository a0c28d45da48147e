<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AdminInfo.Index" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Frameset//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-frameset.dtd">
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>后台管理中心</title></head>
<frameset rows="60,*">
  <frame name="top" src="/AdminInfo/Top.aspx" />
  <frameset cols="200,*">
    <frame name="left" src="/AdminInfo/left.aspx" />
    <frame name="main" src="/AdminInfo/Main.aspx" />
  </frameset>
</frameset>
</html>
