<%@ Page Language="c#" AutoEventWireup="true" Inherits="Print_headerpreview" EnableSessionState="True" %>
