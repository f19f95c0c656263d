/*
 * Builds and renders a page with two tabs, predecessors and successors. Each tab holds a read-only
 * text box above a scrolling table that has one six-column header row, and the tabs are followed
 * by a path caption, a file upload field, Accept, Accept All and Close buttons and a hidden input.
 * The constructor runs one-time setup for the type and raises the script timeout.
 * FrameworkInitialize then calls __BuildControlTree, which creates the controls through the
 * __BuildControl methods and attaches the __Render methods. Those render methods mix literal HTML
 * and script with child controls fetched by position, so each one depends on the exact order in
 * which its builder added the children. Localized text comes from mpp.Lang, while header captions,
 * control fields and the Accept click handlers are inherited from ExternalLinks.
 */
using System; 
using System.IO; 
using System.IO.Compression;
using System.Web; 
using System.Xml.Xsl;
using System.Xml.XPath; 
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using mpp.Forms;
using mpp.Controller;

namespace ASP 
{ 
	/// <summary>
	/// Page handler for the ExternalLinks markup. It takes the page's fields, caption members and
	/// click handlers from ExternalLinks and adds only the control tree, the render delegates and
	/// the per-type setup; as an IHttpHandler the framework can hand requests straight to
	/// ProcessRequest.
	/// </summary>
	[System.Runtime.CompilerServices.CompilerGlobalScope]
	public class externallinks_aspx : ExternalLinks, System.Web.IHttpHandler
        {
	/// <summary>
	/// False until the first instance finishes the setup block in the constructor; after that,
	/// every later instance skips the block and reuses the two static values below.
	/// </summary>
	private static bool __initialized;

	/// <summary>
	/// The page's string resource, read once by the first instance and then shared.
	/// FrameworkInitialize points each instance at it with offset 0.
	/// </summary>
	private static object __stringResource;

	/// <summary>
	/// Wrapped dependency list for the markup file and its code file, built once in the constructor
	/// and attached to every instance in FrameworkInitialize.
	/// </summary>
	private static object __fileDependencies;

	/// <summary>
	/// Sets the app-relative path first. The setup guarded by __initialized then runs only for the
	/// first instance, and the script timeout is set on every construction.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	public externallinks_aspx() {
		this.AppRelativeVirtualPath = "~/ExternalLinks.aspx";
		if ((externallinks_aspx.__initialized == false)) {
		    externallinks_aspx.__stringResource = this.ReadStringResource();
		    string[] dependencies;
		    // Exactly two dependencies are listed, the markup file and its code file; a change to
		    // either one invalidates the page built from them.
		    dependencies = new string[2];
		    dependencies[0] = "~/ExternalLinks.aspx";
		    dependencies[1] = "~/ExternalLinks.aspx.cs";
		    externallinks_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
		    // The flag is set only after both static values are stored, so an instance that sees
		    // true finds both already filled.
		    externallinks_aspx.__initialized = true;
		}
		// ScriptTimeout is measured in seconds, so 30,000,000 allows about 347 days (30,000,000 /
		// 86,400 ≈ 347.2). The setting applies to the request being handled and is set again by
		// each new instance.
		Server.ScriptTimeout = 30000000;
	}
	
