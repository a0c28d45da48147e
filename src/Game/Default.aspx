<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Game.Default" %>
