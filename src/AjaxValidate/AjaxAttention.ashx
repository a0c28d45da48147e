<%@ WebHandler Language="C#" Class="raltarex.AjaxValidate.AjaxAttention" %>
