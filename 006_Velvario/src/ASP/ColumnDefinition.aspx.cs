/*
 * Builds the server control tree for a column-definition dialog and renders it as an HTML 4 table
 * page. The constructor loads shared static data once, and FrameworkInitialize points the page at
 * its string resource before calling the tree builder. The form builder then creates seventeen
 * controls in a fixed order. The two render delegates write the markup between those controls by
 * their position in the form's Controls collection, so creation order and render indices must stay
 * in step. The insert value, which this class does not declare, decides whether the Insert after
 * row or the Move after row is shown, and OK is wired to buttonOK_Click.
 */
using System;

namespace ASP {
	/// <summary>
	/// Page class for the column dialog. It builds the control tree, writes the markup around it
	/// and inherits its behaviour from Velvario.Web.ColumnDefinition.
	/// </summary>
	[System.Runtime.CompilerServices.CompilerGlobalScope()]
	public class columndefinition_aspx : Velvario.Web.ColumnDefinition, System.Web.IHttpHandler {
	
		/// <summary>
		/// Shared by every instance of this page type; once true, later constructions skip reading
		/// the string resource and building the dependency list.
		/// </summary>
		private static bool @__initialized;
	
		/// <summary>
		/// Handle to the page's stored markup; FrameworkInitialize passes it to
		/// SetStringResourcePointer so that each WriteUTF8ResourceString call can read blocks from
		/// it.
		/// </summary>
		private static object @__stringResource;
	
		/// <summary>
		/// Wrapped list of the .aspx and code file paths, read once here and registered on each
		/// instance in FrameworkInitialize.
		/// </summary>
		private static object @__fileDependencies;
	
		/// <summary>
		/// Sets the app-relative path and the script timeout on every instance, but fills the two
		/// static fields only while the initialized flag is still false.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		public columndefinition_aspx() {
			System.Web.UI.Page page = this;
			page.AppRelativeVirtualPath = "~/ColumnDefinition.aspx";
			if ((global::ASP.columndefinition_aspx.@__initialized == false)) {
				global::ASP.columndefinition_aspx.@__stringResource = this.ReadStringResource();
				string[] dependencies;
				dependencies = new string[2];
				dependencies[0] = "~/ColumnDefinition.aspx";
				dependencies[1] = "~/ColumnDefinition.aspx.cs";
				global::ASP.columndefinition_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
				// Set only after both static fields hold values, so a later instance never sees
				// the flag true with them unset.
				global::ASP.columndefinition_aspx.@__initialized = true;
			}
			System.Web.UI.Page pageAlias1 = page;
			pageAlias1.Server.ScriptTimeout = 30000000;
		}
	
