// Scripts of the main page (Views.aspx) and the pages it opens, in their plainest form: the
// view index, pagination and timescales the server writes, the page methods that open a file
// and switch views, the view frames, windows and the context menu.

var ViewIndex = new Array(), nViewIndex = 0;
var Pagination = new Array(), PaginationTasksLimit = 150, PaginationResourcesLimit = 150;
var Timescales = new Array(), UnitsTypesChars = new Array();
var mppf = '', pass = '', LastMpp = '', LastView = '', LastViewName = '', LastPage = '';
var LastLowerView = '', LastLowerViewName = '', LastLowerPage = '', DefaultLowerView = '', DefaultLowerViewName = '';
var isWindowSplit = false, HPPMode = false, TasksCount = 0, ResourcesCount = 0;

function new_window(url, name, width, height)
{
	var w = window.open(url, (name || '').replace(/\W/g, ''), 'width=' + width + ',height=' + height + ',resizable=yes,scrollbars=yes');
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

// the page methods of Views.aspx answer {"d": packet}; JSToInvoke is run, an error is shown
function CallPageMethod(method, args, done)
{
	var request = new XMLHttpRequest();
	request.open('POST', 'Views.aspx/' + method, true);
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

// called by Open.aspx (hidden frame frmOpen) once a file is uploaded
function OpenFile(mppfile, password)
{
	if (password) CallPageMethod('OpenFileWithPassword', { mppfile: mppfile, pass: password });
	else CallPageMethod('OpenFile', { mppfile: mppfile });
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
	CallPageMethod('PrepareView', { ViewName: decodeURIComponent(LastViewName.replace(/\+/g, ' ')) });
}

function ViewFrame(id)
{
	var frame = document.getElementById(id);
	if (!frame)
	{
		frame = document.createElement('iframe');
		frame.id = frame.name = id;
		frame.style.width = '100%';
		frame.style.height = (id == 'frmViews' ? '70%' : '30%');
		frame.style.border = '0';
		document.body.appendChild(frame);
	}
	return frame;
}

function _OpenView(viewName)
{
	ViewFrame('frmViews').src = 'Views/' + LastPage + '.aspx?mppfile=' + mppf + (pass ? '&pass=' + pass : '') + '&ViewName=' + encodeURIComponent(viewName);
}

function _OpenLowerView(viewName)
{
	ViewFrame('frmLowerViews').src = 'Views/' + LastLowerPage + '.aspx?mppfile=' + mppf + '&ViewType=lower&ViewName=' + encodeURIComponent(viewName);
}

function _OpenLastView() { RefreshView(); }
function _OpenLastLowerView() { _OpenLowerView(decodeURIComponent(LastLowerViewName.replace(/\+/g, ' '))); }

function MoreViews() { new_window('MoreViews.aspx?mppfile=' + mppf, 'MoreViews', 400, 300); }
function OpenZoom() { new_window('Views/Zoom.aspx?mppfile=' + mppf, 'Zoom', 400, 300); }
function FilterValues() { new_window('FilterValues.aspx?mppfile=' + mppf, 'FilterValues', 400, 300); }
function ExternalLinks() { new_window('ExternalLinks.aspx?mppfile=' + mppf, 'ExternalLinks', 600, 400); }
function OpenResourcePool() { new_window('OpenResourcePool.aspx?mppfile=' + mppf, 'OpenResourcePool', 400, 200); }
function OpenMPPPassword() { location.href = 'Default.aspx?uploadedaskpassword=true'; }
// the dialogs of the menus (jsmenu.aspx): sort, hide a column, open a project of a database
function SortBy() { new_window('Sort.aspx?mppfile=' + mppf, 'Sort', 400, 320); }
function MenuSort(field) { CallPageMethod('MenuAction', { Action: 'Sort', SubAction: field }); }
function HideColumn() { new_window('HideColumn.aspx?mppfile=' + mppf, 'HideColumn', 320, 120); }
function OpenODBC() { new_window('DSNAdmin.aspx', 'ODBC', 500, 400); }

// the page's start: the default view opens in the upper frame
function init()
{
	if (LastViewName != '' && mppf != '') SwitchView(LastPage, mppf, LastViewName);
}

function load_cursor() { document.body.style.cursor = 'default'; }
function Resize() { }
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
function PrintChainQuery(report) { return 'mppfile=' + mppf + (report != null ? '&Report=true&ReportName=' + encodeURIComponent(report) : ''); }
function PrintChainWindow(url, name, size) { var wh = size.split(','); return new_window(url, name, wh[0], wh[1]); }
function NewPageSetup() { }
function NewPageSetupReport(name) { }
function NewPageSetupPrintPreview() { PrintChainWindow('print/printframes.aspx?' + PrintChainQuery(null), 'PrintPreview', screen.availWidth + ',' + screen.availHeight); }
function NewPageSetupPrintPreviewReport(name) { PrintChainWindow('print/printframes.aspx?' + PrintChainQuery(name), 'PrintPreview', screen.availWidth + ',' + screen.availHeight); }
function NewPageSetupAndPrintForm() { PrintChainWindow('print/prepare.aspx?' + PrintChainQuery(null) + '&redirect=printform', 'Print', PrintFormWindowSize); }
function NewPageSetupAndPrintFormReport(name) { PrintChainWindow('print/prepare.aspx?' + PrintChainQuery(name) + '&redirect=printform', 'Print', PrintFormWindowSize); }
