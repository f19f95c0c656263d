<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.CalendarViewImage" EnableSessionState="True" %>
