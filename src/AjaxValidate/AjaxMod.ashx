<%@ WebHandler Language="C#" Class="raltarex.AjaxValidate.AjaxMod" %>
