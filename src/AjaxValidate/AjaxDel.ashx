<%@ WebHandler Language="C#" Class="raltarex.AjaxValidate.AjaxDel" %>
