<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Print.Migrated_PrintPage" EnableSessionState="True" %>
