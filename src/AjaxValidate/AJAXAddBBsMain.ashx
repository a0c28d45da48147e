<%@ WebHandler Language="C#" Class="raltarex.AjaxValidate.AJAXAddBBsMain" %>
