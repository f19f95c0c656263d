/*
 * Part of the main window that tracks which half of the split view container has focus and sends
 * toolbar commands to that view. OnPanelEnter sets activeView, and the zoom, expand, collapse,
 * go-to-task and load-progress handlers all act on it. It also keeps the file's ActiveViewData and
 * the shortcut list in step with it. The ODBC handler chains several dialogs: choose a data
 * source, test the connection, ask for credentials when needed, pick a project, then load and open
 * it. Dropped files go to FileOpen.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;
using Velvario.HPV_Solo.Utils;
using Velvario.HPV_Solo.Forms;
using Velvario.HPV_Solo.Screens;
using System.Resources;
using TD.SandBar;
using System.Data.SqlClient;
using System.Data.Odbc;

namespace Velvario.HPV_Solo
{
	public partial class MainSolo : System.Windows.Forms.Form
	{
		#region class LowerViewComparer

		/// <summary>
		/// Orders objects by their position in the given list. ArrayList.IndexOf returns -1 for an
		/// object not in the list, so such objects sort ahead of every listed one.
		/// </summary>
		public class LowerViewComparer : IComparer
		{
			ArrayList list;
			public LowerViewComparer(ArrayList list)
			{
				this.list = list;
			}
	
			#region IComparer Members

			public int Compare(object x, object y)
			{
				// Example: x at index 3 and y at index 1 gives 2, so x sorts after y.
				return this.list.IndexOf(x) - this.list.IndexOf(y);
			}

			#endregion
		}
		#endregion

		#region Methods

		/// <summary>
		/// Does nothing when no project is open. Entering Panel1 makes the upper view active, and
		/// entering Panel2 makes the lower view active.
		/// </summary>
		private void OnPanelEnter(object sender, EventArgs e)
		{
			// Set only when focus moves to the other panel; SetMenuToolbarView is then called to
			// rebuild the menus and toolbars for the new view.
			bool	changed = false;
			if	(this.mppIsOpen)
			{
				//show normal toolbars/menu when going between splitter
				//viewContainer panels
				if ((activeView == lowerView && sender==viewContainer.Panel1) || (activeView == upperView && sender==viewContainer.Panel2))
				{
					changed = true;
				}

				if (sender == this.viewContainer.Panel1) 
				{	
					this.activeView = this.upperView;
					focusPanel1.BackColor = XPTheme.SystemColors_ControlDark;
					focusPanel2.BackColor = SystemColors.InactiveCaptionText;
					// The upper view always allows the timescale dialog.
					CanShowTimescaleDialog = true;
				}
				if (sender == this.viewContainer.Panel2) 
				{	
					this.activeView = this.lowerView;
					focusPanel2.BackColor = XPTheme.SystemColors_ControlDark;
					focusPanel1.BackColor = SystemColors.InactiveCaptionText;
					// The lower view allows it only when the upper view has no splitter.
					CanShowTimescaleDialog = (this.upperView.HasSplitter==false);
				}
				// Keeps the file's notion of the active view matched to the panel that has focus.
				this.mFile.ActiveViewData = this.activeView.View;

				// Marks every shortcut whose text equals the active view's name as selected.
				for(int t=0; t<listViewShortcuts.Items.Count; t++)
				{
					if (listViewShortcuts.Items[t].Text==activeView.View.Name)
					{
						listViewShortcuts.Items[t].Selected = true;
					}
				}
				listViewShortcuts.Invalidate();
				labelCaption.Text = activeView.View.Name;
				if (changed)
				{
					SetMenuToolbarView();
				}
				// Called with nulls to refresh the View menu state for the new active view.
				menuView_Popup(null, null);
				activeView.Focus();
			}
		}

		/// <summary>
		/// Forwards load progress to the status bar, labelled with the active view's name.
		/// </summary>
		private void activeView_LoadProgressChanged(int _NewValue)
		{ 
			this.UpdateStatus(_NewValue, "Loading view: " + this.activeView.View.Name, ""); 
		}
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}
		/// <summary>
		/// After one zoom step in, zoom out is always possible again; zoom in stays enabled only
		/// while the view reports more room.
		/// </summary>
		private void toolBarZoomIn_Activate(object sender, System.EventArgs e)
		{
			this.activeView.ZoomIn();

			toolBarZoomIn.Enabled = this.activeView.CanZoomIn;
			toolBarZoomOut.Enabled = true;
		}

		private void toolBarZoomOut_Activate(object sender, System.EventArgs e)
		{
			this.activeView.ZoomOut();
			toolBarZoomIn.Enabled = true;
			toolBarZoomOut.Enabled = this.activeView.CanZoomOut;
		}
		
		private void toolBarGoToTask_Activate(object sender, System.EventArgs e)
		{
			this.activeView.GoToTask();
		}
		private void toolBarExpand_Activate(object sender, System.EventArgs e)
		{
			this.activeView.ExpandSelected();
		}

		private void toolBarCollapse_Activate(object sender, System.EventArgs e)
		{
			this.activeView.CollapseSelected();
		}


		/// <summary>
		/// The shortcut whose Tag is menuViewMoreViews runs that menu item's handler; any other
		/// shortcut switches to the view with that name.
		/// </summary>
		private void listViewShortcuts_ItemNameSelected(string Name, object Tag)
		{
			if (Tag != menuViewMoreViews)
			{
				this.SwitchToView(Name);
			}
			else
			{
				menuViewMoreViews_Click(this.menuViewMoreViews, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Returns the zero-based position of the first item whose text equals str, or -1 when none
		/// matches. Each item is cast to MenuButtonItem by the foreach.
		/// </summary>
		static public int IndexOfTextIn_MenuItemBase_Items(MenuItemBase item, string str)
		{
			int	ix = 0;

			foreach(MenuButtonItem bi in item.Items)
			{
				if (bi.Text == str) { return ix; }
				ix+=1;
			}
			return -1;
		}

		/// <summary>
		/// These SandBar before-popup events reuse the existing popup handlers to update item
		/// states.
		/// </summary>
		private void menuEdit_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
			menuEdit_Popup(menuEdit, EventArgs.Empty);
		}

		private void menuProjectFiltered_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
			menuProjectFiltered_Popup(null, EventArgs.Empty);
		}

		private void menuProject_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
			menuProject_Popup(null, EventArgs.Empty);
		}

		#endregion

		/// <summary>
		/// A right click shows the toolbar context menu at the cursor, converted to form
		/// coordinates.
		/// </summary>
		private void statusBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right) 
			{
				contextMenuToolbars.Show(this, this.PointToClient(Control.MousePosition));
			}
		}

		private void labelCaption_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right) 
			{
				contextMenuToolbars.Show(this, this.PointToClient(Control.MousePosition));
			}		
		}

		/// <summary>
		/// The tooltip text is whatever string the sending control holds in its Tag.
		/// </summary>
		private void ComboBox_ToolTip(object sender, System.EventArgs e)
		{
			ToolTip	ttip = new ToolTip();
			ttip.SetToolTip((Control)sender, (string)((Control)sender).Tag);
		}

		/// <summary>
		/// An empty connection string or any cancel sets abort, which skips the project chooser.
		/// OdbcException states 28000 and 42000 open the credential dialog for the chosen DSN. Any
		/// other connection error is rethrown with a "Test Connection" prefix and shown by the
		/// outer catch.
		/// </summary>
		private void menuFileOpenODBC_Activate(object sender, EventArgs e)
		{
			try
			{
				bool	abort = false;
				string	connStr = "";
				OdbcConnection connection = null;

				ODBCDataSource ds = new ODBCDataSource();

				if (ds.ShowDialog()==DialogResult.OK)
				{
					connStr = ds.ConnectionString;
					if (connStr != "")
					{
						try
						{
							connection = new OdbcConnection(connStr);
							try
							{
								connection.Open();
							}
								//got exceptoin. Maybe bad creds, if so, show UserDSN selection dialog
							catch(OdbcException exp)
							{
								if (exp.Errors.Count>0)
								{
									// SQLState is converted to a number. A state that is not
									// numeric gives 0 and is reported as a driver error below.
									int	er;
									int.TryParse(exp.Errors[0].SQLState, out er);
									if (er == 28000 || //bad password
										er == 42000) //bad table
									{
										// The connection string returned by this dialog replaces
										// the first one and is passed on without being opened
										// again here.
										ODBC	odbc = new ODBC(ds.ConnectionDSN, ds.ConnectionType);
										if (odbc.ShowDialog()==DialogResult.OK)
										{
											connStr = odbc.ConnectionString;
											if (connStr == "")//user canceled
												abort = true;
										}
										else //user canceled
											abort = true;
										odbc.Dispose();
									}
									else
									{
										throw new Exception("Test Connection: " + exp.Errors[0].Message);
									}
								}
								else
								{
									throw new Exception("Test Connection: " + exp.Message);
								}
							}
						}
						finally
						{
							// The test connection is closed and disposed only when it reached the
							// Open state.
							if (connection != null && connection.State == System.Data.ConnectionState.Open)
							{
								connection.Close();
								connection.Dispose();
								connection = null;
							}
						}
					}
					else //user not connected yet
						abort = true;
				}
				else //usre canceled
					abort = true;
				ds.Dispose();

				if (!abort)
				{				
					ODBCChooseProject	dlg;

					dlg = new ODBCChooseProject(connStr, ODBCChooseProject.OpenProjectTypeEnum.ODBCProject, null,null, ODBCChooseProject.AuthTypeEnum.NTAuth);
					// A project is loaded only when the chooser returns OK and a ProjectID above
					// zero.
					if (dlg.ShowDialog()==DialogResult.OK && dlg.ProjectID>0)
					{
						MPPFile	file = new MPPFile("", 0, Lang);
						// The date options are copied from the application before loading, so the
						// new file formats dates like the rest of the window.
						file.OptionsViewDate = Global.app.OptionsViewDate;
						file.LoadODBC(connStr, dlg.ProjectID);
						this.FileOpen(file, "");
					}
					dlg.Dispose();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "HPV Solo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void listViewShortcuts_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right) 
			{
				contextMenuViews.ShowIndependent(Control.MousePosition);
			}
		}

		/// <summary>
		/// Only the first dropped path is opened, and a failure is shown in a message box.
		/// </summary>
		private void MainSolo_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.FileDrop)) 
			{
				string[] values = (string[])e.Data.GetData(DataFormats.FileDrop);
				try
				{
					FileOpen(values[0], "");
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		/// <summary>
		/// Copy is accepted only for file drops; None refuses any other data, so DragDrop is not
		/// raised for it.
		/// </summary>
		private void MainSolo_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.FileDrop)) 
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void MainSolo_DragLeave(object sender, System.EventArgs e)
		{
		}

		private void MainSolo_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
		}



	}//class MainSolo
}
