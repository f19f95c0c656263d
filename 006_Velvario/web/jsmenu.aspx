<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.jsmenu" ContentType="text/javascript" EnableSessionState="True" %>
// The menus of the main page (Views.aspx) for cmDraw: [icon, text, action, target, tip, entries...].
// An entry whose web.config switch is false is hidden (its text starts with hidden_); the View
// menu (index menuView) lists the project's views and is written again when a file is opened.
var animMenu = [
	[null, '<%=Value("kFile")%>', null, null, null,
		[null, '<%=isHidden("kFile_OpenODBC")%><%=Value("kFile_OpenODBC")%>', 'javascript:OpenODBC();', null, null],
		[null, '<%=isHidden("kFile_OpenODBC")%><%=Value("kFRMODBC")%>...', 'javascript:OdbcDataSource();', null, null],
		[null, '<%=Value("kFRMMSP")%>...', 'javascript:ProjectServer();', null, null],
		[null, '<%=isHidden("kFile_ServerLink")%><%=Value("kFile_ServerLink")%>...', 'javascript:ServerLink();', null, null]
	],
	[null, '<%=Value("kEdit")%>', null, null, null],
	[null, '<%=Value("kView")%>', null, null, null,
		<%=StringForViewsToShow%>
		[null, '<%=isHidden("kView_MoreViews")%><%=Value("kView_MoreViews")%>', 'javascript:MoreViews();', null, null],
		[null, '<%=isHidden("kView_Zoom")%><%=Value("kView_Zoom")%>', 'javascript:OpenZoom();', null, null]
	],
	[null, '<%=Value("kInsert")%>', null, null, null,
		[null, '<%=Value("kFRMInsertColumn_HideColumn")%>...', 'javascript:HideColumn();', null, null]
	],
	[null, '<%=Value("kProject")%>', null, null, null,
		[null, '<%=Value("kProject_Sort")%>', null, null, null,
			[null, '<%=isHidden("kProject_Sort_StartDate")%><%=Value("kProject_Sort_StartDate")%>', 'javascript:MenuSort(\'StartDate\');', null, null],
			[null, '<%=isHidden("kProject_Sort_FinishDate")%><%=Value("kProject_Sort_FinishDate")%>', 'javascript:MenuSort(\'FinishDate\');', null, null],
			[null, '<%=isHidden("kProject_Sort_Priority")%><%=Value("kProject_Sort_Priority")%>', 'javascript:MenuSort(\'Priority\');', null, null],
			[null, '<%=isHidden("kProject_Sort_Cost")%><%=Value("kProject_Sort_Cost")%>', 'javascript:MenuSort(\'Cost\');', null, null],
			[null, '<%=isHidden("kProject_Sort_ID")%><%=Value("kProject_Sort_ID")%>', 'javascript:MenuSort(\'ID\');', null, null],
			[null, '<%=isHidden("kProject_Sort_Name")%><%=Value("kProject_Sort_Name")%>', 'javascript:MenuSort(\'Name\');', null, null],
			_cmSplit,
			[null, '<%=isHidden("kProject_Sort_SortBy")%><%=Value("kProject_Sort_SortBy")%>', 'javascript:SortBy();', null, null]
		]
	]
];
