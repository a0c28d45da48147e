<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.PassHome.Cancle" %>
