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
	if (main == null || main.new_window == null) return;
	// the dialog opens on the tiers of the view shown (TimeScale.aspx reads them)
	var query = '';
	for (var i = 0; i < main.Timescales.length; i++)
	{
		var t = main.Timescales[i];
		if (t.ViewName == decodeURIComponent(main.LastViewName.replace(/\+/g, ' ')))
			query = '&TsSize=' + t.Size + '&NumTiers=' + t.Show + '&TopUnits=' + t.TopUnits + '&TopCount=' + t.TopCount
				+ '&MiddleUnits=' + t.MiddleUnits + '&MiddleCount=' + t.MiddleCount + '&BottomUnits=' + t.BottomUnits + '&BottomCount=' + t.BottomCount;
	}
	main.new_window('TimeScale.aspx?mppfile=' + main.mppf + query, 'TimeScale', 500, 400);
}

var SelectedResource = -1;
function SetSelectedResource(uniqueId)
{
	SelectedResource = uniqueId;
}
