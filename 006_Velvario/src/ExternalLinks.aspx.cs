/*
 * Shows an opened project file's external predecessor and successor links in two tables, and lets
 * the user accept differences or recompute them against another project file. Page_Load opens the
 * file, loads language strings and rebuilds both tables through ProcessDifferences on every
 * request. Postback click handlers run after Page_Load, so the rows and the row-to-link dictionary
 * already exist when a handler reads them. Each handler finds the selected row from a hidden
 * input, looks up its link, changes the project and rebuilds the tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Velvario.ZENBETRO.Mpp;
using Velvario.Web;
using System.Drawing;
using Table = System.Web.UI.WebControls.Table;

public class ExternalLinks : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

	protected string Title;
	protected string mppfile = "";
	protected Velvario.ZENBETRO.Mpp.MPPFile mpp;
	protected string mError = "";
	protected Velvario.ZENBETRO.Mpp.Lang lang;
	protected string mID;
	protected string mTask;
	protected string mType;
	protected string mDate;
	protected string mCompleted;
	protected string mDifferences;
	/// <summary>
	/// Keys are the TableRow instances created during the current request; only rows built for a
	/// real link are added.
	/// </summary>
	private Dictionary<TableRow, ExternalLink> dictTableRowToExternalLink = new Dictionary<TableRow, ExternalLink>();
	private bool hasSuccesorDifferences;
	private bool hasPredecessorDifferences;

	protected TextBox tbPredecessorsContent;
	protected Table tabPredecessorsView;
	protected TextBox tbSuccessorsContent;
	protected Table tabSuccessorsView;
	protected FileUpload btnFileUpload;
	protected Button btnAccept;
	protected Button btnAcceptAll;
	protected Button btnClose;
	protected HtmlInputText hidden_selectedRow;
	protected HtmlForm ExternalLinksForm;

	protected void Page_Load(object sender, EventArgs e) {
		mppfile = Request.QueryString["mppfile"];
		// The out argument replaces the value just read from the query string.
		mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
		this.lang = new Velvario.ZENBETRO.Mpp.Lang();
		Utils.LoadLanguage(ref this.lang, this);

		btnAccept.OnClientClick = "javascript:onAccept();";
		btnAcceptAll.OnClientClick = "javascript:onAcceptAll();";

		// Choosing a file submits the form at once; FileUpload raises no server event of its own,
		// so Page_Load dispatches it below.
		btnFileUpload.Attributes.Add("onchange", "javascript:document.ExternalLinksForm.submit();");

		this.SetLanguage();
		ProcessDifferences(mpp);

		// This runs after ProcessDifferences so that the selected row can be found among the
		// rebuilt rows.
		if (this.Page.IsPostBack && btnFileUpload.HasFile)
			btnBrowse_Click(btnFileUpload, new EventArgs());
	}

	/// <summary>
	/// Pads the table with blank, link-less rows up to 20 rows in total, the kept first row
	/// included. With a first row and 3 data rows, 16 blank rows are added.
	/// </summary>
	private void CompleteWithRows(Table table) {
		while (table.Rows.Count < 20) {
			AddRow("", "", "", "", "", "", table, null);
		}
	}

	/// <summary>
	/// Keeps only row 0 and drops every row after it.
	/// </summary>
	private void ClearRows(Table table) {
		while (table.Rows.Count > 1) {
			table.Rows.RemoveAt(table.Rows.Count - 1);
		}
	}

	/// <summary>
	/// A linked task with successors or predecessors gets a heading row with its ID and name in
	/// that table. Each link then adds one row per difference: the first row carries the task,
	/// type, date and completion, and later rows carry only the difference text. A link with 3
	/// differences gives 3 rows, all mapped to the same link. A link without visible differences
	/// gets one row reading "None".
	/// </summary>
	private void ProcessDifferences(MPPFile mppFile) {
		SortedList externalLinkedTasks = mppFile.ExternalLinkedTasks;
		ClearRows(this.tabPredecessorsView);
		ClearRows(this.tabSuccessorsView);

		// With no linked tasks, both tables keep only their first row and get no padding.
		if (externalLinkedTasks == null) {
			return;
		}

		foreach (Object obj in externalLinkedTasks.GetValueList()) {
			ExternalLinkedTask linkedTask = (ExternalLinkedTask)obj;
			if (linkedTask != null) {

				if (linkedTask.HasSuccessors()) {
					hasSuccesorDifferences = true;
					this.AddRow(linkedTask.LinkedTask.ID.ToString(), linkedTask.LinkedTask.Name, "", "", "", "", this.tabSuccessorsView, null);
				}

				if (linkedTask.HasPredecessors()) {
					hasPredecessorDifferences = true;
					this.AddRow(linkedTask.LinkedTask.ID.ToString(), linkedTask.LinkedTask.Name, "", "", "", "", this.tabPredecessorsView, null);
				}

				foreach (ExternalLink externalLink in linkedTask.ExternalLinks) {
					bool isFirstDifference = true;
					if (externalLink.HasVisibleDifferences) {
						foreach (Difference difference in externalLink.Differences) {
							if (isFirstDifference) {
								this.AddRow("", externalLink.LocalTask.Name, externalLink.LinkingType, externalLink.Date.ToString(), externalLink.Completed.ToString(), difference.TextToDisplay, externalLink.Type == LinkType.Predecessor ? this.tabPredecessorsView : this.tabSuccessorsView, externalLink);
								isFirstDifference = false;
							} else {
								this.AddRow("", "", "", "", "", difference.TextToDisplay, externalLink.Type == LinkType.Predecessor ? this.tabPredecessorsView : this.tabSuccessorsView, externalLink);
							}
						}
					} else {
						this.AddRow("", externalLink.LocalTask.Name, externalLink.LinkingType, externalLink.Date.ToString(), externalLink.Completed.ToString(), "None", externalLink.Type == LinkType.Predecessor ? this.tabPredecessorsView : this.tabSuccessorsView, externalLink);
					}
				}
			}
		}

		this.CompleteWithRows(this.tabPredecessorsView);
		this.CompleteWithRows(this.tabSuccessorsView);
	}

	/// <summary>
	/// Row IDs are the table ID plus the row count before adding. With two rows already in
	/// tabPredecessorsView, the new row is "tabPredecessorsView2" and its cells are
	/// "tabPredecessorsView2c1" to "tabPredecessorsView2c6". Rebuilding in the same order gives the
	/// same IDs on the next request.
	/// </summary>
	private void AddRow(string mIDValue, string mTaskValue, string mTypeValue, string mDateValue, string mCompletedValue, string mDifferencesValue, Table listView, ExternalLink sourceLink) {
		#region Rows
		TableRow tableRow;
		TableCell tableCell;

		tableRow = new TableRow();
		tableRow.BackColor = Color.White;
		tableRow.BorderWidth = 0;
		tableRow.Height = Unit.Pixel(16);
		tableRow.ID = listView.ID + listView.Rows.Count;

		StringBuilder sb = new StringBuilder();
		sb.Append("this,");
		// Backslashes are doubled before quotes are escaped, so the backslash added for a quote is
		// not doubled again. For example, O'Brien becomes 'O\'Brien'.
		sb.Append("'" + (mTaskValue ?? "").Replace("\\", @"\\").Replace("\'", @"\'") + "',");

		// The text box passed to the client handler is chosen by comparing the table's ID string.
		if (listView.ID == "tabPredecessorsView") {
			sb.Append("'tbPredecessorsContent',");
		} else {
			sb.Append("'tbSuccessorsContent',");
		}

		if (sourceLink != null) {
			// Replace EscapeSequence
			sb.Append("'" + sourceLink.LocalTask.ExternalProjectPath.Replace("\\", @"\\").Replace("\'", @"\'") + "'");
			this.dictTableRowToExternalLink.Add(tableRow, sourceLink);
		} else {
			sb.Append("''");
		}

		tableRow.Attributes.Add("onclick", "OnRowClick(" + sb.ToString() + ");");

		tableCell = new TableCell();
		tableCell.Width = Unit.Percentage(5);
		tableCell.Text = mIDValue;
		tableCell.ID = listView.ID + listView.Rows.Count + "c1";
		tableRow.Cells.Add(tableCell);

		tableCell = new TableCell();
		tableCell.Width = Unit.Percentage(25);
		// Of the six cells, only the task name cell is HTML-encoded here.
		tableCell.Text = HttpUtility.HtmlEncode(mTaskValue);
		tableCell.ID = listView.ID + listView.Rows.Count + "c2";
		tableRow.Cells.Add(tableCell);

		tableCell = new TableCell();
		tableCell.Width = Unit.Percentage(20);
		tableCell.Text = mTypeValue;
		tableCell.ID = listView.ID + listView.Rows.Count + "c3";
		tableRow.Cells.Add(tableCell);

		tableCell = new TableCell();
		tableCell.Width = Unit.Percentage(15);
		tableCell.Text = mDateValue;
		tableCell.ID = listView.ID + listView.Rows.Count + "c4";
		tableRow.Cells.Add(tableCell);

		tableCell = new TableCell();
		tableCell.Width = Unit.Percentage(15);
		tableCell.Text = mCompletedValue;
		tableCell.ID = listView.ID + listView.Rows.Count + "c5";
		tableRow.Cells.Add(tableCell);

		tableCell = new TableCell();
		tableCell.Width = Unit.Percentage(15);
		tableCell.Text = mDifferencesValue;
		tableCell.ID = listView.ID + listView.Rows.Count + "c6";
		tableRow.Cells.Add(tableCell);

		listView.Rows.Add(tableRow);
		#endregion
	}

	/// <summary>
	/// Accepts every difference in the project, then rebuilds both tables so the accepted ones are
	/// shown again.
	/// </summary>
	protected void btnAcceptAll_Click(object sender, EventArgs e) {
		if (mpp != null) {
			mpp.AcceptAllDifferences();
			this.ProcessDifferences(mpp);
		}
	}

	/// <summary>
	/// Without a session path, the upload is saved under Files\Mpp with a cleaned name. For
	/// example, "My Plan#1.MPP" becomes "my_plan_1.mpp" and is then passed through
	/// GetNextAvailableFilename. A file that is not .mpp or .mpt returns before anything is saved.
	/// With a session path, the name is resolved against that path's directory instead, with no
	/// save. Differences are recomputed only if both a file name and a selected link exist.
	/// </summary>
	protected void btnBrowse_Click(object sender, EventArgs e) {
		// Lowercasing the name makes the extension check below case-insensitive.
		string fileName = this.btnFileUpload.PostedFile.FileName.ToLower();
		string filePath;
		if (this.Session["AbsolutePath"] == null) {
			filePath = Server.MapPath(".") + "\\Files\\Mpp\\";
			fileName = new FileInfo(fileName).Name;
			fileName = fileName.Replace(" ", "_");
			fileName = fileName.Replace("&", "_");
			fileName = fileName.Replace("#", "_");
			fileName = fileName.Replace("\'", "_");
			fileName = fileName.Replace("\"", "_");

			if (Path.GetExtension(fileName) != ".mpp" && Path.GetExtension(fileName) != ".mpt") {
				return;
			}

			fileName = Utils.GetNextAvailableFilename(fileName, filePath);
			fileName = filePath + fileName;
			this.btnFileUpload.PostedFile.SaveAs(fileName);
		} else {
			fileName = Utils.ProcessFileName(fileName, Path.GetDirectoryName(((string)this.Session["AbsolutePath"]).Replace('\\', '/')));
		}

		// FindControl returns null when no control matches the hidden ID. A match that is not a
		// TableRow makes this cast throw.
		TableRow selectedRow = (TableRow)this.FindControl(hidden_selectedRow.Value);
		ExternalLink externalLink = null;
		if (selectedRow != null)
			dictTableRowToExternalLink.TryGetValue(selectedRow, out externalLink);
		if (fileName != null && fileName != "" && externalLink != null) {
			mpp.ReComputeExternalDifferences(externalLink.LocalTask.ExternalProjectPath, fileName);
			this.ProcessDifferences(mpp);
		}
	}

	protected void btnAccept_Click(object sender, EventArgs e) {
		// The row is resolved the same way as in btnBrowse_Click.
		TableRow selectedRow = (TableRow)this.FindControl(hidden_selectedRow.Value);
		ExternalLink externalLink = null;
		if (selectedRow != null)
			dictTableRowToExternalLink.TryGetValue(selectedRow, out externalLink);

		if (externalLink != null) {
			// Accepts only the selected link's differences, then rebuilds the tables.
			externalLink.AcceptDifferences();
			this.ProcessDifferences(mpp);
		}
	}

	/// <summary>
	/// Must run after lang is loaded; the title gets the project path only when the file opened.
	/// </summary>
	private void SetLanguage() {
		this.Title = Utils.LangValueAp(this.lang, "kFRMExternalLinks");
		if (mpp != null) {
			Title += " " + mpp.ProjectPath;
		}
		// Each column header text starts with a space.
		this.mID = " " + Utils.LangValueAp(this.lang, "TASK_ID");
		this.mTask = " " + Utils.LangValueAp(this.lang, "kFRMTableMore_Task");
		this.mType = " " + Utils.LangValueAp(this.lang, "TASK_TYPE");
		this.mDate = " " + Utils.LangValueAp(this.lang, "kFRMODBC_DSA_Drivers_Date");
		this.mCompleted = " " + Utils.LangValueAp(this.lang, "kFRMExternalLinks_Completed");
		this.mDifferences = " " + Utils.LangValueAp(this.lang, "kFRMExternalLinks_Differences");

		this.btnAccept.Text = Utils.LangValueAp(this.lang, "kFRMExternalLinks_Accept");
		this.btnAcceptAll.Text = Utils.LangValueAp(this.lang, "kFRMExternalLinks_All");
		this.btnClose.Text = Utils.LangValueAp(this.lang, "kFile_Close");
	}

	/// <summary>
	/// Typed accessor for the request's profile object.
	/// </summary>
	protected global::System.Web.Profile.DefaultProfile Profile {
		get {
			return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
		}
	}

	/// <summary>
	/// Typed accessor for the application instance, cast to the global_asax class.
	/// </summary>
	protected global::ASP.global_asax ApplicationInstance {
		get {
			return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
		}
	}
}
