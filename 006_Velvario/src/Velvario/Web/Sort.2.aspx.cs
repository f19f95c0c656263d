/*
 * Lets a user pick up to three sort fields, each with its own ascending or descending order, and
 * applies them to the "Outline" table. Page_Load fills the primary field list and sets defaults on
 * the first request, and Reset restores those defaults. Sort validates the choices and checks the
 * ManageTasks role when renumbering or keeping outline structure is asked for. It then joins the
 * fields and orders into two parallel comma-separated strings for Global.PM.SortBy and sends the
 * browser to OutlinePane.aspx. OnInit calls InitializeComponent, which wires up these handlers.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Velvario.ZENBETRO;

namespace Velvario.Web
{
	public class Sort : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.RadioButton radioButton_SortBy_Ascending;
		protected System.Web.UI.WebControls.RadioButton radioButton_SortBy_Descending;
		protected System.Web.UI.WebControls.Button button_Sort;
		protected System.Web.UI.WebControls.DropDownList dropDown_SortBy;
		protected System.Web.UI.WebControls.Label label_SortBy;
		protected System.Web.UI.WebControls.RadioButton radioButton_ThenBy1_Descending;
		protected System.Web.UI.WebControls.RadioButton radioButton_ThenBy2_Ascending;
		protected System.Web.UI.WebControls.RadioButton radioButton_ThenBy2_Descending;
		protected System.Web.UI.WebControls.RadioButton radioButton_ThenBy1_Ascending;
		protected System.Web.UI.WebControls.DropDownList dropDown_ThenBy1;
		protected System.Web.UI.WebControls.DropDownList dropDown_ThenBy2;
		protected System.Web.UI.WebControls.Button button_Reset;
		protected System.Web.UI.WebControls.Label label_ThenBy1;
		protected System.Web.UI.WebControls.Label label_ThenBy2;
		protected System.Web.UI.WebControls.Button button_Cancel;
		/// <summary>
		/// Both check boxes are passed straight to Global.PM.SortBy; when either is set, the
		/// ManageTasks role is required.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox checkBoxRenumberTasks;
		protected System.Web.UI.WebControls.CheckBox checkBoxKeepOutlineStructure;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The list is filled only while it is empty, so its items are not added twice when it
			// already holds them, such as on a postback.
			if (dropDown_SortBy.Items.Count == 0)
			{
				// The blank first entry means no field is chosen; Sort rejects it for the primary
				// field.
				dropDown_SortBy.Items.Add(new ListItem("",""));
				dropDown_SortBy.Items.Add(new ListItem("WrkSht","WrkSht"));
				dropDown_SortBy.Items.Add(new ListItem("CostCode","CostCode"));
				dropDown_SortBy.Items.Add(new ListItem("TaskNumber","TaskNumber"));
				dropDown_SortBy.Items.Add(new ListItem("TaskState","TaskState"));

				dropDown_SortBy.Items.Add(new ListItem("CreateDate","CreateDate"));
				dropDown_SortBy.Items.Add(new ListItem("EndDate","EndDate"));
				dropDown_SortBy.Items.Add(new ListItem("TaskDescription","TaskDescription"));
				dropDown_SortBy.Items.Add(new ListItem("TaskOwner","TaskOwner"));
				dropDown_SortBy.Items.Add(new ListItem("Budget","Budget"));
			}
	
			// Defaults are applied only on the first request, so a postback keeps the user's
			// choices.
			if (Page.IsPostBack == false)	
			{
				dropDown_SortBy.Text = "WrkSht";
				radioButton_SortBy_Ascending.Checked = true;
			}
		}

		/// <summary>
		/// Restores the first-request defaults, clears both ThenBy fields and both options, and
		/// does not sort.
		/// </summary>
		private void button_Reset_Click(object sender, System.EventArgs e)
		{
			radioButton_SortBy_Ascending.Checked = true;
			dropDown_SortBy.Text = "WrkSht";
			dropDown_ThenBy1.Text = "";
			dropDown_ThenBy2.Text = "";
			checkBoxRenumberTasks.Checked = false;
			checkBoxKeepOutlineStructure.Checked = false;
		}

		private void button_Sort_Click(object sender, System.EventArgs e)
		{
			// The current handler is this page, which is passed to Global.MessageBox and
			// Global.CheckRoleAccess as the page they act on.
			System.Web.UI.Page currentPage = (System.Web.UI.Page)Context.Handler;

			// A primary field is required; the joining steps below rely on it being set.
			if (dropDown_SortBy.Text=="")
			{
				Global.MessageBox(currentPage, "You must specify at least one sort field.");
				return;
			}

			// Only the primary order starts as ASC and may change below; each ThenBy order is read
			// from its Descending button, so any other state gives ASC.
			String sSortByTable = "Outline";
			String sSortOrder = "ASC";
			
			String sThenBy1Order = radioButton_ThenBy1_Descending.Checked ? "DESC" : "ASC";
			
			String sThenBy2Order = radioButton_ThenBy2_Descending.Checked ? "DESC" : "ASC";

			//Check the three levels of sorting for validity
			if (dropDown_SortBy.Text=="CustomField1")
			{
				Global.MessageBox(currentPage, Session["sCustomField1Title"] + " is not an allowable sort field.");
				return;
			}			

			if (dropDown_SortBy.Text=="CustomField2")
			{
				Global.MessageBox(currentPage, Session["sCustomField2Title"] + " is not an allowable sort field.");
				return;
			}			

			if (dropDown_ThenBy1.Text=="CustomField1")
			{
				Global.MessageBox(currentPage, Session["sCustomField1Title"] + " is not an allowable sort field.");
				return;
			}

			if (dropDown_ThenBy1.Text=="CustomField2")
			{
				Global.MessageBox(currentPage, Session["sCustomField2Title"] + " is not an allowable sort field.");
				return;
			}

			if (dropDown_ThenBy2.Text=="CustomField1")
			{
				Global.MessageBox(currentPage, Session["sCustomField1Title"] + " is not an allowable sort field.");
				return;
			}

			if (dropDown_ThenBy2.Text=="CustomField2")
			{
				Global.MessageBox(currentPage, Session["sCustomField2Title"] + " is not an allowable sort field.");
				return;
			}

			if (radioButton_SortBy_Descending.Checked == true)
			{
				sSortOrder = "DESC";
			}

			// A plain sort needs no role check, but either option does; if the check fails, the
			// handler returns without sorting.
			if (checkBoxRenumberTasks.Checked==true || checkBoxKeepOutlineStructure.Checked==true)
			{
				if (Global.CheckRoleAccess(currentPage, Global.RoleCheck.ManageTasks)==false)
				{
					return;
				}
			}

			// Fields and orders form two parallel lists joined with ", ", so the nth order applies
			// to the nth field. For example, CostCode descending, then EndDate ascending, then
			// Budget descending give "CostCode, EndDate, Budget" and "DESC, ASC, DESC".
			string sFieldsToSortOn = "";
			string sSortOrderToSortOn = "";

			if (dropDown_SortBy.Text  != null)
			{
				sFieldsToSortOn = dropDown_SortBy.Text;
				sSortOrderToSortOn = sSortOrder;
			}

			if (dropDown_ThenBy1.Text  != null)
			{
				if (sFieldsToSortOn == "")
				{
					sFieldsToSortOn = dropDown_ThenBy1.Text;
					// ThenBy orders are taken from the ThenBy radio buttons.
					sSortOrderToSortOn = sThenBy1Order;
				}
				else
				{
					sFieldsToSortOn = sFieldsToSortOn + ", " + dropDown_ThenBy1.Text;
					sSortOrderToSortOn = sSortOrderToSortOn + ", " + sThenBy1Order;
				}
			}

			if (dropDown_ThenBy2.Text  != null)
			{
				if (sFieldsToSortOn == "")
				{
					sFieldsToSortOn = dropDown_ThenBy2.Text;
					sSortOrderToSortOn = sThenBy2Order;
				}
				else
				{
					sFieldsToSortOn = sFieldsToSortOn + ", " + dropDown_ThenBy2.Text;
					sSortOrderToSortOn = sSortOrderToSortOn + ", " + sThenBy2Order;
				}
			}

			// The table name is always "Outline", and the two check box states are passed through
			// unchanged.
			Global.PM.SortBy(sFieldsToSortOn, sSortByTable, 
				sSortOrderToSortOn, checkBoxRenumberTasks.Checked, checkBoxKeepOutlineStructure.Checked);

			// The redirect is done by script written into the response, so the browser loads
			// OutlinePane.aspx once this response arrives.
			Response.Write("<Script Language=JavaScript>window.location.href='OutlinePane.aspx'</Script>");

		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the Click and Load handlers are attached
		/// before those events are raised later in the page lifecycle.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.button_Sort.Click += new System.EventHandler(this.button_Sort_Click);
			this.button_Reset.Click += new System.EventHandler(this.button_Reset_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