	/// <summary>
	/// Creates the title element with a render delegate, so its content is whatever
	/// __Render__control3 writes at render time rather than parsed child text.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3()  {
		System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
		@__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
		@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control3));
		return @__ctrl;
	}
	
	/// <summary>
	/// Writes Title with line-break and space padding on each side; a null title writes nothing and
	/// leaves the element empty.
	/// </summary>
	private void @__Render__control3(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
		__w.Write("\r\n    ");
		__w.Write( Title ); 
		__w.Write("\r\n    ");
	}
	
	/// <summary>
	/// Declares a Content-Type with the windows-1250 charset in the head markup; this meta element
	/// does not itself change the encoding the response is written with.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.HtmlControls.HtmlMeta @__BuildControl__control4()  {
		System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
		@__ctrl = new System.Web.UI.HtmlControls.HtmlMeta();
		((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("http-equiv", "Content-Type");
		@__ctrl.Content = "text/html; charset=windows-1250";
		return @__ctrl;
	}
	
	/// <summary>
	/// This meta and the next two are fixed name and content pairs, written into the head as they
	/// are; nothing in this class reads them back.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.HtmlControls.HtmlMeta @__BuildControl__control5()  {
		System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
		@__ctrl = new System.Web.UI.HtmlControls.HtmlMeta();
		@__ctrl.Content = "C#";
		@__ctrl.Name = "CODE_LANGUAGE";
		return @__ctrl;
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.HtmlControls.HtmlMeta @__BuildControl__control6()  {
		System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
		@__ctrl = new System.Web.UI.HtmlControls.HtmlMeta();
		@__ctrl.Content = "JavaScript";
		@__ctrl.Name = "vs_defaultClientScript";
		return @__ctrl;
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.HtmlControls.HtmlMeta @__BuildControl__control7()  {
		System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
		@__ctrl = new System.Web.UI.HtmlControls.HtmlMeta();
		@__ctrl.Content = "http://schemas.microsoft.com/intellisense/ie5";
		@__ctrl.Name = "vs_targetSchema";
		return @__ctrl;
	}
	
	/// <summary>
	/// Adds the head's children in a fixed order through AddParsedSubObject: the title, the
	/// content-type meta and then the three name/content metas. __Render__control2 renders them by
	/// index 0 to 4, so any child inserted or reordered here needs the same change there.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2()  {
		System.Web.UI.HtmlControls.HtmlHead @__ctrl;
		@__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
		System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
		@__ctrl1 = this.@__BuildControl__control3();
		System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
		@__parser.AddParsedSubObject(@__ctrl1);
		System.Web.UI.HtmlControls.HtmlMeta @__ctrl2;
		@__ctrl2 = this.@__BuildControl__control4();
		@__parser.AddParsedSubObject(@__ctrl2);
		System.Web.UI.HtmlControls.HtmlMeta @__ctrl3;
		@__ctrl3 = this.@__BuildControl__control5();
		@__parser.AddParsedSubObject(@__ctrl3);
		System.Web.UI.HtmlControls.HtmlMeta @__ctrl4;
		@__ctrl4 = this.@__BuildControl__control6();
		@__parser.AddParsedSubObject(@__ctrl4);
		System.Web.UI.HtmlControls.HtmlMeta @__ctrl5;
		@__ctrl5 = this.@__BuildControl__control7();
		@__parser.AddParsedSubObject(@__ctrl5);
		// Once a render delegate is set, the head renders only the children that
		// __Render__control2 asks for. A child added above but not named by index there would not
		// appear in the output.
		@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
		return @__ctrl;
	}
	
	/// <summary>
	/// Renders the five head children by position, then writes the stylesheet link and the Init
	/// script as literal text.
	/// </summary>
	private void @__Render__control2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
		parameterContainer.Controls[0].RenderControl(__w);
		parameterContainer.Controls[1].RenderControl(__w);
		parameterContainer.Controls[2].RenderControl(__w);
		parameterContainer.Controls[3].RenderControl(__w);
		parameterContainer.Controls[4].RenderControl(__w);
		__w.Write("\r\n    <link href=\"");
		// The theme folder comes from session state. A missing or null entry writes nothing, which
		// gives href="/Styles/Pro_Style.css" rooted at the site.
		__w.Write( Session["sThemePath"] ); 
		// The literal opens Init, which body onload calls, and breaks off at the assignment to p
		// so the localized path string can be inserted between quotes.
		__w.Write("/Styles/Pro_Style.css\" type=\"text/css\" rel=\"stylesheet\">\r\n\r\n    <script language=\"javascript\" type=\"text/javascript\">\r\n          \r\n\t\tfunction Init()\r\n        {\r\n\t        var p, s, sizeFU, btnA, btnAA;\r\n\t        var value, text, arr;\r\n\t        var i, index, lenght;\r\n\r\n\t        p = ");
		// p therefore holds the localized kFRMExternalLinks_Path text, so the dot split that
		// follows works on whatever dots that translation contains.
		__w.Write( "'" + mpp.Lang.ValueForKeyJS( "kFRMExternalLinks_Path" ) + "'" ); 
		// Init keeps every segment except the last, each followed by a dot, as pathValue's value,
		// and puts the last segment into pathName's text. For "A.B.C" the value is "A.B." and the
		// text is "C"; with no dot the value stays "" and the whole string becomes the text.
		__w.Write(";\r\n\t        arr = p.split( \".\" );\r\n\t        lenght = arr.length;\r\n    \t    \r\n\r\n\t        value = \"\";\r\n    \t    \r\n\t        for( i = 0; i < lenght; i++ )\r\n\t        {\r\n\t\t        if ( i != lenght-1 )\r\n\t\t\t        value = value + arr[i] + \".\";\r\n\t        }\r\n    \t    \r\n\t        text = arr[lenght-1];\r\n    \t    \r\n\t        document.getElementById('pathName').innerText = text;\r\n\t        document.getElementById('pathValue').value = value;\r\n\r\n\t        document.getElementById('predecessorsCaption').innerText = ");
		// ValueForKeyJS is used here and the value quoted, because it is assigned straight into script text.
		__w.Write( "'" + mpp.Lang.ValueForKeyJS( "kFRMExternalLinks_PredecessorsTab" ) + "'" );
		// Ends Init and the head markup. The commented-out width and height reads reach the
		// browser as JavaScript comments and run nothing.
		__w.Write(";\t\t\r\n\r\n\t\r\n\t\t\t// fomatting of table with predecessors links\r\n//\t\t\tvar w, h;\r\n//\t\t\tw = document.getElementById('predecessorsView').offsetWidth;\r\n//\t\t\th = document.getElementById('predecessorsView').offsetHeight;\r\n\r\n\t\t\tsizeFU = fileUpload.offsetWidth;\r\n\r\n\r\n\r\n\t\t\t// succesors tab\r\n//\t\t\tw = document.getElementById('successorsView').offsetWidth;\r\n//\t\t\th = document.getElementById('successorsView').offsetHeight;\r\n\r\n\r\n\t\t\t// buttons\r\n\t\t\tbtnA = btnAccept;\r\n\t\t\tbtnAA = btnAcceptAll;\r\n\t\t} \r\n    </script>\r\n</head>\r\n"
		 ); 
	}
	
	/// <summary>
	/// Stores the new box in the inherited tbPredecessorsContent field, which is how the rest of
	/// the page class reaches it, and then sets its properties.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.TextBox @__BuildControltbPredecessorsContent()  {
		System.Web.UI.WebControls.TextBox @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.TextBox();
		#line 47 "ExternalLinks.aspx"
		this.tbPredecessorsContent = @__ctrl;
		#line default
		// The style sheet theme's skin is applied before the explicit settings, so the ID, width
		// and ReadOnly set afterwards override any skin values. Every skinned control in this
		// class uses the same order.
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.ID = "tbPredecessorsContent";
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
		// With ReadOnly set, a value the browser posts back for this box is not loaded into Text,
		// so only server code changes its content.
		@__ctrl.ReadOnly = true;
		return @__ctrl;
	}
	
	/// <summary>
	/// First predecessor header cell, 5 percent wide. Like the other header cells, its text comes
	/// from a render delegate instead of a Text property.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.TableHeaderCell @__BuildControl__control12()  {
		System.Web.UI.WebControls.TableHeaderCell @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.TableHeaderCell();
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(5, System.Web.UI.WebControls.UnitType.Percentage);
		@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control12));
		return @__ctrl;
	}
	
	/// <summary>
	/// The caption is an inherited member read when the cell renders, not when the tree is built,
	/// so a value assigned to it during the page's events still shows.
	/// </summary>
	private void @__Render__control12(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
		__w.Write(
#line 50 "ExternalLinks.aspx"
 mID
#line default
);
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.TableHeaderCell @__BuildControl__control13()  {
		System.Web.UI.WebControls.TableHeaderCell @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.TableHeaderCell();
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(25, System.Web.UI.WebControls.UnitType.Percentage);
		@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control13));
		return @__ctrl;
	}
	
	private void @__Render__control13(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
		__w.Write(
#line 51 "ExternalLinks.aspx"
 mTask
#line default
);
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.TableHeaderCell @__BuildControl__control14()  {
		System.Web.UI.WebControls.TableHeaderCell @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.TableHeaderCell();
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(20, System.Web.UI.WebControls.UnitType.Percentage);
		@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control14));
		return @__ctrl;
	}
	
	private void @__Render__control14(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
		__w.Write(
#line 52 "ExternalLinks.aspx"
 mType 
#line default
);
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.TableHeaderCell @__BuildControl__control15()  {
		System.Web.UI.WebControls.TableHeaderCell @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.TableHeaderCell();
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(15, System.Web.UI.WebControls.UnitType.Percentage);
		@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control15));
		return @__ctrl;
	}
	
	private void @__Render__control15(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
		__w.Write(
#line 53 "ExternalLinks.aspx"
 mDate 
#line default
);
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.TableHeaderCell @__BuildControl__control16()  {
		System.Web.UI.WebControls.TableHeaderCell @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.TableHeaderCell();
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(15, System.Web.UI.WebControls.UnitType.Percentage);
		@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control16));
		return @__ctrl;
	}
	
	private void @__Render__control16(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
		__w.Write(
#line 54 "ExternalLinks.aspx"
 mCompleted
#line default
);
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.TableHeaderCell @__BuildControl__control17()  {
		System.Web.UI.WebControls.TableHeaderCell @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.TableHeaderCell();
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(20, System.Web.UI.WebControls.UnitType.Percentage);
		@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control17));
		return @__ctrl;
	}
	
	private void @__Render__control17(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
		__w.Write(
#line 55 "ExternalLinks.aspx"
 mDifferences
#line default
);
	}
	
	/// <summary>
	/// Adds the six predecessor header cells in column order, with widths of 5, 25, 20, 15, 15 and
	/// 20 percent that add up to 100. Changing one width without adjusting another moves the total
	/// away from 100.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private void @__BuildControl__control11(System.Web.UI.WebControls.TableCellCollection @__ctrl)  {
		System.Web.UI.WebControls.TableHeaderCell @__ctrl1;
		@__ctrl1 = this.@__BuildControl__control12();
		@__ctrl.Add(@__ctrl1);
		System.Web.UI.WebControls.TableHeaderCell @__ctrl2;
		@__ctrl2 = this.@__BuildControl__control13();
		@__ctrl.Add(@__ctrl2);
		System.Web.UI.WebControls.TableHeaderCell @__ctrl3;
		@__ctrl3 = this.@__BuildControl__control14();
		@__ctrl.Add(@__ctrl3);
		System.Web.UI.WebControls.TableHeaderCell @__ctrl4;
		@__ctrl4 = this.@__BuildControl__control15();
		@__ctrl.Add(@__ctrl4);
		System.Web.UI.WebControls.TableHeaderCell @__ctrl5;
		@__ctrl5 = this.@__BuildControl__control16();
		@__ctrl.Add(@__ctrl5);
		System.Web.UI.WebControls.TableHeaderCell @__ctrl6;
		@__ctrl6 = this.@__BuildControl__control17();
		@__ctrl.Add(@__ctrl6);
	}
	
	/// <summary>
	/// The single header row uses the system control color, a 1px inset border and a 16px height,
	/// and its cells are filled straight into its Cells collection.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.TableHeaderRow @__BuildControl__control10()  {
		System.Web.UI.WebControls.TableHeaderRow @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.TableHeaderRow();
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.BackColor = System.Drawing.SystemColors.Control;
		@__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(1, System.Web.UI.WebControls.UnitType.Pixel);
		@__ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.Inset;
		@__ctrl.Height = new System.Web.UI.WebControls.Unit(16, System.Web.UI.WebControls.UnitType.Pixel);
		this.@__BuildControl__control11(@__ctrl.Cells);
		return @__ctrl;
	}
	
	/// <summary>
	/// Only the header row is added here, so the table holds just that one row when it is built.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private void @__BuildControl__control9(System.Web.UI.WebControls.TableRowCollection @__ctrl)  {
		System.Web.UI.WebControls.TableHeaderRow @__ctrl1;
		@__ctrl1 = this.@__BuildControl__control10();
		@__ctrl.Add(@__ctrl1);
	}
	
	/// <summary>
	/// Stores the table in the inherited tabPredecessorsView field. The inset border combined with
	/// GridLines.None shows an outer frame but no cell rules.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.Table @__BuildControltabPredecessorsView()  {
		System.Web.UI.WebControls.Table @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.Table();
		#line 49 "ExternalLinks.aspx"
		this.tabPredecessorsView = @__ctrl;
		#line default
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		// View state is enabled explicitly on this table only; the successors table leaves it at
		// its default, which is also enabled.
		@__ctrl.EnableViewState = true;
		@__ctrl.CssClass = "table";
		@__ctrl.ID = "tabPredecessorsView";
		@__ctrl.BackColor = System.Drawing.Color.White;
		@__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(1, System.Web.UI.WebControls.UnitType.Pixel);
		@__ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.Inset;
		@__ctrl.GridLines = System.Web.UI.WebControls.GridLines.None;
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
		this.@__BuildControl__control9(@__ctrl.Rows);
		return @__ctrl;
	}
	
	/// <summary>
	/// A panel filling its cell with vertical scroll bars, so a long predecessors table scrolls
	/// inside the tab instead of stretching it. With no render delegate, the panel renders the
	/// whitespace literals and the table in the order they were added.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.Panel @__BuildControl__control8()  {
		System.Web.UI.WebControls.Panel @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.Panel();
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.ScrollBars = System.Web.UI.WebControls.ScrollBars.Vertical;
		@__ctrl.Height = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
		System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
		@__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t        "));
		System.Web.UI.WebControls.Table @__ctrl1;
		@__ctrl1 = this.@__BuildControltabPredecessorsView();
		@__parser.AddParsedSubObject(@__ctrl1);
		@__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t        "));
		return @__ctrl;
	}
	
	/// <summary>
	/// Successors tab builders mirror the predecessors ones: a read-only box stored in
	/// tbSuccessorsContent, then six header cells with the same widths and captions in the same
	/// order, then a scrolling panel around tabSuccessorsView.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.TextBox @__BuildControltbSuccessorsContent()  {
		System.Web.UI.WebControls.TextBox @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.TextBox();
		#line 63 "ExternalLinks.aspx"
		this.tbSuccessorsContent = @__ctrl;
		#line default
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.ID = "tbSuccessorsContent";
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
		@__ctrl.ReadOnly = true;
		return @__ctrl;
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.TableHeaderCell @__BuildControl__control22()  {
		System.Web.UI.WebControls.TableHeaderCell @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.TableHeaderCell();
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(5, System.Web.UI.WebControls.UnitType.Percentage);
		@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control22));
		return @__ctrl;
	}
	
	private void @__Render__control22(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
		__w.Write(
#line 66 "ExternalLinks.aspx"
 mID
#line default
);
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.TableHeaderCell @__BuildControl__control23()  {
		System.Web.UI.WebControls.TableHeaderCell @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.TableHeaderCell();
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(25, System.Web.UI.WebControls.UnitType.Percentage);
		@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control23));
		return @__ctrl;
	}
	
	private void @__Render__control23(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
		__w.Write(
#line 67 "ExternalLinks.aspx"
 mTask
#line default
);
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.TableHeaderCell @__BuildControl__control24()  {
		System.Web.UI.WebControls.TableHeaderCell @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.TableHeaderCell();
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(20, System.Web.UI.WebControls.UnitType.Percentage);
		@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control24));
		return @__ctrl;
	}
	
	private void @__Render__control24(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
		__w.Write(
#line 68 "ExternalLinks.aspx"
 mType 
#line default
);
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.TableHeaderCell @__BuildControl__control25()  {
		System.Web.UI.WebControls.TableHeaderCell @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.TableHeaderCell();
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(15, System.Web.UI.WebControls.UnitType.Percentage);
		@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control25));
		return @__ctrl;
	}
	
	private void @__Render__control25(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
		__w.Write(
#line 69 "ExternalLinks.aspx"
 mDate 
#line default
);
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.TableHeaderCell @__BuildControl__control26()  {
		System.Web.UI.WebControls.TableHeaderCell @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.TableHeaderCell();
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(15, System.Web.UI.WebControls.UnitType.Percentage);
		@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control26));
		return @__ctrl;
	}
	
	private void @__Render__control26(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
		__w.Write(
#line 70 "ExternalLinks.aspx"
 mCompleted
#line default
);
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.TableHeaderCell @__BuildControl__control27()  {
		System.Web.UI.WebControls.TableHeaderCell @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.TableHeaderCell();
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(20, System.Web.UI.WebControls.UnitType.Percentage);
		@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control27));
		return @__ctrl;
	}
	
	private void @__Render__control27(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
		__w.Write(
#line 71 "ExternalLinks.aspx"
 mDifferences
#line default
);
	}
	
	/// <summary>
	/// Same column order and the same 5, 25, 20, 15, 15 and 20 percent widths as the predecessors
	/// header, so both tabs line up column for column.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private void @__BuildControl__control21(System.Web.UI.WebControls.TableCellCollection @__ctrl)  {
		System.Web.UI.WebControls.TableHeaderCell @__ctrl1;
		@__ctrl1 = this.@__BuildControl__control22();
		@__ctrl.Add(@__ctrl1);
		System.Web.UI.WebControls.TableHeaderCell @__ctrl2;
		@__ctrl2 = this.@__BuildControl__control23();
		@__ctrl.Add(@__ctrl2);
		System.Web.UI.WebControls.TableHeaderCell @__ctrl3;
		@__ctrl3 = this.@__BuildControl__control24();
		@__ctrl.Add(@__ctrl3);
		System.Web.UI.WebControls.TableHeaderCell @__ctrl4;
		@__ctrl4 = this.@__BuildControl__control25();
		@__ctrl.Add(@__ctrl4);
		System.Web.UI.WebControls.TableHeaderCell @__ctrl5;
		@__ctrl5 = this.@__BuildControl__control26();
		@__ctrl.Add(@__ctrl5);
		System.Web.UI.WebControls.TableHeaderCell @__ctrl6;
		@__ctrl6 = this.@__BuildControl__control27();
		@__ctrl.Add(@__ctrl6);
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.TableHeaderRow @__BuildControl__control20()  {
		System.Web.UI.WebControls.TableHeaderRow @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.TableHeaderRow();
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.BackColor = System.Drawing.SystemColors.Control;
		@__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(1, System.Web.UI.WebControls.UnitType.Pixel);
		@__ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.Inset;
		@__ctrl.Height = new System.Web.UI.WebControls.Unit(16, System.Web.UI.WebControls.UnitType.Pixel);
		this.@__BuildControl__control21(@__ctrl.Cells);
		return @__ctrl;
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	private void @__BuildControl__control19(System.Web.UI.WebControls.TableRowCollection @__ctrl)  {
		System.Web.UI.WebControls.TableHeaderRow @__ctrl1;
		@__ctrl1 = this.@__BuildControl__control20();
		@__ctrl.Add(@__ctrl1);
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.Table @__BuildControltabSuccessorsView()  {
		System.Web.UI.WebControls.Table @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.Table();
		#line 65 "ExternalLinks.aspx"
		this.tabSuccessorsView = @__ctrl;
		#line default
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.CssClass = "table";
		@__ctrl.ID = "tabSuccessorsView";
		@__ctrl.BackColor = System.Drawing.Color.White;
		@__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(1, System.Web.UI.WebControls.UnitType.Pixel);
		@__ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.Inset;
		@__ctrl.GridLines = System.Web.UI.WebControls.GridLines.None;
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
		this.@__BuildControl__control19(@__ctrl.Rows);
		return @__ctrl;
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.Panel @__BuildControl__control18()  {
		System.Web.UI.WebControls.Panel @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.Panel();
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.ScrollBars = System.Web.UI.WebControls.ScrollBars.Vertical;
		@__ctrl.Height = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
		System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
		@__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t        "));
		System.Web.UI.WebControls.Table @__ctrl1;
		@__ctrl1 = this.@__BuildControltabSuccessorsView();
		@__parser.AddParsedSubObject(@__ctrl1);
		@__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t        "));
		return @__ctrl;
	}
	
	/// <summary>
	/// The upload field fills its cell. No event is wired to it here, so any posted file is reached
	/// through the inherited btnFileUpload field.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.FileUpload @__BuildControlbtnFileUpload()  {
		System.Web.UI.WebControls.FileUpload @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.FileUpload();
		#line 75 "ExternalLinks.aspx"
		this.btnFileUpload = @__ctrl;
		#line default
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.ID = "btnFileUpload";
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
		return @__ctrl;
	}
	
	/// <summary>
	/// Click is routed to the inherited btnAccept_Click, which the framework raises on a postback
	/// from this button after the tree has been rebuilt. All three buttons are 90px wide.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.Button @__BuildControlbtnAccept()  {
		System.Web.UI.WebControls.Button @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.Button();
		#line 76 "ExternalLinks.aspx"
		this.btnAccept = @__ctrl;
		#line default
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.ID = "btnAccept";
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(90, System.Web.UI.WebControls.UnitType.Pixel);
		@__ctrl.Click += new System.EventHandler(this.btnAccept_Click);
		return @__ctrl;
	}
	
	/// <summary>
	/// Same setup as btnAccept, but Click goes to the inherited btnAcceptAll_Click.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.Button @__BuildControlbtnAcceptAll()  {
		System.Web.UI.WebControls.Button @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.Button();
		#line 77 "ExternalLinks.aspx"
		this.btnAcceptAll = @__ctrl;
		#line default
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.ID = "btnAcceptAll";
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(90, System.Web.UI.WebControls.UnitType.Pixel);
		@__ctrl.Click += new System.EventHandler(this.btnAcceptAll_Click);
		return @__ctrl;
	}
	
	/// <summary>
	/// With UseSubmitBehavior false, the button renders as a plain input button whose onclick runs
	/// onClose() followed by the framework's postback script. No server Click handler is attached,
	/// so a postback from it raises no button event in this class.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.WebControls.Button @__BuildControlbtnClose()  {
		System.Web.UI.WebControls.Button @__ctrl;
		@__ctrl = new System.Web.UI.WebControls.Button();
		#line 78 "ExternalLinks.aspx"
		this.btnClose = @__ctrl;
		#line default
		@__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
		@__ctrl.ID = "btnClose";
		@__ctrl.Width = new System.Web.UI.WebControls.Unit(90, System.Web.UI.WebControls.UnitType.Pixel);
		@__ctrl.UseSubmitBehavior = false;
		@__ctrl.OnClientClick = "onClose();";
		return @__ctrl;
	}
	
	/// <summary>
	/// A text input hidden only by CSS, so its value still travels with each form post and can be
	/// read through the inherited hidden_selectedRow field. Unlike the web controls, no skin is
	/// applied to it.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlhidden_selectedRow()  {
		System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
		@__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
		#line 80 "ExternalLinks.aspx"
		this.hidden_selectedRow = @__ctrl;
		#line default
		@__ctrl.ID = "hidden_selectedRow";
		((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "display:none");
		return @__ctrl;
	}
	
	/// <summary>
	/// Adds nine children in the order the render method expects. Index 0 is the predecessors box
	/// and 1 its panel, 2 is the successors box and 3 its panel, 4 is the upload field, 5 to 7 are
	/// Accept, Accept All and Close, and 8 is the hidden input.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private System.Web.UI.HtmlControls.HtmlForm @__BuildControlExternalLinksForm()  {
		System.Web.UI.HtmlControls.HtmlForm @__ctrl;
		@__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
		#line 25 "ExternalLinks.aspx"
		this.ExternalLinksForm = @__ctrl;
		#line default
		@__ctrl.ID = "ExternalLinksForm";
		// The form posts back to the page, which the Accept buttons and the upload field rely on
		// to deliver their data.
		@__ctrl.Method = "post";
		System.Web.UI.WebControls.TextBox @__ctrl1;
		@__ctrl1 = this.@__BuildControltbPredecessorsContent();
		System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
		@__parser.AddParsedSubObject(@__ctrl1);
		System.Web.UI.WebControls.Panel @__ctrl2;
		@__ctrl2 = this.@__BuildControl__control8();
		@__parser.AddParsedSubObject(@__ctrl2);
		System.Web.UI.WebControls.TextBox @__ctrl3;
		@__ctrl3 = this.@__BuildControltbSuccessorsContent();
		@__parser.AddParsedSubObject(@__ctrl3);
		System.Web.UI.WebControls.Panel @__ctrl4;
		@__ctrl4 = this.@__BuildControl__control18();
		@__parser.AddParsedSubObject(@__ctrl4);
		System.Web.UI.WebControls.FileUpload @__ctrl5;
		@__ctrl5 = this.@__BuildControlbtnFileUpload();
		@__parser.AddParsedSubObject(@__ctrl5);
		System.Web.UI.WebControls.Button @__ctrl6;
		@__ctrl6 = this.@__BuildControlbtnAccept();
		@__parser.AddParsedSubObject(@__ctrl6);
		System.Web.UI.WebControls.Button @__ctrl7;
		@__ctrl7 = this.@__BuildControlbtnAcceptAll();
		@__parser.AddParsedSubObject(@__ctrl7);
		System.Web.UI.WebControls.Button @__ctrl8;
		@__ctrl8 = this.@__BuildControlbtnClose();
		@__parser.AddParsedSubObject(@__ctrl8);
		System.Web.UI.HtmlControls.HtmlInputText @__ctrl9;
		@__ctrl9 = this.@__BuildControlhidden_selectedRow();
		@__parser.AddParsedSubObject(@__ctrl9);
		// Because of this delegate, the form's output is exactly what __RenderExternalLinksForm
		// writes, with each child placed by its index from the list above.
		@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderExternalLinksForm));
		return @__ctrl;
	}
	
	/// <summary>
	/// Writes the tab scaffolding script around the two tab bodies. Captions and bodies use the
	/// same two localized keys in the same order, predecessors first, and each WriteTabBody_Begin
	/// is closed by a WriteTabBody_End after its table.
	/// </summary>
	private void @__RenderExternalLinksForm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
		// RegisterTabSize receives the 'principal' group with width '96%' and height '240', both
		// passed as strings.
		__w.Write("\r\n        \r\n\t    <script language=\"javascript\" type=\"text/javascript\">\r\n\t\t\tRegisterTabSize( \'principal\', \'96%\', \'240\' );\r\n\t\t\t\t\t\t\r\n\t\t\tWriteTabCaption_Begin();\r\n\t\t\tWriteTabCaption( \'");
		// No quotes are added here because the literals on each side already open and close the
		// single-quoted argument. The JS lookup keeps the value usable inside that argument.
		__w.Write( mpp.Lang.ValueForKeyJS( "kFRMExternalLinks_PredecessorsTab" ) ); 
		__w.Write("\', \'principal\' );\r\n\t\t\tWriteTabCaption( \'");
		__w.Write( mpp.Lang.ValueForKeyJS( "kFRMExternalLinks_SuccessorsTab" ) ); 
		__w.Write("\', \'principal\');\r\n\t\t\tWriteTabCaption_End();\r\n\t\t</script>\r\n\t\t\r\n\t\t<!-- External Predecessors -->\r\n\t\t<script language=\"javascript\" type=\"text/javascript\">\r\n\t\t\t\tWriteTabBody_Begin( \'");
		__w.Write( mpp.Lang.ValueForKeyJS( "kFRMExternalLinks_PredecessorsTab" ) ); 
		__w.Write("\', \'principal\' );\r\n\t\t</script>\r\n\t\t\r\n\t    <table class=\"table\" style=\"width:100%;height:100%\">\r\n\t    <tr style=\"height:10%\">\r\n\t    <td>\r\n\t        ");
		// Index 0 is the predecessors text box, placed in the short top row; index 1, the
		// scrolling panel, fills the row below it.
		parameterContainer.Controls[0].RenderControl(__w);
		__w.Write("\r\n\t    </td>\r\n\t    </tr>\r\n\t    <tr>\r\n\t    <td valign=\"top\">\r\n\t        ");
		parameterContainer.Controls[1].RenderControl(__w);
		__w.Write("\r\n\t    </td>\r\n\t    </tr>\r\n\t    </table>\r\n\t    \r\n\t    <script language=\"javascript\" type=\"text/javascript\">\r\n\t\t\t\tWriteTabBody_End();\r\n\t\t</script>\r\n\t\t\r\n\t\t<!-- Successors -->\r\n\t\t<script language=\"javascript\" type=\"text/javascript\">\r\n\t\t\t\tWriteTabBody_Begin( \'");
		__w.Write( mpp.Lang.ValueForKeyJS( "kFRMExternalLinks_SuccessorsTab" ) ); 
		__w.Write("\', \'principal\' );\r\n\t\t</script>\r\n\t\t\r\n\t\t<table class=\"table\" style=\"width:100%;height:100%\">\r\n\t    <tr style=\"height:10%\">\r\n\t    <td>\r\n\t        ");
		// Indices 2 and 3 give the successors tab the same layout: the text box on top and the
		// panel beneath it.
		parameterContainer.Controls[2].RenderControl(__w);
		__w.Write("\r\n\t    </td>\r\n\t    </tr>\r\n\t    <tr>\r\n\t    <td valign=\"top\">\r\n\t        ");
		parameterContainer.Controls[3].RenderControl(__w);
		__w.Write("\r\n       </td>\r\n\t   </tr>\r\n\t   </table>\r\n\t   \r\n\t   <script language=\"javascript\" type=\"text/javascript\">\r\n\t        WriteTabBody_End();\r\n        </script>\r\n\t   \r\n\t   <table table width=\"100%\" >\r\n\t\t<tr width=\"100%\">\r\n\t\t\t<td colspan=\"2\" align=\"right\">\r\n                <br/>\r\n                <span id=\"Path\"><span id=\"pathName\"></span>.");
		// Uses ValueForKey rather than the JS variant because this text lands in HTML inside the
		// Path span, not in a script string. The pathName span just before it stays empty until
		// Init fills it.
		__w.Write( mpp.Lang.ValueForKey( "kFRMExternalLinks_Path" ) ); 
		__w.Write("</span>\r\n                </td>\r\n\t        </tr>\r\n            <tr style=\"width:100%\">\r\n                <td style=\"width:100%\" align=\"right\">\r\n\t                ");
		// Index 4 is the upload field, on its own right-aligned row.
		parameterContainer.Controls[4].RenderControl(__w);
		__w.Write("\r\n                </td>\r\n            </tr>\r\n\t\t\t<tr style=\"width:100%\">\r\n\t            <td align=\"right\" style=\"width:100%\">\r\n\t                ");
		// Indices 5, 6 and 7 render Accept, Accept All and Close side by side in one right-aligned
		// cell.
		parameterContainer.Controls[5].RenderControl(__w);
		__w.Write("\r\n\t                ");
		parameterContainer.Controls[6].RenderControl(__w);
		__w.Write("\r\n\t                ");
		parameterContainer.Controls[7].RenderControl(__w);
		__w.Write("\r\n\t            </td>\r\n\t\t\t</tr>\r\n\t\t</table>\r\n\t\t");
		// The hidden input, index 8, is rendered last, after the button table and outside it.
		parameterContainer.Controls[8].RenderControl(__w);
		__w.Write("\r\n    ");
	}
	
	/// <summary>
	/// InitializeCulture runs first, before any control is created. The page's own children then
	/// follow in this order: the doctype and html opening literal, the head, the body-opening
	/// literal, the form and the closing literal.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode()]
	private void @__BuildControlTree(externallinks_aspx @__ctrl)  {
		this.InitializeCulture();
		System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
		@__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\" >\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
		System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
		@__ctrl1 = this.@__BuildControl__control2();
		@__parser.AddParsedSubObject(@__ctrl1);
		// Init runs from body onload, after the whole document, including the span it writes into,
		// has been parsed.
		@__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body onload=\"Init();\">\r\n    "));
		System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
		@__ctrl2 = this.@__BuildControlExternalLinksForm();
		@__parser.AddParsedSubObject(@__ctrl2);
		@__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	protected override void FrameworkInitialize()  {
		base.FrameworkInitialize();
		this.SetStringResourcePointer(externallinks_aspx.__stringResource, 0);
		this.@__BuildControlTree(this);
		this.AddWrappedFileDependencies(externallinks_aspx.__fileDependencies);
		this.Request.ValidateInput();
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	public override int GetTypeHashCode()  {
		return -1085898704;
	}
	
	[System.Diagnostics.DebuggerNonUserCode()]
	public override void ProcessRequest(System.Web.HttpContext context)  {
		base.ProcessRequest(context);
	}
}

}