		/// <summary>
		/// Creates the label and stores it in its field before configuring it. The stylesheet skin
		/// is applied first, so the ID and style set afterwards take precedence over skin values.
		/// The caption is added as a literal child control rather than through Text.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private global::System.Web.UI.WebControls.Label @__BuildControllabelFieldName() {
			global::System.Web.UI.WebControls.Label @__ctrl;
			@__ctrl = new global::System.Web.UI.WebControls.Label();
			global::System.Web.UI.WebControls.Label @__ctrlAlias1 = @__ctrl;
			global::ASP.columndefinition_aspx pageReference = this;
			this.labelFieldName = @__ctrlAlias1;
			@__ctrlAlias1.ApplyStyleSheetSkin(pageReference);
			@__ctrlAlias1.ID = "labelFieldName";
			@__ctrlAlias1.Attributes["style"] = "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'";
			global::System.Web.UI.IParserAccessor @__parser;
			@__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrlAlias1));
			@__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("Field name"));
			return @__ctrl;
		}
	
		/// <summary>
		/// Field selector, 272 pixels wide, added at form index 1. No items are added here.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private global::System.Web.UI.WebControls.DropDownList @__BuildControldropDownFields() {
			global::System.Web.UI.WebControls.DropDownList @__ctrl;
			@__ctrl = new global::System.Web.UI.WebControls.DropDownList();
			global::System.Web.UI.WebControls.DropDownList @__ctrlAlias2 = @__ctrl;
			global::ASP.columndefinition_aspx pageReference = this;
			this.dropDownFields = @__ctrlAlias2;
			@__ctrlAlias2.ApplyStyleSheetSkin(pageReference);
			@__ctrlAlias2.ID = "dropDownFields";
			@__ctrlAlias2.Attributes["style"] = "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'";
			@__ctrlAlias2.Width = System.Web.UI.WebControls.Unit.Pixel(272);
			return @__ctrl;
		}
	
		/// <summary>
		/// Caption for the Insert after row at form index 2; it is written to the page only when
		/// insert is true.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private global::System.Web.UI.WebControls.Label @__BuildControllabelInsertAfter() {
			global::System.Web.UI.WebControls.Label @__ctrl;
			@__ctrl = new global::System.Web.UI.WebControls.Label();
			global::System.Web.UI.WebControls.Label @__ctrlAlias3 = @__ctrl;
			global::ASP.columndefinition_aspx pageReference = this;
			this.labelInsertAfter = @__ctrlAlias3;
			@__ctrlAlias3.ApplyStyleSheetSkin(pageReference);
			@__ctrlAlias3.ID = "labelInsertAfter";
			@__ctrlAlias3.Attributes["style"] = "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'";
			global::System.Web.UI.IParserAccessor @__parser;
			@__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrlAlias3));
			@__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("Insert after"));
			return @__ctrl;
		}
	
		/// <summary>
		/// Column list beside labelInsertAfter at index 3. Like its caption, it is rendered only
		/// when insert is true, but it is always created and added to the form.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private global::System.Web.UI.WebControls.DropDownList @__BuildControldropDownColumns() {
			global::System.Web.UI.WebControls.DropDownList @__ctrl;
			@__ctrl = new global::System.Web.UI.WebControls.DropDownList();
			global::System.Web.UI.WebControls.DropDownList @__ctrlAlias4 = @__ctrl;
			global::ASP.columndefinition_aspx pageReference = this;
			this.dropDownColumns = @__ctrlAlias4;
			@__ctrlAlias4.ApplyStyleSheetSkin(pageReference);
			@__ctrlAlias4.ID = "dropDownColumns";
			@__ctrlAlias4.Attributes["style"] = "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'";
			@__ctrlAlias4.Width = System.Web.UI.WebControls.Unit.Pixel(272);
			return @__ctrl;
		}
	
		/// <summary>
		/// Caption for the Move after row at index 4; it is rendered only when insert is false.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private global::System.Web.UI.WebControls.Label @__BuildControllabelMoveAfter() {
			global::System.Web.UI.WebControls.Label @__ctrl;
			@__ctrl = new global::System.Web.UI.WebControls.Label();
			global::System.Web.UI.WebControls.Label @__ctrlAlias5 = @__ctrl;
			global::ASP.columndefinition_aspx pageReference = this;
			this.labelMoveAfter = @__ctrlAlias5;
			@__ctrlAlias5.ApplyStyleSheetSkin(pageReference);
			@__ctrlAlias5.ID = "labelMoveAfter";
			@__ctrlAlias5.Attributes["style"] = "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'";
			global::System.Web.UI.IParserAccessor @__parser;
			@__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrlAlias5));
			@__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("Move after"));
			return @__ctrl;
		}
	
		/// <summary>
		/// Column list for the Move after row at index 5. It stays in the control tree even in
		/// insert mode, when its row is not written.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private global::System.Web.UI.WebControls.DropDownList @__BuildControldropdownlistCol() {
			global::System.Web.UI.WebControls.DropDownList @__ctrl;
			@__ctrl = new global::System.Web.UI.WebControls.DropDownList();
			global::System.Web.UI.WebControls.DropDownList @__ctrlAlias6 = @__ctrl;
			global::ASP.columndefinition_aspx pageReference = this;
			this.dropdownlistCol = @__ctrlAlias6;
			@__ctrlAlias6.ApplyStyleSheetSkin(pageReference);
			@__ctrlAlias6.ID = "dropdownlistCol";
			@__ctrlAlias6.Attributes["style"] = "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'";
			@__ctrlAlias6.Width = System.Web.UI.WebControls.Unit.Pixel(272);
			return @__ctrl;
		}
	
		/// <summary>
		/// Caption for the title box at index 6.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private global::System.Web.UI.WebControls.Label @__BuildControllabelTitle() {
			global::System.Web.UI.WebControls.Label @__ctrl;
			@__ctrl = new global::System.Web.UI.WebControls.Label();
			global::System.Web.UI.WebControls.Label @__ctrlAlias7 = @__ctrl;
			global::ASP.columndefinition_aspx pageReference = this;
			this.labelTitle = @__ctrlAlias7;
			@__ctrlAlias7.ApplyStyleSheetSkin(pageReference);
			@__ctrlAlias7.ID = "labelTitle";
			@__ctrlAlias7.Attributes["style"] = "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'";
			global::System.Web.UI.IParserAccessor @__parser;
			@__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrlAlias7));
			@__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("Title"));
			return @__ctrl;
		}
	
		/// <summary>
		/// Free-text title box at index 7, 272 pixels wide like the drop-down lists.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private global::System.Web.UI.WebControls.TextBox @__BuildControltextBoxTitle() {
			global::System.Web.UI.WebControls.TextBox @__ctrl;
			@__ctrl = new global::System.Web.UI.WebControls.TextBox();
			global::System.Web.UI.WebControls.TextBox @__ctrlAlias8 = @__ctrl;
			global::ASP.columndefinition_aspx pageReference = this;
			this.textBoxTitle = @__ctrlAlias8;
			@__ctrlAlias8.ApplyStyleSheetSkin(pageReference);
			@__ctrlAlias8.ID = "textBoxTitle";
			@__ctrlAlias8.Attributes["style"] = "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'";
			@__ctrlAlias8.Width = System.Web.UI.WebControls.Unit.Pixel(272);
			return @__ctrl;
		}
	
		/// <summary>
		/// Caption for the title alignment list at index 8.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private global::System.Web.UI.WebControls.Label @__BuildControllabelAlignTitle() {
			global::System.Web.UI.WebControls.Label @__ctrl;
			@__ctrl = new global::System.Web.UI.WebControls.Label();
			global::System.Web.UI.WebControls.Label @__ctrlAlias9 = @__ctrl;
			global::ASP.columndefinition_aspx pageReference = this;
			this.labelAlignTitle = @__ctrlAlias9;
			@__ctrlAlias9.ApplyStyleSheetSkin(pageReference);
			@__ctrlAlias9.ID = "labelAlignTitle";
			@__ctrlAlias9.Attributes["style"] = "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'";
			global::System.Web.UI.IParserAccessor @__parser;
			@__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrlAlias9));
			@__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("Align title"));
			return @__ctrl;
		}

		/// <summary>
		/// Title alignment list at index 9. No items are added here.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private global::System.Web.UI.WebControls.DropDownList @__BuildControldropDownTitle() {
			global::System.Web.UI.WebControls.DropDownList @__ctrl;
			@__ctrl = new global::System.Web.UI.WebControls.DropDownList();
			global::System.Web.UI.WebControls.DropDownList @__ctrlAlias10 = @__ctrl;
			global::ASP.columndefinition_aspx pageReference = this;
			this.dropDownTitle = @__ctrlAlias10;
			@__ctrlAlias10.ApplyStyleSheetSkin(pageReference);
			@__ctrlAlias10.ID = "dropDownTitle";
			@__ctrlAlias10.Attributes["style"] = "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'";
			@__ctrlAlias10.Width = System.Web.UI.WebControls.Unit.Pixel(272);
			return @__ctrl;
		}
	
		/// <summary>
		/// Caption for the data alignment list at index 10.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private global::System.Web.UI.WebControls.Label @__BuildControllabelAlignData() {
			global::System.Web.UI.WebControls.Label @__ctrl;
			@__ctrl = new global::System.Web.UI.WebControls.Label();
			global::System.Web.UI.WebControls.Label @__ctrlAlias11 = @__ctrl;
			global::ASP.columndefinition_aspx pageReference = this;
			this.labelAlignData = @__ctrlAlias11;
			@__ctrlAlias11.ApplyStyleSheetSkin(pageReference);
			@__ctrlAlias11.ID = "labelAlignData";
			@__ctrlAlias11.Attributes["style"] = "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'";
			global::System.Web.UI.IParserAccessor @__parser;
			@__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrlAlias11));
			@__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("Align data"));
			return @__ctrl;
		}

		/// <summary>
		/// Data alignment list at index 11. No items are added here.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private global::System.Web.UI.WebControls.DropDownList @__BuildControldropDownData() {
			global::System.Web.UI.WebControls.DropDownList @__ctrl;
			@__ctrl = new global::System.Web.UI.WebControls.DropDownList();
			global::System.Web.UI.WebControls.DropDownList @__ctrlAlias12 = @__ctrl;
			global::ASP.columndefinition_aspx pageReference = this;
			this.dropDownData = @__ctrlAlias12;
			@__ctrlAlias12.ApplyStyleSheetSkin(pageReference);
			@__ctrlAlias12.ID = "dropDownData";
			@__ctrlAlias12.Attributes["style"] = "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'";
			@__ctrlAlias12.Width = System.Web.UI.WebControls.Unit.Pixel(272);
			return @__ctrl;
		}
	
		/// <summary>
		/// Caption for the width box at index 12.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private global::System.Web.UI.WebControls.Label @__BuildControllabelWidth() {
			global::System.Web.UI.WebControls.Label @__ctrl;
			@__ctrl = new global::System.Web.UI.WebControls.Label();
			global::System.Web.UI.WebControls.Label @__ctrlAlias13 = @__ctrl;
			global::ASP.columndefinition_aspx pageReference = this;
			this.labelWidth = @__ctrlAlias13;
			@__ctrlAlias13.ApplyStyleSheetSkin(pageReference);
			@__ctrlAlias13.ID = "labelWidth";
			@__ctrlAlias13.Attributes["style"] = "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'";
			global::System.Web.UI.IParserAccessor @__parser;
			@__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrlAlias13));
			@__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("Width"));
			return @__ctrl;
		}
	
		/// <summary>
		/// Width box at index 13, only 32 pixels wide. The render delegate writes four non-breaking
		/// spaces between it and the wrapping check box, which shares its cell.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private global::System.Web.UI.WebControls.TextBox @__BuildControltextBoxWidth() {
			global::System.Web.UI.WebControls.TextBox @__ctrl;
			@__ctrl = new global::System.Web.UI.WebControls.TextBox();
			global::System.Web.UI.WebControls.TextBox @__ctrlAlias14 = @__ctrl;
			global::ASP.columndefinition_aspx pageReference = this;
			this.textBoxWidth = @__ctrlAlias14;
			@__ctrlAlias14.ApplyStyleSheetSkin(pageReference);
			@__ctrlAlias14.ID = "textBoxWidth";
			@__ctrlAlias14.Attributes["style"] = "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'";
			@__ctrlAlias14.Width = System.Web.UI.WebControls.Unit.Pixel(32);
			return @__ctrl;
		}
	
		/// <summary>
		/// Check box at index 14. Its caption is set through Text, unlike the labels, so the
		/// CheckBox renders the caption next to the box itself.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private global::System.Web.UI.WebControls.CheckBox @__BuildControlcheckBoxWrapping() {
			global::System.Web.UI.WebControls.CheckBox @__ctrl;
			@__ctrl = new global::System.Web.UI.WebControls.CheckBox();
			global::System.Web.UI.WebControls.CheckBox @__ctrlAlias15 = @__ctrl;
			global::ASP.columndefinition_aspx pageReference = this;
			this.checkBoxWrapping = @__ctrlAlias15;
			@__ctrlAlias15.ApplyStyleSheetSkin(pageReference);
			@__ctrlAlias15.ID = "checkBoxWrapping";
			@__ctrlAlias15.Attributes["style"] = "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'";
			@__ctrlAlias15.Text = "Header Text Wrapping";
			return @__ctrl;
		}
	
		/// <summary>
		/// OK button at index 15. Attaching the Click handler here is what makes a postback from
		/// this button run buttonOK_Click during postback event handling.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private global::System.Web.UI.WebControls.Button @__BuildControlbuttonOK() {
			global::System.Web.UI.WebControls.Button @__ctrl;
			@__ctrl = new global::System.Web.UI.WebControls.Button();
			global::System.Web.UI.WebControls.Button @__ctrlAlias16 = @__ctrl;
			global::ASP.columndefinition_aspx pageReference = this;
			this.buttonOK = @__ctrlAlias16;
			@__ctrlAlias16.ApplyStyleSheetSkin(pageReference);
			@__ctrlAlias16.ID = "buttonOK";
			@__ctrlAlias16.Text = "OK";
			@__ctrlAlias16.Attributes["style"] = "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'";
			@__ctrlAlias16.Width = System.Web.UI.WebControls.Unit.Pixel(80);
			@__ctrlAlias16.Height = System.Web.UI.WebControls.Unit.Pixel(23);
			@__ctrlAlias16.Click += new System.EventHandler(this.buttonOK_Click);
			return @__ctrl;
		}
	
		/// <summary>
		/// Cancel button at index 16. No Click handler is attached, so pressing it posts the form
		/// back without running a server click handler.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private global::System.Web.UI.WebControls.Button @__BuildControlbuttonCancel() {
			global::System.Web.UI.WebControls.Button @__ctrl;
			@__ctrl = new global::System.Web.UI.WebControls.Button();
			global::System.Web.UI.WebControls.Button @__ctrlAlias17 = @__ctrl;
			global::ASP.columndefinition_aspx pageReference = this;
			this.buttonCancel = @__ctrlAlias17;
			@__ctrlAlias17.ApplyStyleSheetSkin(pageReference);
			@__ctrlAlias17.ID = "buttonCancel";
			@__ctrlAlias17.Text = "Cancel";
			@__ctrlAlias17.Attributes["style"] = "FONT-SIZE:8.25pt; FONT-FAMILY:\'MS Sans Serif\'";
			@__ctrlAlias17.Width = System.Web.UI.WebControls.Unit.Pixel(80);
			@__ctrlAlias17.Height = System.Web.UI.WebControls.Unit.Pixel(23);
			return @__ctrl;
		}

		/// <summary>
		/// Builds the post form and adds the seventeen controls in a fixed order. That order
		/// defines the Controls indices used by __RenderForm1, so inserting, removing or reordering
		/// a control here shifts every later index and puts the wrong control in a cell. The render
		/// delegate replaces the default rendering of the form's children.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
			global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
			@__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
			global::System.Web.UI.HtmlControls.HtmlForm @__ctrlAlias18 = @__ctrl;
			this.Form1 = @__ctrlAlias18;
			@__ctrlAlias18.ID = "Form1";
			@__ctrlAlias18.Method = "post";
			global::System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControllabelFieldName();
			global::System.Web.UI.IParserAccessor @__parser;
			@__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrlAlias18));
			@__parser.AddParsedSubObject(@__ctrl1);
			global::System.Web.UI.WebControls.DropDownList @__ctrl2 = this.@__BuildControldropDownFields();
			@__parser.AddParsedSubObject(@__ctrl2);
			global::System.Web.UI.WebControls.Label @__ctrl3 = this.@__BuildControllabelInsertAfter();
			@__parser.AddParsedSubObject(@__ctrl3);
			global::System.Web.UI.WebControls.DropDownList @__ctrl4 = this.@__BuildControldropDownColumns();
			@__parser.AddParsedSubObject(@__ctrl4);
			global::System.Web.UI.WebControls.Label @__ctrl5 = this.@__BuildControllabelMoveAfter();
			@__parser.AddParsedSubObject(@__ctrl5);
			global::System.Web.UI.WebControls.DropDownList @__ctrl6 = this.@__BuildControldropdownlistCol();
			@__parser.AddParsedSubObject(@__ctrl6);
			global::System.Web.UI.WebControls.Label @__ctrl7 = this.@__BuildControllabelTitle();
			@__parser.AddParsedSubObject(@__ctrl7);
			global::System.Web.UI.WebControls.TextBox @__ctrl8 = this.@__BuildControltextBoxTitle();
			@__parser.AddParsedSubObject(@__ctrl8);
			global::System.Web.UI.WebControls.Label @__ctrl9 = this.@__BuildControllabelAlignTitle();
			@__parser.AddParsedSubObject(@__ctrl9);
			global::System.Web.UI.WebControls.DropDownList @__ctrl10 = this.@__BuildControldropDownTitle();
			@__parser.AddParsedSubObject(@__ctrl10);
			global::System.Web.UI.WebControls.Label @__ctrl11 = this.@__BuildControllabelAlignData();
			@__parser.AddParsedSubObject(@__ctrl11);
			global::System.Web.UI.WebControls.DropDownList @__ctrl12 = this.@__BuildControldropDownData();
			@__parser.AddParsedSubObject(@__ctrl12);
			global::System.Web.UI.WebControls.Label @__ctrl13 = this.@__BuildControllabelWidth();
			@__parser.AddParsedSubObject(@__ctrl13);
			global::System.Web.UI.WebControls.TextBox @__ctrl14 = this.@__BuildControltextBoxWidth();
			@__parser.AddParsedSubObject(@__ctrl14);
			global::System.Web.UI.WebControls.CheckBox @__ctrl15 = this.@__BuildControlcheckBoxWrapping();
			@__parser.AddParsedSubObject(@__ctrl15);
			global::System.Web.UI.WebControls.Button @__ctrl16 = this.@__BuildControlbuttonOK();
			@__parser.AddParsedSubObject(@__ctrl16);
			global::System.Web.UI.WebControls.Button @__ctrl17 = this.@__BuildControlbuttonCancel();
			@__parser.AddParsedSubObject(@__ctrl17);
			@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderForm1));
			return @__ctrl;
		}
	
		/// <summary>
		/// Writes the table around the form's children, rendering each child by index. Pairs 0–1,
		/// then 2–3 or 4–5, then 6–7, 8–9 and 10–11 each fill a two-cell row, 12–14 share the last
		/// row, and buttons 15 and 16 close the table. Two larger markup blocks come from the
		/// string resource rather than from literals.
		/// </summary>
		private void @__RenderForm1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
			// Stored block that opens the table; its offset and length must match the resource
			// that FrameworkInitialize pointed the page at.
			this.WriteUTF8ResourceString(@__w, 95518, 527, true);
			parameterContainer.Controls[0].RenderControl(@__w);
			@__w.Write("</TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 266px\" colspan=\"2\">\r\n\t\t\t\t\t\t");
			parameterContainer.Controls[1].RenderControl(@__w);
			@__w.Write("</TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 39px\"></TD>\r\n\t\t\t\t</TR>\r\n\t\t\t\t");

