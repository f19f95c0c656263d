// Scripts of the main page (Views.aspx) and the pages it opens, in their plainest form: the
// view index, pagination and timescales the server writes, the page methods that open a file
// and switch views, the view frames, windows and the context menu; the menus (jsmenu.aspx) as
// the view shown allows them, and the commands of their entries.

var ViewIndex = new Array(), nViewIndex = 0;
var Pagination = new Array(), PaginationTasksLimit = 150, PaginationResourcesLimit = 150;
var Timescales = new Array(), UnitsTypesChars = new Array();
var mppf = '', pass = '', LastMpp = '', LastView = '', LastViewName = '', LastPage = '';
var LastLowerView = '', LastLowerViewName = '', LastLowerPage = '', DefaultLowerView = '', DefaultLowerViewName = '';
var isWindowSplit = false, HPPMode = false, TasksCount = 0, ResourcesCount = 0;
var SelectedTasks = new Array(), SelectedResource = -1;

// a window of its own; the size may also come as one 'width,height' text (the *WindowSize
// values of the main page), none opens it full size. The URL is the main page's: resolved here,
// as window.open would resolve it against the view page (Views/) that calls this.
function new_window(url, name, width, height)
{
	if (typeof width == 'string' && width.indexOf(',') > 0) { height = width.split(',')[1]; width = width.split(',')[0]; }
	var size = width ? 'width=' + width + ',height=' + height + ',' : '';
	var w = window.open(new URL(url, location.href).href, (name || '').replace(/\W/g, ''), size + 'resizable=yes,scrollbars=yes');
	if (w) w.focus();
	return w;
}

function SetViewsArray(list, index, name, shown, page)
{
	list[index] = { Name: name, Shown: shown, Page: page };
}

function CreatePagination(tasksLimit, resourcesLimit)
{
	Pagination = new Array();
	PaginationTasksLimit = tasksLimit;
	PaginationResourcesLimit = resourcesLimit;
}

function newPagination(viewName, pageIndex, perPage, pages, tasks)
{
	this.ViewName = viewName;
	this.PageIndex = pageIndex;
	this.PerPage = perPage;
	this.Pages = pages;
	this.Tasks = tasks;
}

function ClearTimescales()
{
	Timescales = new Array();
}

function AddTimescale(viewName, size, topUnits, topCount, middleUnits, middleCount, bottomUnits, bottomCount, show)
{
	Timescales[Timescales.length] = { ViewName: viewName, Size: size, TopUnits: topUnits, TopCount: topCount,
		MiddleUnits: middleUnits, MiddleCount: middleCount, BottomUnits: bottomUnits, BottomCount: bottomCount, Show: show };
}

// the page methods of Views.aspx (or the URL given, 'Views/Page.aspx/Method?query') answer
// {"d": answer}; without a function for the answer its JSToInvoke is run, an error is shown
function CallPageMethod(method, args, done)
{
	var request = new XMLHttpRequest();
	request.open('POST', method.indexOf('/') >= 0 ? method : 'Views.aspx/' + method, true);
	request.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
	request.onreadystatechange = function ()
	{
		if (request.readyState != 4) return;
		var packet = (request.status == 200) ? JSON.parse(request.responseText).d : { Accept: false, ErrorMessage: request.statusText };
		if (done) done(packet);
		else RunPacket(packet);
	};
	request.send(JSON.stringify(args));
}

function RunPacket(packet)
{
	if (packet.Accept) { if (packet.JSToInvoke) eval(packet.JSToInvoke); }
	else if (packet.ErrorMessage) { if (packet.ErrorMessage.indexOf('alert(') == 0) eval(packet.ErrorMessage); else alert(packet.ErrorMessage); }
}

// called by Open.aspx (frame frmOpen) once a file is uploaded: the file's menus, view bar and
// default view
function OpenFile(mppfile, password)
{
	CallPageMethod(password ? 'OpenFileWithPassword' : 'OpenFile', password ? { mppfile: mppfile, pass: password } : { mppfile: mppfile }, function (packet)
	{
		RunPacket(packet);
		if (!packet.Accept) return;
		var open = document.getElementsByName('frmOpen')[0];
		if (open) open.style.cssText = 'height:0;width:0;border-width:0px';
		SelectedTasks = new Array();
		DrawMenu();
		init();
	});
}

