<%@ WebHandler Language="C#" Class="raltarex.AjaxValidate.AjaxSendMsg" %>
