/*
 * Shows a dialog that lists projects read over ODBC, lets the user re-sort them by clicking a
 * column header, and exposes the chosen project's ID through ProjectID. The constructor stores the
 * connection and login settings, sets the default sort and fills the list at once.
 * FillListOfProjects either reads every row of MSP_PROJECTS or first looks up the user's resource
 * row and then lists only the projects that resource may view. The sort column and direction are
 * shared by the query builder, the header labels and the column-click handler, which changes them
 * and refills. When the database refuses to sort by a column, the list falls back to sorting by
 * the ID column.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Odbc;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Forms
{
    public class ODBCChooseProject : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays -1 until a row is selected, so the caller can tell that nothing was picked even
        /// when Open was pressed.
        /// </summary>
        public int ProjectID = -1;
        #region Privates

        public enum AuthTypeEnum
        {
            NTAuth = 0,
            PJServer = 1
        }

        public enum OpenProjectTypeEnum
        {
            ODBCProject = 0,
            MSPCProject = 1
        }

        public enum OrderByOrderEnum
        {
            ASC = 0,
            DESC = 1
        }

        /// <summary>
        /// The direction's enum name is put straight into the SQL, so its members must stay named
        /// ASC and DESC.
        /// </summary>
        private OrderByOrderEnum OrderByOrder = OrderByOrderEnum.DESC;
        /// <summary>
        /// Holds a database column name taken from a column header's Tag; SetLanguage compares it
        /// with the Tags to decide which header shows the sort arrow.
        /// </summary>
        private string OrderByColumnName = "";

        private string ConnectionString;
        private OpenProjectTypeEnum ProjectType;
        private string Username;
        private string Password;
        private AuthTypeEnum AuthType;

        private System.Windows.Forms.ColumnHeader chProjectName;
        private System.Windows.Forms.ColumnHeader chManager;
        private System.Windows.Forms.ColumnHeader chLastUpdate;
        private System.Windows.Forms.ListView lstProjects;
        private System.Windows.Forms.Button cmdOpen;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.ColumnHeader chID;
        #endregion
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The database is queried from inside the constructor, so construction waits until the
        /// list is filled or an error message has been dismissed.
        /// </summary>
        public ODBCChooseProject(string _ConnectionString, OpenProjectTypeEnum _ProjectType, string _Username, string _Password, AuthTypeEnum _AuthType)
        {
            InitializeComponent();

            // save params
            ConnectionString = _ConnectionString;
            ProjectType = _ProjectType;
            Username = _Username;
            Password = _Password;
            AuthType = _AuthType;

            // By default the most recently saved projects come first.
            OrderByColumnName = "PROJ_LAST_SAVED";
            OrderByOrder = OrderByOrderEnum.DESC;

            FillListOfProjects();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstProjects = new System.Windows.Forms.ListView();
            this.chID = new System.Windows.Forms.ColumnHeader();
            this.chProjectName = new System.Windows.Forms.ColumnHeader();
            this.chManager = new System.Windows.Forms.ColumnHeader();
            this.chLastUpdate = new System.Windows.Forms.ColumnHeader();
            this.cmdOpen = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstProjects
            // 
            this.lstProjects.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
            this.lstProjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstProjects.CausesValidation = false;
            this.lstProjects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                           this.chID,
                                                                                           this.chProjectName,
                                                                                           this.chManager,
                                                                                           this.chLastUpdate});
            this.lstProjects.FullRowSelect = true;
            this.lstProjects.GridLines = true;
            this.lstProjects.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
                                                                                        new System.Windows.Forms.ListViewItem(new string[] {"1",
                                                                                                                                               "qq",
                                                                                                                                               "ww",
                                                                                                                                               "ee"}, -1)});
            this.lstProjects.Location = new System.Drawing.Point(8, 8);
            this.lstProjects.MultiSelect = false;
            this.lstProjects.Name = "lstProjects";
            this.lstProjects.Size = new System.Drawing.Size(588, 357);
            this.lstProjects.TabIndex = 0;
            this.lstProjects.UseCompatibleStateImageBehavior = false;
            this.lstProjects.View = System.Windows.Forms.View.Details;
            this.lstProjects.SelectedIndexChanged += new System.EventHandler(this.lstProjects_SelectedIndexChanged);
            this.lstProjects.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstProjects_ColumnClick);
            // 
            // chID
            // 
            this.chID.Text = "ID";
            this.chID.Width = 55;
            // 
            // chProjectName
            // 
            this.chProjectName.Text = "Project Name";
            this.chProjectName.Width = 229;
            // 
            // chManager
            // 
            this.chManager.Text = "Owner";
            this.chManager.Width = 153;
            // 
            // chLastUpdate
            // 
            this.chLastUpdate.Text = "Last Update";
            this.chLastUpdate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chLastUpdate.Width = 117;
            // 
            // cmdOpen
            // 
            this.cmdOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOpen.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOpen.Location = new System.Drawing.Point(508, 373);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(88, 23);
            this.cmdOpen.TabIndex = 1;
            this.cmdOpen.Text = "&Open";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(8, 373);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(88, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "&Cancel";
            // 
            // ODBCChooseProject
            // 
            this.AcceptButton = this.cmdOpen;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(604, 402);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOpen);
            this.Controls.Add(this.lstProjects);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(475, 205);
            this.Name = "ODBCChooseProject";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Open ODBC - Choose Project";
            this.ResumeLayout(false);
        }
        #endregion

        private void lstProjects_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lstProjects.SelectedItems.Count > 0)
            {
                // Sub-item 0 is the ID column, filled from PROJ_ID; clearing the selection keeps
                // the previous ID.
                ProjectID = Convert.ToInt32(lstProjects.SelectedItems[0].SubItems[0].Text);
            }
        }

        public void FillListOfProjects()
        {
            // Clearing first means a failed query leaves an empty list instead of stale rows.
            lstProjects.Items.Clear();

            // With the default state this gives " ORDER BY PROJ_LAST_SAVED DESC ".
            string _sqlOrderBy      = " ORDER BY " + OrderByColumnName + " " + OrderByOrder.ToString() + " ";

            OdbcConnection  myConn  = new OdbcConnection(ConnectionString);
            OdbcCommand     myCmd = null;
            OdbcDataReader  myReader = null;
            bool            ErrorWasOrderBy = false;
            try
            {
                myConn.Open();
                // Any project type other than ODBCProject takes the two-step path: find the user's
                // resource, then list the projects it may view.
                if (ProjectType == OpenProjectTypeEnum.ODBCProject)
                {
                    myCmd = new OdbcCommand("SELECT * FROM MSP_PROJECTS" + _sqlOrderBy, myConn);

                    myCmd.CommandType = System.Data.CommandType.Text;
                }
                else
                {
                    /* look up the resource id of the user */
                    if (AuthType == AuthTypeEnum.NTAuth)
                    {
                        // Under NT authentication the user name is matched against the NT account
                        // of resources flagged for NT logon.
                        myCmd = new OdbcCommand("SELECT WRES_ID, WRES_GUID, RES_NAME FROM MSP_WEB_RESOURCES" +
                                                " MWR WHERE WRES_USE_NT_LOGON = 1 AND WRES_NT_ACCOUNT = ?",
                                                myConn);
                        myCmd.CommandType = System.Data.CommandType.Text;
                    }
                    else
                    {
                        // Otherwise the user name is matched against the resource name of
                        // resources not flagged for NT logon.
                        myCmd = new OdbcCommand("SELECT WRES_ID, WRES_GUID, RES_NAME FROM MSP_WEB_RESOURCES" +
                                                " MWR WHERE WRES_USE_NT_LOGON = 0 AND RES_NAME = ?",
                                                myConn);
                        myCmd.CommandType = System.Data.CommandType.Text;
                    }
                    // ODBC binds parameters by position to the single ?; a null user name is sent
                    // as an empty string.
                    myCmd.Parameters.AddWithValue("@Username", Username ?? "");

                    myReader = myCmd.ExecuteReader();

                    int ResouceID = 0;
                    // Only the first matching resource row is used.
                    if (myReader.Read())
                    {
                        ResouceID = MPPCentral.GetInt32(myReader, "WRES_ID");
                    }
                    else
                    {
                        myReader.Close();
                        myCmd.Dispose();
                        myConn.Close();

                        // This is caught by the general catch below and shown as a message,
                        // leaving the list empty.
                        throw new Exception("User could not be found in the database!");
                    }
                    myReader.Close();

                    // The resource ID found above is placed into the view-permission function
                    // call, and only projects whose web project appears in that result are joined
                    // in.
                    string query    = "SELECT MP.PROJ_ID, MP.PROJ_NAME, MP.PROJ_PROP_AUTHOR, MP.PROJ_LAST_SAVED" +
                                        " FROM MSP_PROJECTS MP INNER JOIN MSP_WEB_PROJECTS MWP ON MP.PROJ_ID = MWP.PROJ_ID" +
                                        " WHERE MWP.WPROJ_ID IN (SELECT WPROJ_ID FROM MSP_WEB_FN_SEC_GetAllProjectsResCanViewByViewID(" + ResouceID.ToString() +
                                        ", 1013, 1, 3))";
                    // The same ORDER BY is appended here, so sorting works on both paths.
                    query           = query + _sqlOrderBy;

                    myCmd = new OdbcCommand(query, myConn);
                    myCmd.CommandType = System.Data.CommandType.StoredProcedure;
                }
            
                myReader = myCmd.ExecuteReader();

                // These Tags are the column names that the column-click handler passes to the
                // ORDER BY; they must match the field names read below.
                lstProjects.Columns[0].Tag = "PROJ_ID";
                lstProjects.Columns[1].Tag = "PROJ_NAME";
                lstProjects.Columns[2].Tag = "PROJ_PROP_AUTHOR";
                lstProjects.Columns[3].Tag = "PROJ_LAST_SAVED";

                while (myReader.Read())
                {
                    string[] myItems = new string[4];

                    myItems[0] = MPPODBC.GetText(myReader, "PROJ_ID");
                    myItems[1] = MPPODBC.GetText(myReader, "PROJ_NAME");
                    myItems[2] = MPPODBC.GetText(myReader, "PROJ_PROP_AUTHOR");
                    // "d" formats the date in the current culture's short date pattern, so times
                    // are dropped.
                    myItems[3] = (MPPODBC.GetDateTime(myReader, "PROJ_LAST_SAVED")).ToString("d");

                    lstProjects.Items.Add(new ListViewItem(myItems));
                }
            
            }
            catch (System.Data.Odbc.OdbcException ex)
            {
                // Only the first ODBC error's SQLState decides which message is shown.
                if (ex.Errors.Count > 0)
                {
                    switch (ex.Errors[0].SQLState)
                    {
                        case "28000": // 28000 is "cannot be opened. Login failed."
                            MessageBox.Show(ex.Message, "HPV Solo, 28000", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        case "42000":
                            // The exact driver message is compared to recognise a column that
                            // cannot be sorted; any other 42000 error just shows its text.
                            if (ex.Message == "ERROR [42000] [Microsoft][ODBC SQL Server Driver][SQL Server]The text, ntext, and image data types cannot be used in an ORDER BY clause.")
                            {
                                MessageBox.Show(Global.lang.ValueForKey("kError_CantSortByColumn"), "HPV Solo, 42000", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // Acted on after cleanup so that the retry runs on a closed
                                // connection.
                                ErrorWasOrderBy = true;
                            }
                            else
                            {
                                MessageBox.Show(ex.Message, "HPV Solo, 42000", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            break;

                        default:
                            MessageBox.Show("ODBCChooseProject: " + ex.Message, "HPV Solo," + ex.Errors[0].SQLState, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                    }
                }
                else
                {
                    MessageBox.Show("ODBCChooseProject(OdbcException): " + ex.Message, "HPV Solo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ODBCChooseProject(Exception): " + ex.Message, "HPV Solo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (myReader != null)
                {
                    myReader.Close();
                    myReader = null;
                }
                if (myCmd != null)
                {
                    myCmd.Dispose();
                    myCmd = null;
                }

                // The connection is closed and disposed only when it reached the Open state.
                if (myConn.State == System.Data.ConnectionState.Open)
                {
                    myConn.Close();
                    myConn.Dispose();
                    myConn = null;
                }
            }

            // Refreshes the header labels so the arrow follows the sort state used for this fill.
            SetLanguage(true);

            if (ErrorWasOrderBy)
            {
                // Column 0's Tag is PROJ_ID, which differs from the column that failed, so the
                // handler switches to ascending ID order and refills; for example, clicking a text
                // column that cannot be sorted ends with the list sorted by ID ascending.
                lstProjects_ColumnClick(lstProjects, new ColumnClickEventArgs(0));
            }
        }

        /// <summary>
        /// Set Language of Form;
        /// </summary>
        public void SetLanguage(bool ByPass)
        {
            // The condition reduces to ByPass or a language other than "En"; FillListOfProjects
            // always passes true.
            if (ByPass || (!ByPass && Global.Language != "En"))
            {
                this.Text           = Global.lang.HPVDictionary["kFRMODBC_CP"].ToString();

                string[] myHeaders  = new string[] { "kFRMODBC_CP_ID", "kFRMODBC_CP_ProjectName", "kFRMODBC_CP_Owner", "kFRMODBC_CP_LastUpdate" };
                // For example, ascending order gives three spaces then "/\", and descending gives
                // three spaces then "\/".
                string postText     = "   " + ((OrderByOrder == OrderByOrderEnum.ASC) ? "/\\" : "\\/");
                int i               = -1;

                foreach (ColumnHeader col in lstProjects.Columns)
                {
                    ++i;
                    // myHeaders is indexed in column order, so it needs exactly one key for each
                    // of the four columns.
                    string sort             = (OrderByColumnName == (col.Tag as string)) ? postText : "";
                    col.Text                = Global.lang.ValueForKey(myHeaders[i]) + sort;
                }

                cmdCancel.Text      = Global.lang.HPVDictionary["kCancel"].ToString();
                cmdOpen.Text        = Global.lang.HPVDictionary["kFile_Open"].ToString();
            }
        }

        private void lstProjects_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ColumnHeader   column       = lstProjects.Columns[e.Column];
            string         columnTag    = column.Tag as string;

            // Clicking the current sort column flips its direction; clicking another column starts
            // at ascending; for example, DESC on PROJ_LAST_SAVED becomes ASC on a second click.
            if (columnTag == OrderByColumnName)
                OrderByOrder = OrderByOrder == OrderByOrderEnum.ASC ? OrderByOrderEnum.DESC : OrderByOrderEnum.ASC;
            else
                OrderByOrder = OrderByOrderEnum.ASC;

            OrderByColumnName = columnTag;
           
            FillListOfProjects();
        }
    }
}
