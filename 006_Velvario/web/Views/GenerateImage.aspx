<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.GenerateImage" EnableSessionState="True" %>
