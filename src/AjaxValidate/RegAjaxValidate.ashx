<%@ WebHandler Language="C#" Class="raltarex.AjaxValidate.RegAjaxValidate" %>
