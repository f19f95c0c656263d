/*
 * Saves the page's cross-project linking choices into the shared solution options and closes the
 * dialog. On OK, the handler validates, copies four checkbox states into the Gantt window's
 * "vProjectLinkingOptions" XML element, saves the options and closes the modal with true. Changing
 * the collaboration choice enables or disables the server URL and identification controls, and the
 * test button only sets a session flag.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;

using Colaboratory;

namespace Velvario.Web
{
	public partial class ColaborateOptions : PageBase
	{
		#region Declarations

		/// <summary>
		/// Holds the shared options instance fetched in SetCrossProjectOptions and saved by
		/// btnOK_Click.
		/// </summary>
		private Options pOptions;

		#endregion
		
		#region Properties
		#endregion
		
		#region Methods

		protected void btnOK_Click(object sender, System.EventArgs e) 
		{
			if (this.ValidateCrossProjectOptions() == true)
				{
				this.SetCrossProjectOptions();
				// pOptions is assigned only by the previous call, so Save must follow it.
				pOptions.Save();
				Master.CloseModal(true);
				}
			
		}

		#endregion
		
		#region Utilities

		private void SetCrossProjectOptions()
		{
			CheckBox[] arrChecks;

			pOptions = Options.Current;

			// Checkboxes
			arrChecks = new CheckBox[9];
			// Slots 0 to 3 map in order to the four attributes written below; the XML write reads
			// only those slots.
			arrChecks[0] = chkVShowLinksFormOnOpen;
		    arrChecks[1] = chkVShowSuccessors;
            arrChecks[2] = chkVShowPredecessors;
			arrChecks[3] = chkVAutoAcceptDifferences;
			arrChecks[4] = chkIndent;
			arrChecks[5] = chkProject;
			arrChecks[6] = chkNumber;
			arrChecks[7] = chkTasks;
			arrChecks[8] = chkSymbol;

			XmlDocument docOptions;

			docOptions = pOptions.SolutionOptions;
			// Only the first window whose ViewID equals the Gantt view name is searched; the outer
			// break ends the loop there even when no linking element is found in it.
			foreach (XmlNode nodeWindow in docOptions.DocumentElement.ChildNodes)
			{
				if (nodeWindow.Attributes["ViewID"].InnerText == WindowView.Gantt.ToString())
				{
					foreach (XmlNode nodeItem in nodeWindow.ChildNodes)
					{
						XmlAttribute attrName = nodeItem.Attributes["name"];
						if (attrName != null)
						{
							if (attrName.InnerText == "vProjectLinkingOptions")
							{
								XmlAttributeCollection colAttr;

								colAttr = nodeItem.Attributes;

								colAttr["bShowLinksFormOnOpenState"].InnerText = arrChecks[0].Checked.ToString();
								colAttr["bShowSuccessorsState"].InnerText = arrChecks[1].Checked.ToString();
								colAttr["bShowPredecessorsState"].InnerText = arrChecks[2].Checked.ToString();
								colAttr["bAutoAcceptDifferencesState"].InnerText = arrChecks[3].Checked.ToString();
								// bVisible is set to "true" whenever the linking element is found.
								colAttr["bVisible"].InnerText = "true";
				
								break;
							}
						}
					}
					break;
				}
			}
		}

		private bool ValidateCrossProjectOptions()
		{
			return true;
		}


		#endregion

		#region Events

		protected void cboCollaborateUsing_SelectedIndexChanged(object sender, EventArgs e) 
		{
			// Compares against the enum member's name, so list item values must match it exactly;
			// any other selection disables all six server-related controls.
			if (this.cboCollaborateUsing.SelectedValue == EnterpriseType.ms.ToString())
			{
				this.txtProjectServerURL.Enabled = true;
				this.lblProjectServerURL.Enabled = true;
				this.btnTestConnection.Enabled = true;
				this.lblIdentification.Enabled = true;
				this.rdoMSProjectServerUser.Enabled = true;
				this.rdoWindowsUserAccount.Enabled = true;
			}
			else
			{
				this.txtProjectServerURL.Enabled = false;
				this.lblProjectServerURL.Enabled = false;
				this.btnTestConnection.Enabled = false;
				this.lblIdentification.Enabled = false;
				this.rdoMSProjectServerUser.Enabled = false;
				this.rdoWindowsUserAccount.Enabled = false;
			}
		}

		protected void btnTestConnection_Click(object sender, EventArgs e) 
		{
			Mouse.Current.Hourglass = true;
			// Only records the request in session state; no connection is made here, and the
			// hourglass is switched on and off within the same call.
			this.Session["bTestConnectionNow"] = true;
			Mouse.Current.Hourglass = false;
		}

		#endregion
	}
}
