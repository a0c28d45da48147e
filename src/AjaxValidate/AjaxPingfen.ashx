<%@ WebHandler Language="C#" Class="raltarex.AjaxValidate.AjaxPingfen" %>
