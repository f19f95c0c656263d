<%@ Page Language="C#" EnableSessionState="True" %>
<%-- Test only (the admin page's test copies it into the served folder for its run): the session as
     Global.Session_Start leaves it on a site whose licence key is valid, so that the test begins
     behind the licence. No key is made; the site's own check is left as it is. --%>
<% Session["LicenseError"] = Velvario.Web.LicenseManagement.LicenseError.LICENSE_OK; %>
