// Functions of the view pages (Views/*.aspx) that their HTML calls; the commands that open
// windows or change the view are the main page's (default.js).

// the main page (Views.aspx) above the frames of the view, or null
function MainPage()
{
	var w = window.parent;
	while (w != null && w.MenuAllow_set == null && w != w.parent) w = w.parent;
	return (w != null && w.MenuAllow_set != null) ? w : null;
}

// a page of the lower view (a split window) selects nothing for the main page
function IsLowerView() { return location.search.indexOf('ViewType=lower') >= 0; }

function ActivateView() { }

function startup()
{
	var loading = document.getElementById('loading');
	if (loading != null) loading.style.display = 'none';
}

function HighlightRow(row, color)
{
	row.style.backgroundColor = color;
}

// a click on a task selects it (with Ctrl or Shift, adds it: Link Tasks takes several)
var SelectedTask = -1;
function SetSelectedTask(uniqueId)
{
	SelectedTask = uniqueId;
	var main = MainPage(), e = window.event;
	if (main != null && !IsLowerView()) main.TaskSelected(uniqueId, e != null && (e.ctrlKey || e.shiftKey));
}

var SelectedResource = -1;
function SetSelectedResource(uniqueId)
{
	SelectedResource = uniqueId;
	var main = MainPage();
	if (main != null && !IsLowerView()) main.ResourceSelected(uniqueId);
}

// a double-click on the Gantt chart's timescale: Format > Timescale
function SetTimescale()
{
	var main = MainPage();
	if (main != null) main.TimescaleForm();
}

function OpenTaskInfo(uniqueId)
{
	var main = MainPage();
	if (main != null) main.OpenTaskInfo(uniqueId);
}

function OpenAssignmentInfo(uniqueId)
{
	var main = MainPage();
	if (main != null) main.OpenAssignmentInfo(uniqueId);
}

function OpenResourceInfo(uniqueId)
{
	var main = MainPage();
	if (main != null) main.OpenResourceInfo(uniqueId);
}

// the notes of a resource: the resource sheet gives them as the title of its indicator's cell
function OpenResourceNotes(uniqueId)
{
	var link = document.querySelector('a[href*="OpenResourceNotes(\'' + uniqueId + '\')"]');
	if (link != null) alert(link.parentNode.title);
}

// the resource sheet: its pages (the main page's toolbar)
function SetPagination()
{
	var main = MainPage();
	if (main != null && !IsLowerView()) main.SetPageSizes('', main.ResourcesCount);
}

// a page method of this view page (its URL keeps the view's query: ViewName, ViewType)
function ViewMethod(method, args, done)
{
	var main = MainPage();
	if (main != null) main.CallPageMethod(location.pathname + '/' + method + location.search, args, done);
}

// the outline symbol of a summary task in the task sheet: its subtasks shown or hidden
function ModifyTask(uniqueId)
{
	ViewMethod('ModifyTask', { UniqueId: uniqueId }, function (done) { if (done === true) MainPage().RefreshViewFrames(); });
}

// the rows drawn again in place: the task sheet's (its title row as high as the view's
// timescale, as the chart beside it has it), the Gantt chart's timescale and bars; false on
// other pages
function RefreshRows()
{
	if (location.pathname.indexOf('TasksView.aspx') >= 0)
	{
		var t = MainPage().ViewTimescale();
		ViewMethod('SetTimescaleHeight', { NumTiers: t != null ? t.Show : 2 }, function ()
		{
			ViewMethod('RefreshView', { param: {} }, function (p) { if (p.Accept) document.getElementById('TasksHolder').outerHTML = p.InnerHTML; });
		});
		return true;
	}
	if (location.pathname.indexOf('TrackingGanttView1.aspx') >= 0)
	{
		ViewMethod('RefreshTimescale', { param: {} }, function (p) { if (p.Accept) document.getElementById('GCHeader').outerHTML = p.InnerHTML; });
		ViewMethod('RefreshView', { param: {} }, function (p)
		{
			if (!p.Accept) return;
			// the bars' heights and tops first, then the rows (none: the chart could not be drawn
			// from what the session holds, so the page is loaded again)
			if (p.InnerHTML.charAt(0) != '[') { location.reload(); return; }
			var html = p.InnerHTML, heights = html.indexOf(']') + 1, tops = html.indexOf(']', heights) + 1;
			sbJSBarHeight = JSON.parse(html.substring(0, heights));
			sbJSBarHeightProgressive = JSON.parse(html.substring(heights, tops));
			document.getElementById('TasksHolderBody').parentNode.outerHTML = html.substring(tops);
		});
		return true;
	}
	return false;
}

// a menu at the mouse: items [text, function]
function ContextMenu(e, items)
{
	var old = document.getElementById('contextMenu');
	if (old != null) old.parentNode.removeChild(old);
	var box = document.createElement('div');
	box.id = 'contextMenu';
	box.style.cssText = 'position:absolute;z-index:1000;background:#fff;border:1px solid #888;padding:2px;white-space:nowrap;left:'
		+ (e.clientX + window.scrollX) + 'px;top:' + (e.clientY + window.scrollY) + 'px';
	items.forEach(function (item)
	{
		var entry = document.createElement('div');
		entry.style.cssText = 'padding:2px 8px;cursor:default';
		entry.innerHTML = item[0];
		entry.onclick = function () { box.parentNode.removeChild(box); item[1](); };
		box.appendChild(entry);
	});
	document.body.appendChild(box);
	document.addEventListener('click', function close() { if (box.parentNode) box.parentNode.removeChild(box); document.removeEventListener('click', close); });
	return false;
}

// the right click on the table's corner: the tables of the view (View > Table)
function ContextTables(e)
{
	var main = MainPage();
	if (main == null) return true;
	return ContextMenu(e, main.MenuEntries('Table').filter(function (entry) { return entry != null; }).map(function (entry)
	{
		return [entry[1], function () { main.cmAction(entry); }];
	}));
}

// the right click on a column's title: hide it, insert one after it
function ContextColumn(e, index)
{
	var main = MainPage();
	if (main == null) return true;
	return ContextMenu(e, [
		[main.MenuText('HideColumn'), function () { main.CallPageMethod('MenuAction', { Action: 'Hide', SubAction: '' + index }); }],
		[main.MenuText('InsertColumn'), function () { main.InsertColumn(index); }]]);
}

// a double-click on a column's title: its definition
function ColumnDefinition(index)
{
	var main = MainPage();
	if (main != null) main.EditColumn(index);
	return false;
}

// in the network diagram a box dragged onto another links the two (the page's LinkTasks)
var DragTask = -1;
function TaskMouseDown(e, uniqueId) { DragTask = uniqueId; }
function TaskMouseOver(e, uniqueId) { if (DragTask != -1) e.target.style.cursor = (DragTask != uniqueId) ? 'crosshair' : ''; }
function TaskMouseUp(e, uniqueId)
{
	if (DragTask != -1 && DragTask != uniqueId)
		PageMethods.LinkTasks(DragTask, uniqueId, function (packet) { if (packet.Accept) RefreshDiagram(); });
	DragTask = -1;
}
