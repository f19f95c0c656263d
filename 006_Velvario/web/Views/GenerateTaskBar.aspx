<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.Migrated_GenerateTaskBar" EnableSessionState="True" ContentType="image/gif" %>
