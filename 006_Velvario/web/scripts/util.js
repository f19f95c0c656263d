// Functions of the dialogs that the main page (Views.aspx) opens (GoTo.aspx, FindTask.aspx).

// Edit > Go To and Find: the task found, the row index of its page of the main page's view,
// selected there and scrolled to (y: the height of the rows above it on the page). A page
// (1-based) given: the view opens that page first.
function DoGoToTask(index, y, page)
{
	var main = window.opener;
	if (main == null || main.ViewFrame == null) return;
	var frame = main.ViewFrame('frmViews');
	if (page != null && page > 0)
	{
		frame.onload = function () { frame.onload = null; DoGoToTask(index, y); };
		main.ViewPagination().PageIndex = page - 1;
		main._OpenView(main.ViewName());
		return;
	}
	// the Gantt chart shows its task sheet in a frame of its own
	var view = frame.contentWindow;
	var grid = (view.frames['frmGanttTasks'] != null) ? view.frames['frmGanttTasks'] : view;
	var row = grid.document.getElementById('item_' + (index + 1));
	if (row == null) return;
	if (row.onclick != null) row.onclick();
	if (grid.HighlightRow != null) grid.HighlightRow(row, '#C0C0E0');
	grid.scrollTo(0, y);
}
