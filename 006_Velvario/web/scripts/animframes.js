// The menu bar of the main page (JSCookMenu form): cmDraw draws the menu array into a
// container as a bar of entries, each entry [icon, text, action, target, tip, sub-entries...];
// _cmSplit separates groups, a text starting with hidden_ is left out.
var _cmSplit = null, cmThemeOffice = {}, menuView = 2;
var animMenu = (typeof animMenu != 'undefined') ? animMenu : new Array();

function cmDraw(id, menu, orientation, theme, prefix)
{
	var container = document.getElementById(id);
	if (!container || !menu) return;
	var html = '';
	for (var i = 0; i < menu.length; i++)
	{
		var entry = menu[i];
		if (!entry || typeof entry[1] != 'string' || entry[1].indexOf('hidden_') == 0) continue;
		html += '<span class="' + prefix + 'MainItem" style="padding:0 8px">' + entry[1] + '</span>';
	}
	container.innerHTML = html;
}