// File > Open: the upload form of Open.aspx in its frame
function OpenFileForm()
{
	var open = document.getElementsByName('frmOpen')[0];
	open.src = 'Open.aspx?mppfile=' + mppf;
	open.style.cssText = 'position:absolute;z-index:900;top:60px;left:140px;width:560px;height:240px;border:1px solid #888;background:#fff';
}

function SwitchView(page, mppfile, viewName)
{
	LastView = page; LastPage = page; LastViewName = viewName;
	CallPageMethod('PrepareView', { ViewName: viewName });
}

// the view again after a sort, filter, table or outline change: PrepareView sorts and filters it
// anew, then opens it
function RefreshView()
{
	CallPageMethod('PrepareView', { ViewName: ViewName() });
}

// the name of the view shown, of the lower view (they may come URL-encoded)
function ViewName() { return decodeURIComponent(LastViewName.replace(/\+/g, ' ')); }
function LowerViewName() { return decodeURIComponent(LastLowerViewName.replace(/\+/g, ' ')); }

// the file of the main page in a query
function FileQuery() { return 'mppfile=' + mppf + (pass ? '&pass=' + pass : ''); }

// the frames of the views: the upper one and, once the window is split, the lower one, beside
// the view bar
function ViewFrame(id)
{
	var frame = document.getElementById(id);
	if (!frame)
	{
		frame = document.createElement('iframe');
		frame.id = frame.name = id;
		frame.style.width = '100%';
		frame.style.border = '0';
		frame.style.display = 'block';
		(document.getElementById('tdViews') || document.body).appendChild(frame);
		Resize();
	}
	return frame;
}

function Resize()
{
	var upper = document.getElementById('frmViews'), lower = document.getElementById('frmLowerViews');
	if (!upper) return;
	var height = Math.max(200, window.innerHeight - upper.getBoundingClientRect().top - 40);
	upper.style.height = (lower ? Math.round(height * 0.6) : height) + 'px';
	if (lower) lower.style.height = Math.round(height * 0.4) + 'px';
}

// a view without pages (Calendar, ...) leaves no pages of the view before in the toolbar
function _OpenView(viewName)
{
	var p = ViewPagination(), t = ViewTimescale();
	if (p == null) ToolbarPart('toolPages').innerHTML = '';
	ViewFrame('frmViews').src = 'Views/' + LastPage + '.aspx?' + FileQuery() + '&ViewName=' + encodeURIComponent(viewName)
		+ (p ? '&PagIndex=' + p.PageIndex + '&PagPage=' + p.PerPage : '') + (t ? '&NumTiers=' + t.Show : '');
}

function _OpenLowerView(viewName)
{
	ViewFrame('frmLowerViews').src = 'Views/' + LastLowerPage + '.aspx?mppfile=' + mppf + '&ViewType=lower&ViewName=' + encodeURIComponent(viewName);
}

function _OpenLastView() { RefreshView(); }
function _OpenLastLowerView() { _OpenLowerView(LowerViewName()); }

// ----- the menus as the view shown allows them
// ScreenView's script of each view page resets the flags, sets those of its commands and has
// the menus drawn again for the view (ChangeMenu). A flag stands for the functions that the
// menu entries of its command call.
var MenuAllow = {};
var MenuKeys = {
	kView_Zoom: ['OpenZoom'], kEdit_Find: ['FindTask'], kProject_Filter_More: ['MoreFilters', 'MenuFilter'],
	kProject_Sort_SortBy: ['SortBy', 'MenuSort'], kProject_Show: ['ShowOutlineLevel', 'ShowSubtasks'],
	kFormat_Timescale: ['TimescaleForm'], kFormat_Layout: ['LayoutForm'], kEdit_GoTo: ['GoToForm'],
	kInsert_Column: ['InsertColumn', 'HideColumn'], kFile_PageSetup: ['PageSetupForm'], kFile_PrintPreview: ['PrintPreview'],
	kFile_Print: ['PrintForm'], kProject_Outline_Outdent: ['OutdentTasks'], kProject_Outline_Indent: ['IndentTasks'],
	kFile_Save: [], kFile_SaveAs: [], kFile_Close: [], kEdit_Link: ['LinkTasks'], kEdit_Unlink: ['UnlinkTasks'],
	kTools_AssignResources: [] };

