/*
 * Fills a resource information page from the DataManager kept in the session. Page_Load reads a
 * comma-separated ResourceUniqueId list and runs a query chosen by language and menu state,
 * passing user, workspace and UTC offset parameters. It runs the query again when custom fields
 * are switched on, then copies the ten APP_SHOW flags into a RESOURCE table of a local DataSet.
 * When exactly one id was passed, the General, Cost and Notes controls are filled from the current
 * query row. The custom tab is then either built in code by loadAllCustomFields, which stacks rows
 * through the LabelTableCell and TextboxTableCell helpers, or hidden by client script.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Velvario.Web
{
	public partial class ResourceInformation : System.Web.UI.Page
	{
        /// <summary>
        /// Set to the PageTitle parameter once the query has run; stays empty when the last id is 0
        /// or the load fails before that point.
        /// </summary>
        public string Title = "";
        /// <summary>
        /// Replaced by the tabindex request value when one is present; otherwise the page opens on
        /// tab "1".
        /// </summary>
        public string TabIndex = "1";
        /// <summary>
        /// Ends up holding the last id in the ResourceUniqueId list, and "0" there skips the query
        /// entirely.
        /// </summary>
        public string ResUniqueId = "0";

		protected void Page_Load(object sender, System.EventArgs e)
		{
            if (Request.Params.Get("tabindex") != null) {TabIndex = Request.Params.Get("tabindex");}

            // Rebuilt list passed as @ResourceUniqueId; commas are inserted only between ids, so
            // "12,15" comes out as "12,15".
            string sResUniqueIds = "";
            // Counts ids plus one: after the loop, "12" leaves it at 2 and "12,15" at 3, which is
            // why the dialog fields are filled only when it equals 2.
            int iCount = 1;
            // Splits on the comma character; a value without commas yields a single element.
            foreach (string sId in Request.Params.Get("ResourceUniqueId").Split(Convert.ToChar(",")))
            {
                ResUniqueId = sId;
                if (iCount > 1) { sResUniqueIds += ",";}
                sResUniqueIds += ResUniqueId;
                iCount ++;
            }

            // Only the last id is compared, so "12,0" also takes the else branch.
            if (ResUniqueId != "0")
            {

                DataManager dm;

                try
                {
                    // The DataManager is taken from the session under "DM" rather than created
                    // here, so it carries whatever state the session gave it.
                    dm = (DataManager)HttpContext.Current.Session["DM"];
                    // The menu state in the session selects between two localized query texts,
                    // both looked up with the AppLanguage number.
                    if (Convert.ToBoolean(HttpContext.Current.Session["isMenuOpen"]))
                    {
                        dm.Open(dm.GetString("RI_OPEN", Convert.ToInt32(HttpContext.Current.Session["AppLanguage"]), ""));
                    }
                    else
                    {
                        dm.Open(dm.GetString("RI_OPENNMENU", Convert.ToInt32(HttpContext.Current.Session["AppLanguage"]), ""));
                    }
                    dm.Query.AddParameter("@ResourceUniqueId", sResUniqueIds, SqlDbType.NVarChar);
                    dm.Query.AddParameter("@UserID", HttpContext.Current.Session["UserID"].ToString(), SqlDbType.NVarChar);
                    dm.Query.AddParameter("@WorkspaceID", HttpContext.Current.Session["PathWs"].ToString(), SqlDbType.NVarChar);
                    dm.Query.AddParameter("@ItemName", dm.GetString("RI_ITEMNAME", Convert.ToInt32(HttpContext.Current.Session["AppLanguage"]), ""), SqlDbType.NVarChar);
                    // The offset is the local zone's UTC offset at the current time, sent as
                    // TimeSpan text such as "-05:00:00"; Now is round-tripped through a string
                    // before the lookup.
                    dm.Query.AddParameter("@Offset", System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Parse(System.DateTime.Now.ToString())).ToString(), SqlDbType.NVarChar);
                    // @Step is sent empty on this run.
                    dm.Query.AddParameter("@Step", "", SqlDbType.NVarChar);
                    dm.Query.Execute();

                    # region Open Read-Only Tables
                    //Include settings
                    dm.Get("IncludeResourceCustomField");

                    //Culture
                    dm.SetRelation("RESOURCE.CULTURE_ID = CULTURE.CULTURE_ID");

                    #endregion

                    // DBNull is excluded first; only the value "1" triggers the second execution
                    // with the custom field label and the resource item name.
                    if (dm.Parameters["IncludeResourceCustomField"].Value.GetType().ToString() != "System.DBNull" && Convert.ToString(dm.Parameters["IncludeResourceCustomField"].Value) == "1")
                    {
                        dm.Query.AddParameter("@ModelLabel", dm.GetString("RI_CUSTOMFIELD", Convert.ToInt32(HttpContext.Current.Session["AppLanguage"]), ""), SqlDbType.NVarChar);
                        dm.Query.AddParameter("@ItemName", dm.GetString("RI_RESOURCE", Convert.ToInt32(HttpContext.Current.Session["AppLanguage"]), ""), SqlDbType.NVarChar);
                        dm.Query.Execute();
                    }

                    dm.Fill();

                    // Local DataSet handed to Q2P and later to loadAllCustomFields, which reads
                    // its loop counts from Rows[0] of the RESOURCE table.
                    DataSet dsCustom = new DataSet("RESINFO");
                    // The RESOURCE table is created by this first call and reused by the nine
                    // pairs that follow, each writing one APP_SHOW parameter into it and then
                    // running Q2P for that flag.
                    dm.Parameters["APP_SHOW_C1"].GetValue(dsCustom.Tables.Add("RESOURCE"));
                    dm.Q2P("RESOURCE", "APP_SHOW_C1", dsCustom, new string[] { "APP_SHOW_C1" });
                    dm.Parameters["APP_SHOW_C2"].GetValue(dsCustom.Tables["RESOURCE"]);
                    dm.Q2P("RESOURCE", "APP_SHOW_C2", dsCustom, new string[] { "APP_SHOW_C2" });
                    dm.Parameters["APP_SHOW_C3"].GetValue(dsCustom.Tables["RESOURCE"]);
                    dm.Q2P("RESOURCE", "APP_SHOW_C3", dsCustom, new string[] { "APP_SHOW_C3" });
                    dm.Parameters["APP_SHOW_C4"].GetValue(dsCustom.Tables["RESOURCE"]);
                    dm.Q2P("RESOURCE", "APP_SHOW_C4", dsCustom, new string[] { "APP_SHOW_C4" });
                    dm.Parameters["APP_SHOW_C5"].GetValue(dsCustom.Tables["RESOURCE"]);
                    dm.Q2P("RESOURCE", "APP_SHOW_C5", dsCustom, new string[] { "APP_SHOW_C5" });
                    dm.Parameters["APP_SHOW_N1"].GetValue(dsCustom.Tables["RESOURCE"]);
                    dm.Q2P("RESOURCE", "APP_SHOW_N1", dsCustom, new string[] { "APP_SHOW_N1" });
                    dm.Parameters["APP_SHOW_N2"].GetValue(dsCustom.Tables["RESOURCE"]);
                    dm.Q2P("RESOURCE", "APP_SHOW_N2", dsCustom, new string[] { "APP_SHOW_N2" });
                    dm.Parameters["APP_SHOW_N3"].GetValue(dsCustom.Tables["RESOURCE"]);
                    dm.Q2P("RESOURCE", "APP_SHOW_N3", dsCustom, new string[] { "APP_SHOW_N3" });
                    dm.Parameters["APP_SHOW_N4"].GetValue(dsCustom.Tables["RESOURCE"]);
                    dm.Q2P("RESOURCE", "APP_SHOW_N4", dsCustom, new string[] { "APP_SHOW_N4" });
                    dm.Parameters["APP_SHOW_N5"].GetValue(dsCustom.Tables["RESOURCE"]);
                    dm.Q2P("RESOURCE", "APP_SHOW_N5", dsCustom, new string[] { "APP_SHOW_N5" });

                    // The same value goes to the page title and the public Title field.
                    Page.Title = Title = dm.Parameters["PageTitle"].Value.ToString();

                    //Populate the Modal dialog
                    if (iCount == 2)
                    {       
                        // Each control reads from the current query row; when BOF is set, text
                        // boxes get null and check boxes false instead.
                        txtName.Text      = (dm.Query.BOF) ? null : Convert.ToString(dm.Query.Fields["RESOURCE_MODLAB"].Value);
                        txtInitials.Text  = (dm.Query.BOF) ? null : Convert.ToString(dm.Query.Fields["RESOURCE_INIT"].Value);
                        txtEmail.Text     = (dm.Query.BOF) ? null : Convert.ToString(dm.Query.Fields["RESOURCE_EMAIL"].Value);			
                        txtGroup.Text     = (dm.Query.BOF) ? null : Convert.ToString(dm.Query.Fields["RESOURCE_GROUP"].Value);		
                        txtAccount.Text   = (dm.Query.BOF) ? null : Convert.ToString(dm.Query.Fields["RESOURCE_GROUP_CD"].Value);	
                        txtCode.Text      = (dm.Query.BOF) ? null : Convert.ToString(dm.Query.Fields["RESOURCE_CODE"].Value);
                        txtBooking.Text   = (dm.Query.BOF) ? null : Convert.ToString(dm.Query.Fields["BT_MODLAB"].Value);
                        txtType.Text      = (dm.Query.BOF) ? null : Convert.ToString(dm.Query.Fields["RT_MODLAB"].Value);
                        txtMaterial.Text  = (dm.Query.BOF) ? null : Convert.ToString(dm.Query.Fields["RESOURCE_MATERIAL_LABEL"].Value);
                        txtOwner.Text     = (dm.Query.BOF) ? null : Convert.ToString(dm.Query.Fields["OWNER"].Value);
                        chkGeneric.Checked= (dm.Query.BOF) ? false : Convert.ToBoolean(dm.Query.Fields["RESOURCE_GENERIC"].Value);
                        chkInactive.Checked=(dm.Query.BOF) ? false : Convert.ToBoolean(dm.Query.Fields["RESOURCE_INACTIVE"].Value);
                        chkBudget.Checked = (dm.Query.BOF) ? false : Convert.ToBoolean(dm.Query.Fields["RESOURCE_BUDGET"].Value);

                        txtNameT.Text      = (dm.Query.BOF) ? null : Convert.ToString(dm.Query.Fields["RESOURCE_OPTIMAL_SCHEDULE_DISPLAY_FIELD"].Value);                    
                        txtAccrual.Text    = (dm.Query.BOF) ? null : Convert.ToString(dm.Query.Fields["RESOURCE_COST_ACCRUAL"].Value);

                        txtNameN.Text      = (dm.Query.BOF) ? null : Convert.ToString(dm.Query.Fields["RESOURCE_NOTES_DISPLAY_FIELD"].Value);
                        txtNameC.Text      = (dm.Query.BOF) ? null : Convert.ToString(dm.Query.Fields["RESOURCE_CUSTOM_DISPLAY_FIELD"].Value);

                        txtNotes.Text      = (dm.Query.BOF) ? null : Convert.ToString(dm.Query.Fields["RESOURCE_COMMENT"].Value);
                        // The name box is coloured by resource type through GetForeignColor,
                        // falling back to white on BOF.
                        txtName.BackColor= (dm.Query.BOF) ? System.Drawing.Color.White : dm.GetForeignColor("res", "resourceType", Convert.ToInt32(dm.Query.Fields["RESOURCE_TYPE_ID"].Value));
                    }

                    // Operator precedence groups this as ten "setting is 1 AND flag" pairs joined
                    // by OR, so the custom tab is built when the setting is "1" and any one of the
                    // ten APP_SHOW flags in the current row is true.
                    if (Convert.ToString(dm.Parameters["IncludeResourceCustomField"].Value) == "1" && Convert.ToBoolean(dm.Query.Fields["APP_SHOW_C1"].Value)
                        == true || Convert.ToString(dm.Parameters["IncludeResourceCustomField"].Value) == "1" && Convert.ToBoolean(dm.Query.Fields["APP_SHOW_C2"].Value)
                        == true || Convert.ToString(dm.Parameters["IncludeResourceCustomField"].Value) == "1" && Convert.ToBoolean(dm.Query.Fields["APP_SHOW_C3"].Value)
                        == true || Convert.ToString(dm.Parameters["IncludeResourceCustomField"].Value) == "1" && Convert.ToBoolean(dm.Query.Fields["APP_SHOW_C4"].Value)
                        == true || Convert.ToString(dm.Parameters["IncludeResourceCustomField"].Value) == "1" && Convert.ToBoolean(dm.Query.Fields["APP_SHOW_C5"].Value)
                        == true || Convert.ToString(dm.Parameters["IncludeResourceCustomField"].Value) == "1" && Convert.ToBoolean(dm.Query.Fields["APP_SHOW_N1"].Value)
                        == true || Convert.ToString(dm.Parameters["IncludeResourceCustomField"].Value) == "1" && Convert.ToBoolean(dm.Query.Fields["APP_SHOW_N2"].Value)
                        == true || Convert.ToString(dm.Parameters["IncludeResourceCustomField"].Value) == "1" && Convert.ToBoolean(dm.Query.Fields["APP_SHOW_N3"].Value)
                        == true || Convert.ToString(dm.Parameters["IncludeResourceCustomField"].Value) == "1" && Convert.ToBoolean(dm.Query.Fields["APP_SHOW_N4"].Value)
                        == true || Convert.ToString(dm.Parameters["IncludeResourceCustomField"].Value) == "1" && Convert.ToBoolean(dm.Query.Fields["APP_SHOW_N5"].Value)
                        == true)
                    {
                        loadAllCustomFields(dsCustom);
                    }
                    else
                    {
                        // Otherwise the custom tab label is hidden on the client.
                        DisableCustomTab();
                    }

                    // Close is reached only on the success path; the catch block returns without
                    // calling it.
                    dm.Close();

                }
                catch (Exception except)
                {
                    ((ClientScriptManager)this.ClientScript).RegisterStartupScript(typeof(Page), "getValue", "<script language='javascript'>errorMessage('" + HttpUtility.JavaScriptStringEncode(except.ToString()) + "'); changeResource(); </script>");
                    // Control leaves after queuing the JavaScript-encoded exception text for
                    // errorMessage followed by changeResource, so no further page setup runs.
                    return;

                }
            }
            else 
            {
                ((ClientScriptManager)this.ClientScript).RegisterStartupScript(typeof(Page), "getValue", "<script language='javascript'>changeResource();</script>");
                // With a last id of 0 the page only queues changeResource and makes no query.
                return;
            }

		}

        /// <summary>
        /// Hides the lblTabCustom element and decrements the client tabindex variable. Every script
        /// on this page is registered with type Page and key getValue, and ClientScriptManager
        /// emits only the first one registered under a given type and key in a request.
        /// </summary>
        private void DisableCustomTab()
        {
            ((ClientScriptManager)this.ClientScript).RegisterStartupScript(typeof(Page), "getValue", "<script language='javascript'>g('lblTabCustom').style.display='none'; tabindex--;</SCRIPT>");
        }

        #region Populate the Custom Tab

        /// <summary>
        /// Builds an HtmlTable in which each helper call adds one row: a header pair, then a label
        /// row and a value row per slot. The C loop runs APP_SHOW_C1 times and the N loop
        /// APP_SHOW_N1 times, so with 2 and 1 the table ends with 2 + 3*2 = 8 rows.
        /// </summary>
        private void loadAllCustomFields(DataSet dsCustom)
        {
            //Create the table to contain the custom fields
            HtmlTable tblCustomTab = new HtmlTable();
            tblCustomTab.ID = "tblCustomTab";
            // The header label gets ID lblCustomField with style HeaderCell, and the header text
            // box gets ID txtValue and is read-only.
            LabelTableCell("Custom Field", tblCustomTab, "125px", true);
            TextboxTableCell("Value", tblCustomTab, "100%", true);

            // Starts at 1 and keeps counting across both loops, giving each value row a running
            // number.
            int rowCounter = 1;

            //Custom
            for (int i = 1; i <= Convert.ToInt32(dsCustom.Tables["RESOURCE"].Rows[0]["APP_SHOW_C1"]); i++)
            {
                // Labels come from the first LABELS row when there is one, with CR LF turned into
                // a literal backslash-n; an empty LABELS table gives blank labels. For i = 2 the
                // column read is RESOURCE_TEXT_2.
                string topLblText = (dsCustom.Tables["LABELS"].Rows.Count > 0) ? dsCustom.Tables["LABELS"].Rows[0]["RESOURCE_TEXT_" + i].ToString().Replace("\r\n", "\\n") : "";
                LabelTableCell(topLblText, tblCustomTab);
                // Values are read from Rows[0] of CUSTOM, columns RESOURCE_C1, RESOURCE_C2 and so
                // on.
                string textboxText = Convert.ToString(dsCustom.Tables["CUSTOM"].Rows[0]["RESOURCE_C" + i]);
                TextboxTableCell(textboxText, tblCustomTab, rowCounter.ToString());
                rowCounter++;
            }

            //NAMED
            for (int i = 1; i <= Convert.ToInt32(dsCustom.Tables["RESOURCE"].Rows[0]["APP_SHOW_N1"]); i++)
            {
                // Named slots take labels from columns such as RESOURCE_N1_TEXT and values from
                // NAMED column RESOURCE_N1, RESOURCE_N2 and so on.
                string topLblText = (dsCustom.Tables["LABELS"].Rows.Count > 0) ? dsCustom.Tables["LABELS"].Rows[0]["RESOURCE_N" + i + "_TEXT"].ToString().Replace("\r\n", "\\n") : "";
                LabelTableCell(topLblText, tblCustomTab);
                string textboxText = Convert.ToString(dsCustom.Tables["NAMED"].Rows[0]["RESOURCE_N" + i]);
                TextboxTableCell(textboxText, tblCustomTab, rowCounter.ToString());
                rowCounter++;
            }

            //Place the Table in the outer table cell.
            TableRow customRow = new TableRow();
            // The built table is wrapped in one cell spanning two columns and appended as a new
            // row of the tblCustom server table.
            TableCell customCell = new TableCell();
            customCell.ColumnSpan = 2;
            customCell.Controls.Add(tblCustomTab);
            customRow.Cells.Add(customCell);
            tblCustom.Rows.Add(customRow);
        }

        /// <summary>
        /// Appends one row holding a single label cell. The first flag chooses the HeaderCell style
        /// over RowCell, so a label "Cost Center" added to a table that already has 3 rows gets the
        /// ID lblCostCenter3.
        /// </summary>
        private void LabelTableCell(string name, HtmlTable tab, string colWidth, bool first)
        {
            //Create new table row
            HtmlTableRow newRow = new HtmlTableRow();

            //Create a cell to hold the text. 
            HtmlTableCell labelCell = new HtmlTableCell();

            //Add the text, a display type and placement to the cell.
            Label fieldLbl = new Label();
            fieldLbl.CssClass = (first) ? "HeaderCell" : "RowCell";
            fieldLbl.Font.Name = "Microsoft Sans Serif";
            fieldLbl.Font.Size = new FontUnit(9);
            // The control ID is the label text with spaces removed, followed by the row position
            // for non-header cells.
            fieldLbl.ID = "lbl" + name.Replace(" ", "") + ((first) ? "" : tab.Rows.Count.ToString());
            fieldLbl.Text = name;

            labelCell.Controls.Add(fieldLbl);
            labelCell.Width = colWidth;
            newRow.Cells.Add(labelCell);

            //Add the new row to the table.
            tab.Rows.Add(newRow);
        }

        /// <summary>
        /// Non-header shortcut with the fixed 125px width.
        /// </summary>
        private void LabelTableCell(string name, HtmlTable tab)
        {
            LabelTableCell(name, tab, "125px", false);
        }

        /// <summary>
        /// Appends one row with a single text box. The header form is read-only; other boxes stay
        /// editable with the TextBox style. The text is both the ID stem and the shown value, and
        /// spaces are removed only in the ID, so a value row added after a label row at count 3
        /// gets suffix 4.
        /// </summary>
        private void TextboxTableCell(string name, HtmlTable tab, string colWidth, bool first)
        {
            //Create new table row
            HtmlTableRow newRow = new HtmlTableRow();

            //Create a cell to hold the text. 
            HtmlTableCell textboxCell = new HtmlTableCell();

            //Add the text, a display type and placement to the cell.
            TextBox textbox = new TextBox();
            textbox.CssClass = (first) ? "HeaderCell" : "TextBox";
            textbox.ReadOnly = (first) ? true : false;

            textbox.Font.Name = "Microsoft Sans Serif";
            textbox.Font.Size = new FontUnit(9);
            // As with labels, the ID comes from the text, followed by the row position for
            // non-header cells.
            textbox.ID = "txt" + name.Replace(" ", "") + ((first) ? "" : tab.Rows.Count.ToString());
            textbox.Text = name;

            textboxCell.Controls.Add(textbox);
            textboxCell.Width = colWidth;
            newRow.Cells.Add(textboxCell);

            //Add the new row to the table.
            tab.Rows.Add(newRow);
        }

        /// <summary>
        /// Variant that uses the RowCell style, an ID without a row suffix, and a MaxLength parsed
        /// from field with Convert.ToInt32, which throws on text that is not a whole number.
        /// </summary>
        private void TextboxTableCell(string name, HtmlTable tab, string field, string colWidth)
        {
            //Create new table row
            HtmlTableRow newRow = new HtmlTableRow();

            //Create a cell to hold the text. 
            HtmlTableCell textboxCell = new HtmlTableCell();

            //Add the text, a display type and placement to the cell.
            TextBox textbox = new TextBox();
            textbox.CssClass = "RowCell";
            textbox.Font.Name = "Microsoft Sans Serif";
            textbox.Font.Size = new FontUnit(9);
            textbox.ID = "txt" + name.Replace(" ", "");
            textbox.MaxLength = Convert.ToInt32(field);
            textbox.Text = name;

            textboxCell.Controls.Add(textbox);
            textboxCell.Width = colWidth;
            newRow.Cells.Add(textboxCell);

            //Add the new row to the table.
            tab.Rows.Add(newRow);
        }

        /// <summary>
        /// Non-header form; its third argument is used as the cell width.
        /// </summary>
        private void TextboxTableCell(string name, HtmlTable tab, string colWidth)
        {
            TextboxTableCell(name, tab, colWidth, false);
        }
        #endregion
	}
}
