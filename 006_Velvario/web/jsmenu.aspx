<%@ Page Language="c#" AutoEventWireup="true" Inherits="Velvario.Web.jsmenu" ContentType="text/javascript" EnableSessionState="True" %>
// The menus of the main page (Views.aspx) for cmDraw: [icon, text, action, target, state, entries...].
// An entry whose web.config switch is false is hidden (its text starts with hidden_); the View
// menu (index menuView) lists the project's views and is written again when a file is opened.
// The entries marked Table, Filter and Sort are filled for each view (ChangeMenu, default.js).
var animMenu = [
	[null, '<%=Value("kFile")%>', null, null, null,
		[null, '<%=Value("kFile_Open")%>...', 'javascript:OpenFileForm();', null, null],
		[null, '<%=isHidden("kFile_OpenODBC")%><%=Value("kFile_OpenODBC")%>', 'javascript:OpenODBC();', null, null],
		[null, '<%=isHidden("kFile_OpenODBC")%><%=Value("kFRMODBC")%>...', 'javascript:OdbcDataSource();', null, null],
		[null, '<%=Value("kFRMMSP")%>...', 'javascript:ProjectServer();', null, null],
		[null, '<%=isHidden("kFile_ServerLink")%><%=Value("kFile_ServerLink")%>...', 'javascript:ServerLink();', null, null],
		_cmSplit,
		[null, '<%=Value("kFile_PageSetup")%>', 'javascript:PageSetupForm();', null, null],
		[null, '<%=Value("kFile_PrintPreview")%>', 'javascript:PrintPreview();', null, null],
		[null, '<%=Value("kFile_Print")%>...', 'javascript:PrintForm();', null, null],
		_cmSplit,
		[null, '<%=Value("kFile_SendByEmail")%>...', 'javascript:EmailAddressForm();', null, null]
	],
	[null, '<%=Value("kEdit")%>', null, null, null,
		[null, '<%=Value("kEdit_Find")%>...', 'javascript:FindTask();', null, null],
		[null, '<%=Value("kFRMGoTo")%>...', 'javascript:GoToForm();', null, null],
		_cmSplit,
		[null, '<%=Value("kEdit_Link")%>', 'javascript:LinkTasks();', null, null],
		[null, '<%=Value("kEdit_Unlink")%>', 'javascript:UnlinkTasks();', null, null]
	],
	[null, '<%=Value("kView")%>', null, null, null,
		<%=StringForViewsToShow%>
		[null, '<%=isHidden("kView_MoreViews")%><%=Value("kView_MoreViews")%>', 'javascript:MoreViews();', null, null],
		[null, '<%=Value("kView_Table")%>', null, 'Table', null],
		[null, '<%=Value("kView_Reports")%>...', 'javascript:ReportsForm();', null, null],
		_cmSplit,
		[null, '<%=isHidden("kView_Zoom")%><%=Value("kView_Zoom")%>', 'javascript:OpenZoom();', null, null]
	],
	[null, '<%=Value("kInsert")%>', null, null, null,
		[null, '<%=Value("kInsert_Column")%>', 'javascript:InsertColumn();', null, null],
		[null, '<%=Value("kFRMInsertColumn_HideColumn")%>...', 'javascript:HideColumn();', null, null]
	],
	[null, '<%=Value("kFormat")%>', null, null, null,
		[null, '<%=Value("kFormat_Timescale")%>...', 'javascript:TimescaleForm();', null, null],
		[null, '<%=Value("kFormat_Layout")%>...', 'javascript:LayoutForm();', null, null]
	],
	[null, '<%=Value("kProject")%>', null, null, null,
		[null, '<%=Value("kProject_Sort")%>', null, 'Sort', null,
			[null, '<%=isHidden("kProject_Sort_StartDate")%><%=Value("kProject_Sort_StartDate")%>', 'javascript:MenuSort(\'StartDate\');', null, null],
			[null, '<%=isHidden("kProject_Sort_FinishDate")%><%=Value("kProject_Sort_FinishDate")%>', 'javascript:MenuSort(\'FinishDate\');', null, null],
			[null, '<%=isHidden("kProject_Sort_Priority")%><%=Value("kProject_Sort_Priority")%>', 'javascript:MenuSort(\'Priority\');', null, null],
			[null, '<%=isHidden("kProject_Sort_Cost")%><%=Value("kProject_Sort_Cost")%>', 'javascript:MenuSort(\'Cost\');', null, null],
			[null, '<%=isHidden("kProject_Sort_ID")%><%=Value("kProject_Sort_ID")%>', 'javascript:MenuSort(\'ID\');', null, null],
			[null, '<%=isHidden("kProject_Sort_Name")%><%=Value("kProject_Sort_Name")%>', 'javascript:MenuSort(\'Name\');', null, null],
			[null, '<%=Value("TASK_STATUS")%>', 'javascript:MenuSort(\'Status\');', null, null],
			_cmSplit,
			[null, '<%=isHidden("kProject_Sort_SortBy")%><%=Value("kProject_Sort_SortBy")%>', 'javascript:SortBy();', null, null]
		],
		[null, '<%=isHidden("kProject_Filter")%><%=Value("kProject_Filter")%>', null, 'Filter', null,
			[null, '<%=isHidden("kProject_Filter_More")%><%=Value("kProject_Filter_More")%>', 'javascript:MoreFilters();', null, null]
		],
		_cmSplit,
		[null, '<%=Value("kProject_Outline")%>', null, null, null,
			[null, '<%=Value("kProject_Outline_Indent")%>', 'javascript:IndentTasks();', null, null],
			[null, '<%=Value("kProject_Outline_Outdent")%>', 'javascript:OutdentTasks();', null, null],
			_cmSplit,
			[null, '<%=Value("kProject_Outline_ShowSubtasks")%>', 'javascript:ShowSubtasks(true);', null, null],
			[null, '<%=Value("kProject_Outline_HideSubtasks")%>', 'javascript:ShowSubtasks(false);', null, null]
		],
		[null, '<%=Value("kProject_Show")%>', null, null, null,
<% for (int level = 1; level <= 9; level++) { %>			[null, '<%=Value("kProject_ShowOutlineLevel").Replace("%1", level.ToString())%>', 'javascript:ShowOutlineLevel(<%=level%>);', null, null],
<% } %>			[null, '<%=Value("kProject_ShowAll")%>', 'javascript:ShowOutlineLevel(99);', null, null]
		],
		_cmSplit,
		[null, '<%=Value("kProject_TaskInfo")%>', 'javascript:OpenTaskInfo(SelectedTask());', null, null],
		[null, '<%=Value("kProject_Information")%>', 'javascript:ProjectInformation();', null, null]
	],
	[null, '<%=Value("kTools")%>', null, null, null,
		[null, '<%=Value("kTools_LinksBetweenProjects")%>', 'javascript:ExternalLinks();', null, null],
		[null, '<%=Value("kFRMSelectLanguage_Language")%>...', 'javascript:ChangeLanguage();', null, null]
	],
	[null, '<%=Value("kWindow")%>', null, null, null,
		[null, '<%=Value("kWindow_Split")%>', 'javascript:SplitWindow();', null, null],
		[null, '<%=Value("kWindow_RemoveSplit")%>', 'javascript:RemoveSplit();', null, null]
	],
	[null, '<%=Value("kHelp")%>', null, null, null,
		[null, '<%=Value("kHelp_About")%>...', 'javascript:AboutForm();', null, null]
	]
];
