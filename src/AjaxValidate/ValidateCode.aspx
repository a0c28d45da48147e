<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.AjaxValidate.ValidateCode" %>
