// The menu bar of the main page (JSCookMenu form): cmDraw draws the menu array into a
// container as a bar of entries, each entry [icon, text, action, target, state, sub-entries...].
// A click on an entry with sub-entries opens them in a drop-down (below the bar, beside an
// entry of a drop-down; once one is open, pointing at another opens it); a click on an entry
// with an action runs it: 'javascript:...' as script, any other text as a URL opened in the
// target. _cmSplit separates groups, a text starting with hidden_ is left out, a state of 0 or a
// command the view does not allow (MenuEntryAllowed, default.js) shows the entry disabled.
var _cmSplit = null, cmThemeOffice = {}, menuView = 2;
var animMenu = (typeof animMenu != 'undefined') ? animMenu : new Array();
var cmOpen = new Array();	// the drop-downs open, from the bar down

function cmDraw(id, menu, orientation, theme, prefix)
{
	var container = document.getElementById(id);
	if (!container || !menu) return;
	cmClose(0);
	container.innerHTML = '';
	for (var i = 0; i < menu.length; i++)
	{
		if (!cmShown(menu[i])) continue;
		var item = document.createElement('span');
		item.className = prefix + 'MainItem';
		item.style.cssText = 'padding:0 8px;cursor:default';
		item.innerHTML = menu[i][1];
		cmBind(item, menu[i], prefix, 0, true);
		container.appendChild(item);
	}
	if (!cmDraw.bound) document.addEventListener('click', function () { cmClose(0); });
	cmDraw.bound = true;
}

function cmShown(entry) { return entry != null && typeof entry[1] == 'string' && entry[1].indexOf('hidden_') != 0; }

function cmEnabled(entry) { return entry[4] !== 0 && (typeof MenuEntryAllowed != 'function' || MenuEntryAllowed(entry[2])); }

// the element of an entry at a level of the menu (0: the bar; n: the n-th drop-down opens beside it)
function cmBind(element, entry, prefix, level, below)
{
	var parent = entry.length > 5;
	element.onclick = function (e)
	{
		e.stopPropagation();
		if (!cmEnabled(entry)) return;
		if (parent) cmDropDown(element, entry, prefix, level, below);
		else { cmClose(0); cmAction(entry); }
	};
	element.onmouseover = function ()
	{
		if (parent && cmEnabled(entry) && (level > 0 || cmOpen.length > 0)) cmDropDown(element, entry, prefix, level, below);
		else if (level > 0) cmClose(level);
	};
}

function cmDropDown(element, entry, prefix, level, below)
{
	cmClose(level);
	var box = document.createElement('div'), r = element.getBoundingClientRect(), last = null;
	box.className = prefix + 'SubMenu';
	box.style.cssText = 'position:absolute;z-index:1000;background:#fff;border:1px solid #888;padding:2px;white-space:nowrap;left:'
		+ ((below ? r.left : r.right) + window.scrollX) + 'px;top:' + ((below ? r.bottom : r.top) + window.scrollY) + 'px';
	for (var i = 5; i < entry.length; i++)
	{
		var sub = entry[i];
		if (sub === _cmSplit)
		{
			if (last != null && last.tagName != 'HR') last = box.appendChild(document.createElement('hr'));
			continue;
		}
		if (!cmShown(sub)) continue;
		var item = document.createElement('div'), enabled = cmEnabled(sub);
		item.className = prefix + (enabled ? 'MenuItem' : 'MenuItemDisabled');
		item.style.cssText = 'padding:2px 16px 2px 4px;cursor:default' + (enabled ? '' : ';color:#999');
		item.innerHTML = (sub[0] ? sub[0] + ' ' : '') + sub[1] + (sub.length > 5 ? ' &#9656;' : '');
		cmBind(item, sub, prefix, level + 1, false);
		last = box.appendChild(item);
	}
	document.body.appendChild(box);
	cmOpen[level] = box;
}

// closes the drop-downs from a level down
function cmClose(level)
{
	while (cmOpen.length > level)
	{
		var box = cmOpen.pop();
		if (box && box.parentNode) box.parentNode.removeChild(box);
	}
}

function cmAction(entry)
{
	var action = entry[2];
	if (!action) return;
	if (action.indexOf('javascript:') == 0) window.eval(action.substring(11));
	else window.open(action, entry[3] || '_self');
}