// Insert mode: when insert is true, labelInsertAfter and dropDownColumns fill this row. The next
// test is the opposite condition, so one of the two rows is written in place of the other.
if (insert) {__w.Write("\r\n\t\t\t\t<TR>\r\n\t\t\t\t\t<TD style=\"WIDTH: 17px\"></TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 727px\">\r\n\t\t\t\t\t\t");
			parameterContainer.Controls[2].RenderControl(@__w);
			@__w.Write("</TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 266px\" colspan=\"2\">\r\n\t\t\t\t\t\t");
			parameterContainer.Controls[3].RenderControl(@__w);
			@__w.Write("</TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 39px\"></TD>\r\n\t\t\t\t</TR>\r\n\t\t\t\t"
	);
}
			// Move mode: when insert is false, labelMoveAfter and dropdownlistCol fill the row
			// instead.
			if (!insert) {__w.Write("\r\n\t\t\t\t<TR>\r\n\t\t\t\t\t<TD style=\"WIDTH: 17px\"></TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 727px\">\r\n\t\t\t\t\t\t");
			parameterContainer.Controls[4].RenderControl(@__w);
			@__w.Write("</TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 266px\" colspan=\"2\">\r\n\t\t\t\t\t\t");
			parameterContainer.Controls[5].RenderControl(@__w);
			@__w.Write("</TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 39px\"></TD>\r\n\t\t\t\t</TR>\r\n\t\t\t\t"
	);
}
			// The rows from here on are written in both modes.
			@__w.Write("\r\n\t\t\t\t<TR>\r\n\t\t\t\t\t<TD style=\"WIDTH: 17px\"></TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 727px\">\r\n\t\t\t\t\t\t");
			parameterContainer.Controls[6].RenderControl(@__w);
			@__w.Write("</TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 266px\" colspan=\"2\">\r\n\t\t\t\t\t\t");
			parameterContainer.Controls[7].RenderControl(@__w);
			@__w.Write("</TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 39px\"></TD>\r\n\t\t\t\t</TR>\r\n\t\t\t\t<TR>\r\n\t\t\t\t\t<TD style=\"WIDTH: 17px\"></TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 727px\">\r\n\t\t\t\t\t\t");
			parameterContainer.Controls[8].RenderControl(@__w);
			@__w.Write("</TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 266px\" colspan=\"2\">\r\n\t\t\t\t\t\t");
			parameterContainer.Controls[9].RenderControl(@__w);
			@__w.Write("</TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 39px\"></TD>\r\n\t\t\t\t</TR>\r\n\t\t\t\t<TR>\r\n\t\t\t\t\t<TD style=\"WIDTH: 17px\"></TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 727px\">\r\n\t\t\t\t\t\t");
			parameterContainer.Controls[10].RenderControl(@__w);
			@__w.Write("</TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 266px\" colspan=\"2\">\r\n\t\t\t\t\t\t");
			parameterContainer.Controls[11].RenderControl(@__w);
			@__w.Write("</TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 39px\"></TD>\r\n\t\t\t\t</TR>\r\n\t\t\t\t<TR>\r\n\t\t\t\t\t<TD style=\"WIDTH: 17px; HEIGHT: 29px\"></TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 727px; HEIGHT: 29px\">\r\n\t\t\t\t\t\t");
			parameterContainer.Controls[12].RenderControl(@__w);
			@__w.Write("</TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 266px; HEIGHT: 29px\" colspan=\"2\">\r\n\t\t\t\t\t\t");
			parameterContainer.Controls[13].RenderControl(@__w);
			// Four non-breaking spaces separate the width box from the check box in the same cell.
			@__w.Write("&nbsp;&nbsp;&nbsp;&nbsp;\r\n\t\t\t\t\t\t");
			parameterContainer.Controls[14].RenderControl(@__w);
			// Stored block written between the wrapping check box and the OK button.
			this.WriteUTF8ResourceString(@__w, 96045, 411, true);
			parameterContainer.Controls[15].RenderControl(@__w);
			@__w.Write("</TD>\r\n\t\t\t\t\t<TD style=\"WIDTH: 197px\">\r\n\t\t\t\t\t\t");
			parameterContainer.Controls[16].RenderControl(@__w);
			@__w.Write("</TD>\r\n\t\t\t\t</TR>\r\n\t\t\t</TABLE>\r\n\t\t");
		}

		/// <summary>
		/// Initializes the culture before any control is created. The form then becomes the page's
		/// only parsed child, which __Render__control1 reaches as Controls[0], and the page's own
		/// rendering is handed to that delegate.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		private void @__BuildControlTree(global::ASP.columndefinition_aspx @__ctrl) {
			this.InitializeCulture();
			global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1 = this.@__BuildControlForm1();
			global::System.Web.UI.IParserAccessor @__parser;
			@__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
			@__parser.AddParsedSubObject(@__ctrl1);
			@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
		}
	
		/// <summary>
		/// Writes the document around the form. The title comes from sColumnDefinition, and the
		/// session value sThemePath is written directly before epc.css with nothing in between: a
		/// value of themes/blue/ yields themes/blue/epc.css. The inline _Submit script calls
		/// RefreshView on the opener window, closes the dialog and ignores any error, such as a
		/// missing opener.
		/// </summary>
		private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
			@__w.Write("\r\n<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\" >\r\n<" +
					"HTML>\r\n\t<HEAD>\r\n\t\t<TITLE>\r\n\t\t\t");
			@__w.Write(this.sColumnDefinition);
			this.WriteUTF8ResourceString(@__w, 96456, 325, true);
			// If the session value is missing, TextWriter writes nothing for a null object,
			// leaving only epc.css.
			@__w.Write(this.Session["sThemePath"]);
			@__w.Write("epc.css\">\r\n\t\t<SCRIPT type=\"text/javascript\" language=\"JavaScript\">\r\n\t\tfunction" +
					" _Submit()\r\n\t\t{\r\n\t\t\ttry\r\n\t\t\t{\r\n\t\t\t\tvar v = window.opener;\r\n\t\t\t\tv.Refres" +
					"hView();\r\n\t\t\t\twindow.close();\r\n\t\t\t}\r\n\t\t\tcatch (e)\r\n\t\t\t{\r\n\t\t\t}\r\n\t\t}\r" +
					"\n\t\t</SCRIPT>\r\n\t</HEAD>\r\n\t<BODY>\r\n\t\t");
			parameterContainer.Controls[0].RenderControl(@__w);
			@__w.Write("\r\n\t</BODY>\r\n</HTML>\r\n");
		}

		/// <summary>
		/// The steps run in a fixed order: base setup, then the string-resource pointer so stored
		/// blocks can be written, then the control tree, then the file dependencies loaded by the
		/// constructor. Request validation comes last; it makes ASP.NET check posted form and query
		/// values for dangerous input when they are read.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void FrameworkInitialize() {
			base.FrameworkInitialize();
			this.SetStringResourcePointer(global::ASP.columndefinition_aspx.@__stringResource, 0);
			this.@__BuildControlTree(this);
			this.AddWrappedFileDependencies(global::ASP.columndefinition_aspx.@__fileDependencies);
			this.Request.ValidateInput();
		}
	
		/// <summary>
		/// Returns a fixed hash for this page type.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		public override int GetTypeHashCode() {
			return -541973779;
		}
	
		/// <summary>
		/// Passes request handling straight to the base page; declared here so this class
		/// implements IHttpHandler itself.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		public override void ProcessRequest(System.Web.HttpContext context) {
			base.ProcessRequest(context);
		}
	
	}
}
