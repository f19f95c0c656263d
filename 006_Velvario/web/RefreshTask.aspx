<%@ Page Language="c#" AutoEventWireup="true" Inherits="RefreshTask" EnableSessionState="True" %>
<html>
<head>
	<title>Refresh Task</title>
	<script type="text/javascript">
		// the task is changed: the view that asked shows it again
		function refreshPParent()
		{
			if (window.opener != null && window.opener.RefreshView != null) window.opener.RefreshView();
			window.close();
		}
	</script>
</head>
<body>
	<form id="form1" runat="server">
	</form>
</body>
</html>
