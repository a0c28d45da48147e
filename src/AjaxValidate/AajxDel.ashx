<%@ WebHandler Language="C#" Class="raltarex.AjaxValidate.AajxDel" %>
