/*
 * Lists ODBC data sources on two tabs and reports the one picked. The constructor asks the ODBC
 * driver manager for the user sources and then the system sources, using a separate environment
 * handle for each list, and puts the names into a sorted list box. It then picks the starting tab
 * and applies the language. ConnectionDSN, ConnectionType and ConnectionString all read from
 * whichever tab is selected when they are read, so the caller reads them after the dialog closes
 * with OK. The OK button, Enter, or a double-click on a selected name closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// File > Open via ODBC, first step: the ODBC data sources of the user and of the machine,
	/// as the ODBC driver manager lists them. OK gives the chosen source as ConnectionString
	/// ("DSN=..."), its name (ConnectionDSN) and its kind (ConnectionType: 0 user, 1 system,
	/// which the credentials form reads). The caller tries the connection and lists its projects.
	/// </summary>
	public class ODBCDataSource : System.Windows.Forms.Form
	{
		private const short SQL_HANDLE_ENV = 1;
		private const int SQL_ATTR_ODBC_VERSION = 200;
		private const int SQL_OV_ODBC3 = 3;
		private const ushort SQL_FETCH_NEXT = 1;
		private const ushort SQL_FETCH_FIRST_USER = 31;
		private const ushort SQL_FETCH_FIRST_SYSTEM = 32;

		[DllImport("odbc32.dll")]
		private static extern short SQLAllocHandle(short handleType, IntPtr inputHandle, out IntPtr outputHandle);
		[DllImport("odbc32.dll")]
		private static extern short SQLSetEnvAttr(IntPtr environmentHandle, int attribute, IntPtr value, int stringLength);
		[DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
		private static extern short SQLDataSources(IntPtr environmentHandle, ushort direction, StringBuilder serverName, short bufferLength1, out short nameLength1, StringBuilder description, short bufferLength2, out short nameLength2);
		[DllImport("odbc32.dll")]
		private static extern short SQLFreeHandle(short handleType, IntPtr handle);

		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageUser;
		private System.Windows.Forms.TabPage tabPageSystem;
		private System.Windows.Forms.ListBox listBoxUser;
		private System.Windows.Forms.ListBox listBoxSystem;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		public ODBCDataSource()
		{
			InitializeComponent();

			try
			{
				FillSources(listBoxUser, SQL_FETCH_FIRST_USER);
				FillSources(listBoxSystem, SQL_FETCH_FIRST_SYSTEM);
			}
			catch (DllNotFoundException)
			{
				// No ODBC driver manager on this machine: nothing to list.
			}
			// The user sources are shown first when there are any.
			tabControl.SelectedTab = (listBoxUser.Items.Count == 0 && listBoxSystem.Items.Count > 0) ? tabPageSystem : tabPageUser;

			SetLanguage(false);
		}

		/// <summary>
		/// Lists the data sources of one kind by name, the first one selected.
		/// </summary>
		private static void FillSources(ListBox listBox, ushort first)
		{
			IntPtr env;
			if (SQLAllocHandle(SQL_HANDLE_ENV, IntPtr.Zero, out env) > 1)
			{
				return;
			}
			try
			{
				// The ODBC version is set on the new environment before it is used, as ODBC 3
				// expects; the return code is not checked.
				SQLSetEnvAttr(env, SQL_ATTR_ODBC_VERSION, new IntPtr(SQL_OV_ODBC3), 0);
				// The builders' capacities are passed as buffer lengths, so the driver manager
				// writes at most 256 characters into each.
				StringBuilder name = new StringBuilder(256);
				StringBuilder description = new StringBuilder(256);
				short nameLength, descriptionLength;
				ushort direction = first;
				// SQL_SUCCESS (0) or SQL_SUCCESS_WITH_INFO (1) while there are sources; SQL_NO_DATA after.
				while (SQLDataSources(env, direction, name, (short)name.Capacity, out nameLength, description, (short)description.Capacity, out descriptionLength) <= 1)
				{
					listBox.Items.Add(name.ToString());
					// The first call starts the user or system list; each later call continues
					// that same list with SQL_FETCH_NEXT.
					direction = SQL_FETCH_NEXT;
				}
			}
			finally
			{
				// Runs even if adding an item throws, so the environment handle is released on
				// every path past the allocation.
				SQLFreeHandle(SQL_HANDLE_ENV, env);
			}
			if (listBox.Items.Count > 0)
			{
				// The list box is Sorted, so index 0 is the alphabetically first name, not
				// necessarily the first one the driver manager returned.
				listBox.SelectedIndex = 0;
			}
		}

		private ListBox SelectedList
		{
			// Follows the visible tab. Switching tabs changes the result of all three public
			// properties, even when the other list also has a selection.
			get { return (tabControl.SelectedTab == tabPageSystem) ? listBoxSystem : listBoxUser; }
		}

		/// <summary>
		/// The name of the chosen data source, or "" when none is.
		/// </summary>
		public string ConnectionDSN
		{
			get { return (SelectedList.SelectedItem == null) ? "" : SelectedList.SelectedItem.ToString(); }
		}

		/// <summary>
		/// 0 for a user data source, 1 for a system one.
		/// </summary>
		public int ConnectionType
		{
			get { return (tabControl.SelectedTab == tabPageSystem) ? 1 : 0; }
		}

		/// <summary>
		/// "DSN=name", or "" when no source is chosen. A name holding ';', '{' or '}' is braced as
		/// the credentials form does.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				string dsn = ConnectionDSN;
				if (dsn == "")
				{
					return "";
				}
				if (dsn.IndexOfAny(new char[] { ';', '{', '}' }) >= 0)
				{
					// For example, the name a;b} becomes {a;b}}}, so the string returned is
					// DSN={a;b}}}.
					dsn = "{" + dsn.Replace("}", "}}") + "}";
				}
				return "DSN=" + dsn;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageUser = new System.Windows.Forms.TabPage();
			this.tabPageSystem = new System.Windows.Forms.TabPage();
			this.listBoxUser = new System.Windows.Forms.ListBox();
			this.listBoxSystem = new System.Windows.Forms.ListBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.tabControl.SuspendLayout();
			this.tabPageUser.SuspendLayout();
			this.tabPageSystem.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageUser);
			this.tabControl.Controls.Add(this.tabPageSystem);
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(312, 200);
			this.tabControl.TabIndex = 0;
			// 
			// tabPageUser
			// 
			this.tabPageUser.Controls.Add(this.listBoxUser);
			this.tabPageUser.Name = "tabPageUser";
			this.tabPageUser.TabIndex = 0;
			this.tabPageUser.Text = "User Data Sources";
			// 
			// tabPageSystem
			// 
			this.tabPageSystem.Controls.Add(this.listBoxSystem);
			this.tabPageSystem.Name = "tabPageSystem";
			this.tabPageSystem.TabIndex = 1;
			this.tabPageSystem.Text = "System Data Sources";
			// 
			// listBoxUser
			// 
			this.listBoxUser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxUser.Name = "listBoxUser";
			this.listBoxUser.Sorted = true;
			this.listBoxUser.TabIndex = 0;
			this.listBoxUser.DoubleClick += new System.EventHandler(this.listBox_DoubleClick);
			// 
			// listBoxSystem
			// 
			this.listBoxSystem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxSystem.Name = "listBoxSystem";
			this.listBoxSystem.Sorted = true;
			this.listBoxSystem.TabIndex = 0;
			this.listBoxSystem.DoubleClick += new System.EventHandler(this.listBox_DoubleClick);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(164, 216);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(245, 216);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// ODBCDataSource
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(328, 248);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ODBCDataSource";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Data Source";
			this.tabControl.ResumeLayout(false);
			this.tabPageUser.ResumeLayout(false);
			this.tabPageSystem.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void listBox_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click with nothing selected does nothing. Setting DialogResult closes a
			// modal dialog.
			if (((ListBox)sender).SelectedItem != null)
			{
				this.DialogResult = DialogResult.OK;
			}
		}

		public void SetLanguage(bool ByPass)
		{
			// Equivalent to ByPass || Language != "En". With ByPass false and English active, the
			// designer's English texts stay.
			if (ByPass || !ByPass && Global.Language != "En")
			{
				this.Text = Global.lang.ValueForKey("kFRMODBC_DataSource");
				buttonOK.Text = Global.lang.ValueForKey("kOK");
				buttonCancel.Text = Global.lang.ValueForKey("kCancel");
			}
		}
	}
}
