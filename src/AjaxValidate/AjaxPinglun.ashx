<%@ WebHandler Language="C#" Class="raltarex.AjaxValidate.AjaxPinglun" %>
