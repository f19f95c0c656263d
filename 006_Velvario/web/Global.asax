<%@ Application Inherits="ASP.global_asax" ClassName="ASP.global_asax_runtime" %>
