// The helpers the dialogs' markup calls (OpenResourcePool.aspx, AssignmentInformation.aspx).

// a dialog's keys: Backspace outside a text field (it would leave the page) and F5 (it would
// load the page again) do nothing
function PreventKeyDown()
{
	var e = window.event, tag = (e.target || e.srcElement).tagName;
	if (e.keyCode == 116 || (e.keyCode == 8 && tag != 'INPUT' && tag != 'TEXTAREA')) return false;
	return true;
}

function EnableButton(id)
{
	var button = document.getElementById(id);
	if (button) button.disabled = false;
}
