// The script of the print preview (print/printpages.aspx, in the preview window printframes.aspx):
// the page shown and the way it is shown (zoom, one page, multiple pages) in the preview's frame,
// whose pages (printzoom.aspx, printonepage.aspx, PrintMultiplePages.aspx) show the page images
// PrintPage.aspx?index=n draws; the buttons; the windows the preview opens (page setup, print,
// e-mail) and the page setup's callbacks. printpages.aspx writes lines, columns, numberofpages,
// pagewidth, pageheight, pageindex and the messages before it runs.

var previewstate = 1; // PreviewState_OnePage
var maxsize = 15000000;
var Session = { window: {}, id: '', extraitems: [], additionalrows: [] };
if (JSON.encode == null) JSON.encode = JSON.stringify;

function getdiv(id) { return document.getElementById(id); }
function getdivfromdoc(doc, id) { return doc.getElementById(id); }

function buttonover(td) { if (td.className == 'button') td.className = 'buttonover'; }
function buttonout(td) { if (td.className == 'buttonover') td.className = 'button'; }
function buttonclick(td) { buttonout(td); }
function wait(msg) { getdiv('divTop').innerHTML = msg; }

function makeRequest(url)
{
	var request = new XMLHttpRequest();
	request.open('GET', url, false);
	request.send(null);
	return request.responseText;
}

// the preview's query (mppfile, or Report and ReportName) without the preview's own values
function printquery() { return window.location.search.replace(/^\?/, ''); }

function windowsize(size) { return size.split(','); }
function openwindow(url, name, size)
{
	var wh = windowsize(size);
	var w = window.open(url, name, 'width=' + wh[0] + ',height=' + wh[1] + ',resizable=yes,scrollbars=yes');
	if (w == null) alert(msgPopup); else w.focus();
	return w;
}

// the size of the thumbnails of the multiple pages: all pages together at most maxsize pixels
function thumbnailsize()
{
	var scale = Math.min(1, Math.sqrt(maxsize / (numberofpages * pagewidth * pageheight)));
	return [ Math.max(1, Math.floor(pagewidth * scale)), Math.max(1, Math.floor(pageheight * scale)) ];
}

function showpreview()
{
	var pages = [ 'printzoom.aspx', 'printonepage.aspx', 'PrintMultiplePages.aspx' ];
	var size = thumbnailsize();
	// the frame below the buttons; the first page is shown by the frame's own src
	if (getdiv('preview') == null) return;
	getdiv('preview').src = pages[previewstate] + '?' + printquery() + '&index=' + pageindex + '&numberofpages=' + numberofpages +
		'&columns=' + columns + '&width=' + size[0] + '&height=' + size[1];
}

function setarrow(id, name, enabled) { getdiv(id).src = name + (enabled ? '_en' : '_dis') + '.gif'; }

function setpageindex(index)
{
	if (index < 1 || index > numberofpages)
	{
		alert(msgPageIndex);
		return;
	}
	pageindex = index;
	getdiv('pageindex').value = index;
	setarrow('leftimg', 'left', (pageindex - 1) % columns != 0);
	setarrow('rightimg', 'right', pageindex % columns != 0 && pageindex < numberofpages);
	setarrow('topimg', 'top', pageindex - columns >= 1);
	setarrow('bottomimg', 'bottom', pageindex + columns <= numberofpages);
	getdiv('divTop').innerHTML = '<b>' + pageindex + ' / ' + numberofpages + ' ' + msgPages + '</b>';
	showpreview();
}

function zoom() { previewstate = PreviewState_Zoom; setpageindex(pageindex); }
function onepage() { previewstate = PreviewState_OnePage; setpageindex(pageindex); }
function multiplepage() { previewstate = PreviewState_MultiplePages; setpageindex(pageindex); }

function setmaxsize(size)
{
	maxsize = parseInt(size);
	var thumb = thumbnailsize();
	getdiv('thumbnailsize').innerHTML = thumb[0];
	getdiv('thumbnailsize_hight').innerHTML = thumb[1];
	setpageindex(pageindex);
}

// after the buttons are written: their font, the thumbnail size chosen, the first page
function setFontSizes()
{
	var cells = document.getElementsByTagName('TD');
	for (var i = 0; i < cells.length; i++)
		cells[i].style.font = '8pt Verdana';
	loaded = true;
	setmaxsize(getdiv('size').value);
}

function pagesetupform() { openwindow('prepare.aspx?' + printquery() + '&redirect=PageSetup', 'PageSetup', document.getElementsByName('titlebarname')[0].value); }
function printform() { openwindow('prepare.aspx?' + printquery() + '&redirect=printform', 'Print', '585,315'); }
function EmailAddressForm() { openwindow('emailaddress.aspx?' + printquery(), 'SendEmail', '465,170'); }

// the page setup's callbacks (print/pagesetup.aspx): the preview lays the pages out anew
// (those of a report, given its name, do the same)
function NewPageSetup() { top.location.reload(); }
function NewPageSetupAndPrintForm() { printform(); top.location.reload(); }
var NewPageSetupReport = NewPageSetup;
var NewPageSetupPrintPreview = NewPageSetup;
var NewPageSetupPrintPreviewReport = NewPageSetup;
var NewPageSetupAndPrintFormReport = NewPageSetupAndPrintForm;