function MenuAllow_reset()
{
	MenuAllow = {};
	for (var key in MenuKeys) MenuAllow[key] = false;
}

function MenuAllow_set(key, allowed) { MenuAllow[key] = allowed; }

// whether the view shown allows the command of a menu entry's action
function MenuEntryAllowed(action)
{
	var call = /^javascript:\s*(\w+)\(/.exec(action || '');
	if (call != null)
		for (var key in MenuKeys)
			if (MenuAllow[key] === false && MenuKeys[key].indexOf(call[1]) >= 0) return false;
	return true;
}

function DrawMenu() { cmDraw('men', animMenu, 'hbr', cmThemeOffice, 'ThemeOffice'); }

// the menus of a view: its tables (View > Table), filters (Project > Filtered for, and the
// toolbar's list) and sort entries (Project > Sort), as the page methods give them
function ChangeMenu(viewName)
{
	DrawMenu();
	var args = { ViewName: viewName };
	CallPageMethod('UpdateTableMenu', args, TableMenu);
	CallPageMethod('UpdateFilterMenu', args, FilterMenu);
	CallPageMethod('UpdateSortMenu', args, SortMenu);
	CallPageMethod('UpdateFilterToolbar', args, FilterToolbar);
}

// the place of the first entry of the menus (and their sub-menus) that test accepts
function MenuFind(entries, start, test)
{
	for (var i = start; i < entries.length; i++)
	{
		var entry = entries[i];
		if (entry == null) continue;
		if (test(entry)) return { list: entries, index: i };
		var found = entry.length > 5 ? MenuFind(entry, 5, test) : null;
		if (found != null) return found;
	}
	return null;
}

// the sub-entries of the entry marked with a target (Table, Filter, Sort)
function MenuEntries(target)
{
	var found = MenuFind(animMenu, 0, function (e) { return e[3] == target; });
	return found ? found.list[found.index].slice(5) : [];
}

// the text of the entry that calls a function (the view pages' context menus show it)
function MenuText(name)
{
	var found = MenuFind(animMenu, 0, function (e) { return typeof e[2] == 'string' && e[2].indexOf('javascript:' + name + '(') == 0; });
	return found ? found.list[found.index][1] : name;
}

// the state of an entry from a page method's answer: '0' disabled
function MenuState(state) { return state == '0' ? 0 : null; }

// a name of a page method's list (escaped for a script text) as HTML
function NameHtml(name) { return name.replace(/\\(.)/g, '$1').replace(/&/g, '&amp;').replace(/"/g, '&quot;').replace(/</g, '&lt;'); }

// an entry of a list that calls a function with its name
function MenuNameEntry(name, selected, call)
{
	return [selected ? '&#10003;' : null, NameHtml(name), 'javascript:' + call + '(\'' + name + '\');', null, null];
}

// puts a sub-menu where test finds its entry
function MenuReplace(test, entry)
{
	var found = MenuFind(animMenu, 0, test);
	if (found == null) return;
	found.list[found.index] = entry;
	DrawMenu();
}

function TableMenu(p)
{
	if (!p.Accept) return;
	var entry = [null, p.TableLabel, null, 'Table', p.HasTable ? MenuState(p.TableLabelState) : 0];
	var names = p.TableCount > 0 ? p.TableNames.split('%,%') : [];
	for (var i = 0; i < names.length; i++) entry.push(MenuNameEntry(names[i], names[i] == p.SelectedTable, 'MenuTable'));
	entry.push(_cmSplit, [null, p.TableMore, 'javascript:MoreTables();', null, MenuState(p.TableMoreState)]);
	// the View menu that OpenFile writes holds the place as an entry 'Table'
	MenuReplace(function (e) { return e[3] == 'Table' || (e[1] == 'Table' && e[2] == null && e.length == 5); }, entry);
}

function FilterMenu(p)
{
	if (!p.Accept) return;
	var entry = [null, p.ProjectFilter, null, 'Filter', MenuState(p.ProjectFilterState)];
	var names = p.FilterCount > 0 ? p.FilterNames.split('%,%') : [];
	for (var i = 0; i < names.length; i++) entry.push(MenuNameEntry(names[i], i == p.SelectedFilterIndex, 'MenuFilter'));
	entry.push(_cmSplit, [null, p.ProjectFilterMore, 'javascript:MoreFilters();', null, MenuState(p.ProjectFilterMoreState)]);
	MenuReplace(function (e) { return e[3] == 'Filter'; }, entry);
}

function SortMenu(p)
{
	if (!p.Accept) return;
	var old = MenuFind(animMenu, 0, function (e) { return e[3] == 'Sort'; });
	if (old == null) return;
	var entry = [null, old.list[old.index][1], null, 'Sort', null];
	var fields = p.TaskView ? ['StartDate', 'FinishDate', 'Priority', 'Cost', 'ID'] : ['Cost', 'Name', 'ID'];
	for (var i = 0; i < fields.length; i++)
		entry.push([null, p['ProjectSort' + fields[i]], 'javascript:MenuSort(\'' + fields[i] + '\');', null, MenuState(p['ProjectSort' + fields[i] + 'State'])]);
	// the sort by status of task views keeps the text jsmenu.aspx gives it
	var status = MenuFind(old.list[old.index], 5, function (e) { return e[2] == 'javascript:MenuSort(\'Status\');'; });
	if (status != null) SortMenu.status = status.list[status.index];
	if (p.TaskView && SortMenu.status) entry.push(SortMenu.status);
	entry.push(_cmSplit, [null, p.ProjectSortSortBy, 'javascript:SortBy();', null, MenuState(p.ProjectSortSortByState)]);
	old.list[old.index] = entry;
	DrawMenu();
}

// a part of the toolbar (td#tool): its filter list (first), the pages of the view
function ToolbarPart(id)
{
	var part = document.getElementById(id), tool = document.getElementById('tool');
	if (part == null)
	{
		part = document.createElement('span');
		part.id = id;
		part.style.marginRight = '12px';
		tool.insertBefore(part, id == 'toolFilters' ? tool.firstChild : null);
	}
	return part;
}

function FilterToolbar(p)
{
	if (!p.Accept || document.getElementById('tool') == null) return;
	var names = p.FilterCount > 0 ? p.FilterNames.split('%,%') : [], html = '<select id="toolFilter" onchange="MenuFilter(this.value);">';
	for (var i = 0; i < names.length; i++)
	{
		var name = NameHtml(names[i]);
		html += '<option value="' + name + '"' + (i == p.SelectedFilterIndex ? ' selected' : '') + '>' + name + '</option>';
	}
	ToolbarPart('toolFilters').innerHTML = html + '</select>';
}

// ----- pagination: the pages of the view shown (the view pages report their items)
// the entry of a list (Pagination, Timescales) for the view shown
function OfViewShown(list)
{
	var name = ViewName();
	for (var i = 0; i < list.length; i++) if (list[i].ViewName == name) return list[i];
	return null;
}

function ViewPagination() { return OfViewShown(Pagination); }

function SetPageSizes(viewType, total)
{
	var p = ViewPagination();
	if (viewType == 'lower' || p == null) return;
	p.Pages = Math.ceil(total / p.PerPage);
	var html = '';
	for (var i = 0; p.Pages > 1 && i < p.Pages; i++)
		html += (i == p.PageIndex) ? '<b>' + (i + 1) + '</b> ' : '<a href="javascript:GoToPage(' + i + ');">' + (i + 1) + '</a> ';
	ToolbarPart('toolPages').innerHTML = html;
}

function GoToPage(index)
{
	ViewPagination().PageIndex = index;
	_OpenView(ViewName());
}

// the page of the view shown, for the dialogs that read it (1 the first)
function PageQuery()
{
	var p = ViewPagination();
	return p ? '&PagIndex=' + (p.PageIndex + 1) + '&PagPerPage=' + p.PerPage : '';
}

function ViewTimescale() { return OfViewShown(Timescales); }

// ----- the tasks and resources selected in the views; the lower view of a split window
// shows the one selected last
function TaskSelected(uniqueId, add)
{
	if (!add) SelectedTasks = new Array();
	if (SelectedTasks.indexOf(uniqueId) < 0) SelectedTasks.push(uniqueId);
	if (isWindowSplit) OpenLowerView('task', uniqueId);
}

function ResourceSelected(uniqueId)
{
	SelectedResource = uniqueId;
	if (isWindowSplit) OpenLowerView('resource', uniqueId);
}

function SelectedTask() { return SelectedTasks.length > 0 ? SelectedTasks[SelectedTasks.length - 1] : -1; }

// the file's lower view, or (without one) the form of the item for the upper view
function OpenLowerView(type, uniqueId)
{
	if (DefaultLowerViewName == '')
	{
		LastLowerViewName = LastViewName;
		LastLowerPage = /^Resource/.test(LastPage) ? 'ResourceFormView' : 'TaskFormView';
	}
	CallPageMethod('PrepareLowerView', { ViewName: LowerViewName(), ItemUniqueId: uniqueId, ItemType: type });
}

// Window > Split, Remove Split
function SplitWindow()
{
	isWindowSplit = true;
	if (/^Resource/.test(LastPage)) OpenLowerView('resource', SelectedResource);
	else OpenLowerView('task', SelectedTask());
}

function RemoveSplit()
{
	isWindowSplit = false;
	var lower = document.getElementById('frmLowerViews');
	if (lower) lower.parentNode.removeChild(lower);
	Resize();
}

// ----- the commands of the menus
function MoreViews() { new_window('MoreViews.aspx?' + FileQuery(), 'MoreViews', 400, 300); }
function OpenZoom() { new_window('Views/Zoom.aspx?' + FileQuery(), 'Zoom', 400, 300); }
function FilterValues() { new_window('FilterValues.aspx?' + FileQuery(), 'FilterValues', 400, 300); }
function ExternalLinks() { new_window('ExternalLinks.aspx?' + FileQuery(), 'ExternalLinks', 600, 400); }
function OpenResourcePool() { new_window('OpenResourcePool.aspx?' + FileQuery(), 'OpenResourcePool', 400, 200); }
function OpenMPPPassword() { location.href = 'Default.aspx?uploadedaskpassword=true'; }
function SortBy() { new_window('Sort.aspx?' + FileQuery(), 'Sort', 400, 320); }
function MenuSort(field) { CallPageMethod('MenuAction', { Action: 'Sort', SubAction: field }); }
function HideColumn() { new_window('HideColumn.aspx?' + FileQuery(), 'HideColumn', 320, 120); }
function OpenODBC() { new_window('DSNAdmin.aspx', 'ODBC', 500, 400); }
// File: the print of the view through the print engine (print/prepare.aspx starts it, then goes on)
function PageSetupForm() { new_window('print/prepare.aspx?redirect=PageSetup&' + FileQuery(), 'pagesetup', PageSetupFormWindowSize); }
function PrintPreview() { new_window('print/printframes.aspx?' + FileQuery(), 'preview', ''); }
function PrintForm() { new_window('print/prepare.aspx?redirect=printform&' + FileQuery(), 'printform', PrintFormWindowSize); }
function EmailAddressForm() { new_window('print/emailaddress.aspx?' + FileQuery(), 'email', SendEmailFormWindowSize); }
// Edit
function FindTask() { new_window('FindTask.aspx?' + FileQuery() + PageQuery(), 'FindTask', ToolsFormWindowSize); }
function GoToForm() { new_window('GoTo.aspx?' + FileQuery() + PageQuery(), 'GoTo', ToolsFormWindowSize); }
function LinkTasks() { TasksMethod('Link'); }
function UnlinkTasks() { TasksMethod('Unlink'); }
// View
function MenuTable(name) { CallPageMethod('MenuAction', { Action: 'Table', SubAction: name }); }
function MoreTables() { new_window('MoreTables.aspx?' + FileQuery(), 'MoreTables', ToolsFormWindowSize); }
function ReportsForm() { new_window('reports.aspx?' + FileQuery(), 'Reports', ToolsFormWindowSize); }
// Insert: a column after the one given (none: the dialog asks where), a column's definition
function InsertColumn(after) { new_window('ColumnDefinition.aspx?' + FileQuery() + (after != null ? '&after=' + after : ''), 'ColumnDefinition', ToolsFormWindowSize); }
function EditColumn(column) { new_window('ColumnDefinition.aspx?' + FileQuery() + '&column=' + column, 'ColumnDefinition', ToolsFormWindowSize); }
// Format: the timescale dialog opens on the tiers of the view shown (TimeScale.aspx reads them)
function TimescaleForm()
{
	var t = ViewTimescale(), query = '';
	if (t != null)
		query = '&TsSize=' + t.Size + '&NumTiers=' + t.Show + '&TopUnits=' + t.TopUnits + '&TopCount=' + t.TopCount
			+ '&MiddleUnits=' + t.MiddleUnits + '&MiddleCount=' + t.MiddleCount + '&BottomUnits=' + t.BottomUnits + '&BottomCount=' + t.BottomCount;
	new_window('TimeScale.aspx?' + FileQuery() + query, 'TimeScale', 500, 400);
}
function LayoutForm() { new_window('Layout.aspx?' + FileQuery(), 'Layout', ToolsFormWindowSize); }
// Project
function MenuFilter(name) { CallPageMethod('MenuAction', { Action: 'Filter', SubAction: name }); }
function MoreFilters() { new_window('MoreFilters.aspx?' + FileQuery(), 'MoreFilters', ToolsFormWindowSize); }
function ShowOutlineLevel(level) { CallPageMethod('MenuAction', { Action: 'ShowOutlineLevel', SubAction: '' + level }); }
function IndentTasks() { TasksMethod('Indent'); }
function OutdentTasks() { TasksMethod('Outdent'); }
// Outline > Show/Hide Subtasks: the selected summary task, when its outline symbol in the view
// says it is the other way
function ShowSubtasks(show)
{
	var frames = ViewWindows(), uid = SelectedTask();
	for (var i = 0; i < frames.length; i++)
	{
		var symbol = frames[i].document.getElementById('outline_' + uid);
		if (symbol != null && (symbol.src.indexOf('plus') >= 0) == show)
			CallPageMethod('MenuAction', { Action: 'ModifyTaskCollapse', SubAction: '' + uid });
	}
}
function OpenTaskInfo(uniqueId) { if (uniqueId >= 0) new_window('TaskInformation.aspx?' + FileQuery() + '&TaskUniqueID=' + uniqueId, 'TaskInformation', 600, 450); }
// a resource's information: no dialog shows it, the resource form of a split window does
function OpenResourceInfo(uniqueId)
{
	isWindowSplit = true;
	LastLowerViewName = LastViewName;
	LastLowerPage = 'ResourceFormView';
	CallPageMethod('PrepareLowerView', { ViewName: ViewName(), ItemUniqueId: uniqueId, ItemType: 'resource' });
}
function OpenAssignmentInfo(uniqueId) { new_window('AssignmentInformation.aspx?' + FileQuery() + '&AssignmentUniqueID=' + uniqueId, 'AssignmentInformation', 600, 450); }
function ProjectInformation() { new_window('ProjectInformation.aspx?' + FileQuery(), 'ProjectInformation', ToolsFormWindowSize); }
// Tools, Help
function ChangeLanguage() { new_window('ChangeLanguage.aspx?' + FileQuery(), 'ChangeLanguage', ToolsFormWindowSize); }
function AboutForm() { new_window('About.aspx?' + FileQuery(), 'About', ToolsFormWindowSize); }

// a page method of the task sheet (Views/TasksView.aspx) on the selected tasks of the view
// shown; the view's rows are drawn again
function TasksMethod(method)
{
	if (SelectedTasks.length == 0) return;
	CallPageMethod('Views/TasksView.aspx/' + method + '?ViewName=' + encodeURIComponent(ViewName()), { UniqueIds: SelectedTasks.join(',') }, function (answer)
	{
		if (answer === true || (answer && answer.Accept)) RefreshViewFrames();
		else if (answer && answer.ErrorMessage) alert(answer.ErrorMessage);
	});
}

// the windows of the upper view (a frameset's frames too)
function ViewWindows()
{
	var list = new Array(), frame = document.getElementById('frmViews');
	function add(w) { list.push(w); for (var i = 0; i < w.frames.length; i++) add(w.frames[i]); }
	if (frame && frame.contentWindow) add(frame.contentWindow);
	return list;
}

// the view after a change of its tasks: the task sheet and the Gantt bars draw their rows again
// (views.js), any other view opens again
function RefreshViewFrames()
{
	var frames = ViewWindows(), done = false;
	for (var i = 0; i < frames.length; i++)
		if (frames[i].RefreshRows != null && frames[i].RefreshRows()) done = true;
	if (!done) RefreshView();
}

// the page's start: the menus, the view bar, the default view in the upper frame (and, in a
// split window, the lower view)
function init()
{
	DrawMenu();
	var bar = document.getElementById('clist');
	if (bar) bar.style.visibility = 'visible';
	if (LastViewName != '' && mppf != '') SwitchView(LastPage, mppf, LastViewName);
	if (isWindowSplit && mppf != '') SplitWindow();
}

function load_cursor() { document.body.style.cursor = 'default'; }
function SetH() { }
function ReSetHTimescale() { }
function handleSession() { }

// the context menu of the views
function CreateContextMenu() { return { items: new Array() }; }
function showMenu(id, top, left, hidden)
{
	var menu = document.getElementById(id);
	if (menu) { menu.style.top = top + 'px'; menu.style.left = left + 'px'; menu.style.visibility = hidden ? 'hidden' : 'visible'; }
}
function DisplayTrial()
{
	var div = document.getElementById('divTrial');
	if (div && typeof TrialMessage != 'undefined') div.innerHTML = TrialMessage;
}

// the pages of the File menu that open projects from elsewhere: an ODBC data source
// (odbcdatasource.aspx), Project Server (MSPCentralLogin.aspx) and the server folders
// (ServerLink.aspx, the list of the folders at Item=/); each opens the chosen project here
function OdbcDataSource() { new_window('odbcdatasource.aspx', 'OdbcDataSource', 500, 400); }
function ProjectServer() { new_window('MSPCentralLogin.aspx', 'ProjectServer', 400, 250); }
function ServerLink() { new_window('ServerLink.aspx?Item=/', 'ServerLink', 450, 350); }

// Print chain (print/pagesetup.aspx calls these on the window that opened it): after the Page
// Setup's OK the settings are kept on the server and in the page cookies; Print Preview opens the
// preview window (print/printframes.aspx), Print the print dialog (print/prepare.aspx?redirect=printform),
// of the main page's view or of the report named.
function PrintChainQuery(report) { return FileQuery() + (report != null ? '&Report=true&ReportName=' + encodeURIComponent(report) : ''); }
function NewPageSetup() { }
function NewPageSetupPrintPreview(report) { new_window('print/printframes.aspx?' + PrintChainQuery(report), 'PrintPreview', screen.availWidth, screen.availHeight); }
function NewPageSetupAndPrintForm(report) { new_window('print/prepare.aspx?' + PrintChainQuery(report) + '&redirect=printform', 'Print', PrintFormWindowSize); }
// a report's page setup calls them with the report's name
var NewPageSetupReport = NewPageSetup;
var NewPageSetupPrintPreviewReport = NewPageSetupPrintPreview;
var NewPageSetupAndPrintFormReport = NewPageSetupAndPrintForm;
