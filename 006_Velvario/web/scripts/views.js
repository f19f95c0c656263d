// Functions of the view pages (Views/*.aspx) that their HTML calls.

// the main page (Views.aspx) above the frames of the view, or null
function MainPage()
{
	var w = window.parent;
	while (w != null && w.MenuAllow_set == null && w != w.parent) w = w.parent;
	return (w != null && w.MenuAllow_set != null) ? w : null;
}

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

var SelectedTask = -1;
function SetSelectedTask(uniqueId)
{
	SelectedTask = uniqueId;
}

function SetTimescale()
{
	var main = MainPage();
	if (main != null && main.new_window != null)
		main.new_window('TimeScale.aspx?mppfile=' + main.mppf, 'TimeScale', 500, 400);
}

var SelectedResource = -1;
function SetSelectedResource(uniqueId)
{
	SelectedResource = uniqueId;
}
