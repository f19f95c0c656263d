/*
 * Builds the page setup dialog for printing a view, with paper size, orientation, custom size,
 * margins, task range, date range and notes options. On each load it seeds any missing print
 * settings in session state, fills every label from the language table, and then shows the session
 * values in the controls. Query parameters decide which advanced print sections appear and give
 * the print URL and zoom. Only in advanced print mode is the plan file opened, to list its tasks
 * for the range drop-downs and to take the project start and finish dates. Any exception during
 * loading is caught and its message is kept in mError.
 */
using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	/// Page setup dialog for printing views.
	/// </summary>
	public class printsetup : System.Web.UI.Page
	{
		#region Global variables
		/// <summary>
		/// Stays empty unless the catch in Page_Load stores the handler's message here.
		/// </summary>
		public string mError="";
		public Velvario.ZENBETRO.Mpp.Lang lang = new Velvario.ZENBETRO.Mpp.Lang();
		public DateTime sdate;
		public DateTime fdate;
		protected String URL;
 		public string DisplayAutomatic;
		public string Zoom2;
		public string mppfile;
		private bool[] TaskFilteredOK;
		/// <summary>
		/// Set only when the AdvancedPrint parameter is present, so it stays null for plain page
		/// setup.
		/// </summary>
		private Velvario.ZENBETRO.Mpp.MPPFile mpp;		
		public string AdvancedPrint;
		public string AdvancedPrintDateRangeOnly;
		public string AdvancedPrintTasksRangeOnly;
		public string AdvancedPrintTasksNotes;
		#endregion

		protected System.Web.UI.WebControls.Label Label_Pagesetup;
		protected System.Web.UI.WebControls.Label Label_PageSetup_M1;
        protected System.Web.UI.WebControls.Label Label_PageSetup_PaperSize;
        protected System.Web.UI.WebControls.DropDownList DropDownList_Size;

		protected System.Web.UI.WebControls.TextBox TextBox_CustomX;
        protected System.Web.UI.WebControls.TextBox TextBox_CustomY;
		protected System.Web.UI.WebControls.Label Label_PageSetup_M2;
		protected System.Web.UI.WebControls.Label Label_PageSetup_Orientation;
		protected System.Web.UI.WebControls.DropDownList DropDownList_Orientation;
		protected System.Web.UI.WebControls.Label Label_PageSetup_M3;
		protected System.Web.UI.WebControls.Label Label_Margins;
		protected System.Web.UI.WebControls.DropDownList DropDownList_Margins;

		protected System.Web.UI.WebControls.Label Label_PageSetup_Margins_Message1;   
		protected System.Web.UI.WebControls.Label lblLeft;
		protected System.Web.UI.WebControls.TextBox txtLeft;

        protected System.Web.UI.WebControls.Label lblRight; 
        protected System.Web.UI.WebControls.TextBox txtRight; 

		protected System.Web.UI.WebControls.Label lblTop;
        protected System.Web.UI.WebControls.TextBox txtTop;

		protected System.Web.UI.WebControls.Label lblBottom;
        protected System.Web.UI.WebControls.TextBox txtBottom;

        protected System.Web.UI.HtmlControls.HtmlInputButton btnAdvancedPrint;  

		protected System.Web.UI.WebControls.Label Label_TaskRange;                                                                      
		protected System.Web.UI.WebControls.RadioButton RadioButton_TaskRange_All;                                                                      
		protected System.Web.UI.WebControls.Label Label_TaskRange_Message1;
		protected System.Web.UI.WebControls.RadioButton RadioButton_TaskRange_Selected;
		protected System.Web.UI.WebControls.Label Label_From;
		protected System.Web.UI.WebControls.DropDownList DropDownList_TaskRange_From;
		protected System.Web.UI.WebControls.Label Label_To;
		protected System.Web.UI.WebControls.DropDownList DropDownList_TaskRange_To;

		protected System.Web.UI.WebControls.Label Label_DateRange;
		protected System.Web.UI.WebControls.RadioButton RadioButton_DateRange_All;
        protected System.Web.UI.WebControls.Label Label_DateRange_Message1;
        protected System.Web.UI.WebControls.RadioButton RadioButton_DateRange_Selected;

		protected System.Web.UI.WebControls.Label Label_Start;
        protected System.Web.UI.WebControls.TextBox TextBox_DateRange_From_M;
        protected System.Web.UI.WebControls.TextBox TextBox_DateRange_From_D;
        protected System.Web.UI.WebControls.TextBox TextBox_DateRange_From_Y;
		protected System.Web.UI.WebControls.Label Label_Finish;
        protected System.Web.UI.WebControls.TextBox TextBox_DateRange_To_M;
        protected System.Web.UI.WebControls.TextBox TextBox_DateRange_To_D;
        protected System.Web.UI.WebControls.TextBox TextBox_DateRange_To_Y;																		

        protected System.Web.UI.WebControls.CheckBox CheckBox_TaskNotes;
        protected System.Web.UI.WebControls.CheckBox ShareView;
		
        protected System.Web.UI.WebControls.RadioButton RadioButton_AsItIs;
        protected System.Web.UI.WebControls.RadioButton RadioButton_Automatic;
        protected System.Web.UI.WebControls.TextBox TextBox_Pages;
        protected System.Web.UI.WebControls.TextBox TextBox_Pagesy;
        protected System.Web.UI.WebControls.TextBox TextBoxSM;
        protected System.Web.UI.WebControls.TextBox TextBoxSD;
        protected System.Web.UI.WebControls.TextBox TextBoxSY;
        protected System.Web.UI.WebControls.TextBox TextBoxFM;
        protected System.Web.UI.WebControls.TextBox TextBoxFD;
        protected System.Web.UI.WebControls.TextBox TextBoxFY;

        protected System.Web.UI.HtmlControls.HtmlInputButton btnOk;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnCancel;
        protected System.Web.UI.WebControls.Button Btn_Print;
        protected System.Web.UI.WebControls.Button Button_Print;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// The order of steps matters: the session defaults must exist before the casts further
		/// down read them back into the controls.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Each setting is written only when it is absent, so values already stored in the
				// session survive later loads of the dialog. PaperSize is an index into
				// DropDownList_Size, so 6 selects its seventh entry.
				if (Session["PaperSize"] == null)
				{
					Session["PaperSize"] = 6;
				}
				if (Session["PaperOrientation"] == null)
				{
					Session["PaperOrientation"] = 1;// == Landscape.
				}
				if (Session["CustomWidth"] == null)
				{
					// The custom page defaults to 17 by 11, and each margin defaults to 1 in the
					// unit stored under MarginsUnit.
					Session["CustomWidth"] = 17.0f;
				}
				if (Session["CustomHeight"] == null)
				{
					Session["CustomHeight"] = 11.0f;
				}
				if (Session["MgLeft"] == null) 
				{
					Session["MgLeft"] = 1.0f;	
				}
				if (Session["MgRight"] == null) 
				{
					Session["MgRight"] = 1.0f;	
				}
				if (Session["MgTop"] == null) 
				{
					Session["MgTop"] = 1.0f;
				}
				if (Session["MgBottom"] == null) 
				{
					Session["MgBottom"] = 1.0f;	
				}
				if (Session["MarginsUnit"] == null) 
				{
					Session["MarginsUnit"] = "i";	
				}

                // Request's indexer looks in the query string, the form, cookies and server
                // variables, so lng can come from any of them.
                string lang2 = Request["lng"];
                Utils.LoadLanguage(ref lang, this, ref lang2);

				Label_Pagesetup.Text = Utils.LangValue(lang, "kFRMPageSetup_PageSetup");
				Label_PageSetup_M1.Text = Utils.LangValue(lang, "kFRMPageSetup_PageSetup_Message1");
				Label_PageSetup_PaperSize.Text = Utils.LangValue(lang, "kFRMPageSetup_Page_PaperSize");

				Label_PageSetup_M2.Text = Utils.LangValue(lang, "kFRMPageSetup_PageSetup_Message2");
				Label_PageSetup_Orientation.Text = Utils.LangValue(lang, "kFRMPageSetup_Page_Orientation");
 				Label_PageSetup_M3.Text = Utils.LangValue(lang, "kFRMPageSetup_PageSetup_Message3");
				// Items[0] must stay portrait and Items[1] landscape, because the PaperOrientation
				// index set above selects by position.
				DropDownList_Orientation.Items[0].Text = Utils.LangValue(lang, "kFRMPageSetup_Page_Portait");
				DropDownList_Orientation.Items[1].Text = Utils.LangValue(lang, "kFRMPageSetup_Page_Landscape");

				Label_Margins.Text = Utils.LangValue(lang, "kFRMPageSetup_Margins");
				// Backslashes are stripped from this message before it is shown.
				Label_PageSetup_Margins_Message1.Text = Utils.LangValue(lang, "kFRMPageSetup_Margins_Message1").Replace("\\","");
				DropDownList_Margins.Items[0].Text = Utils.LangValue(lang, "kFRMUnits_Inches");
				DropDownList_Margins.Items[1].Text = Utils.LangValue(lang, "kFRMUnits_Centimeters");
				DropDownList_Margins.Items[2].Text = Utils.LangValue(lang, "kFRMUnits_Millimeters");
	            lblLeft.Text = Utils.LangValue(lang, "kFRMPageSetup_Margins_Left");
                lblRight.Text = Utils.LangValue(lang, "kFRMPageSetup_Margins_Right");
                lblTop.Text = Utils.LangValue(lang, "kFRMPageSetup_Margins_Top");
	            lblBottom.Text = Utils.LangValue(lang, "kFRMPageSetup_Margins_Bottom");

				Label_TaskRange.Text = Utils.LangValue(lang, "kFRMPageSetup_TaskRange");
				RadioButton_TaskRange_All.Text = Utils.LangValue(lang, "kFRMPageSetup_Tasks_All");
				RadioButton_TaskRange_Selected.Text = Utils.LangValue(lang, "kFRMPageSetup_Tasks_Range");
				Label_TaskRange_Message1.Text = Utils.LangValue(lang, "kFRMPageSetup_TaskRange_Message1");
				Label_From.Text = Utils.LangValue(lang, "kFRMPageSetup_Tasks_From");
				Label_To.Text = Utils.LangValue(lang, "kFRMPageSetup_Tasks_To");

				Label_DateRange.Text = Utils.LangValue(lang, "kFRMPageSetup_DateRange");
				RadioButton_DateRange_All.Text = Utils.LangValue(lang, "kFRMPageSetup_View_All");                           
				RadioButton_DateRange_Selected.Text = Utils.LangValue(lang, "kFRMPageSetup_View_Dates"); 
				Label_DateRange_Message1.Text = Utils.LangValue(lang, "kFRMPageSetup_DateRange_Message1");
				Label_Start.Text = Utils.LangValue(lang, "kFRMPageSetup_DateRange_Start");
 				Label_Finish.Text = Utils.LangValue(lang, "kFRMPageSetup_DateRange_Finish");

				btnAdvancedPrint.Value = Utils.LangValue(lang, "kFRMPageSetup_AdvancedPrint");
				CheckBox_TaskNotes.Text = Utils.LangValue(lang, "kFRMPageSetup_View_PrintNotes"); 

 				btnOk.Value = Utils.LangValue(lang, "kOK",1,false);
				btnCancel.Value = Utils.LangValue(lang, "kCancel",1,false);

				// These are unboxing casts, so the session entries must hold an int and a string.
				// Anything else throws, and the catch then records the error.
				DropDownList_Size.SelectedIndex = (int)Session["PaperSize"];
				DropDownList_Orientation.SelectedIndex = (int)Session["PaperOrientation"];
				// Convert.ToSingle reads the stored float back, so a width of 17.0f is shown as
				// "17".
				TextBox_CustomX.Text = Convert.ToSingle(Session["CustomWidth"]).ToString();
				TextBox_CustomY.Text = Convert.ToSingle(Session["CustomHeight"]).ToString();
				// Selection here is by value, not index, so "i" has to match one of the item
				// values of the margins list.
				DropDownList_Margins.SelectedValue = (string)Session["MarginsUnit"];
				txtLeft.Text = Convert.ToSingle(Session["MgLeft"]).ToString();
				txtRight.Text = Convert.ToSingle(Session["MgRight"]).ToString();
				txtTop.Text = Convert.ToSingle(Session["MgTop"]).ToString();
				txtBottom.Text = Convert.ToSingle(Session["MgBottom"]).ToString();

				URL = Server.HtmlDecode(Request.QueryString["URL"]);
				// the Gantt charts, network diagram and resource graph keep their view URL: printsystem.aspx
				// maps it to their print page (GanttChartPrint, NetworkDiagramPrint, ResourceGraphPrint)
					URL = URL.Replace("TasksView","TasksViewPrint");
				// Zoom2 falls back to "1" when the query string has no zoom.
				Zoom2 = Request.QueryString["Zoom2"]==null ?"1" : Request.QueryString["Zoom2"];
				DisplayAutomatic ="none";
                // AdvancedPrint and AdvancedPrintTasksNotes are "none" unless their parameter is
                // present. The two RangeOnly fields work the other way and become "none" when
                // their parameter is present. So AdvancedPrintDateRangeOnly=1 gives "none" for the
                // date-range-only field, while the task-range field stays "''".
                AdvancedPrint = Request["AdvancedPrint"] == null ? "none" : "''";
                AdvancedPrintDateRangeOnly = Request["AdvancedPrintDateRangeOnly"] == null ? "''" : "none"; 
                AdvancedPrintTasksRangeOnly = Request["AdvancedPrintTasksRangeOnly"] == null ? "''" : "none";                 
                AdvancedPrintTasksNotes = Request["APrintNotes"] == null ? "none" : "''";
				
                // Without the AdvancedPrint parameter the advanced print button is not rendered.
                if(AdvancedPrint == "none") 
                {
					btnAdvancedPrint.Visible = false;
				}

                // The display style depends only on whether a Share parameter was sent.
                ShareView.Style.Add("display", Request["Share"] != null ? "'none'" : "none");
				ShareView.Text = Utils.LangValue(lang, "kFRMPageSetup_Share"); 

                // This is the same test that set AdvancedPrint. Only in this mode is the plan file
                // opened, so plain page setup does no file work.
                if(Request["AdvancedPrint"] != null) 
				{
					mppfile = Request.QueryString["mppfile"];
					// The out argument replaces the value just read from the query string with the
					// one OpenMppFile returns.
					mpp = Utils.OpenMppFile(this,ref mError,true,false,out mppfile);
				
					Velvario.ZENBETRO.Mpp.ViewData vd = mpp.ActiveViewData;

                    // Task lists are filled only on the first request, and not when the dialog
                    // covers a date range only.
                    if (!IsPostBack && Request["AdvancedPrintDateRangeOnly"] == null)
                    {
                        // count always equals i + 1, so each item's value is the task's 1-based
                        // position in AllTasks. The From and To lists therefore carry the same
                        // values.
                        Velvario.ZENBETRO.Mpp.Task[] tasks = Velvario.ZENBETRO.Mpp.MPPFile.ToArrayOfTasks(vd.AllTasks);
                        int count = 0;
                        for (int i = 0; i < tasks.Length; i++)
                        {
                            count += 1;

                            string strName = tasks[i].Name;
                            int level = tasks[i].OutlineLevel;
                            // Each outline level adds "..", so a task "Design" at level 2 is shown
                            // as "....Design".
                            for (int z = 0; z < level; z++)
                            {
                                strName = ".." + strName;
                            }
                            // The cut to 60 characters comes after the prefix is added, so deep
                            // tasks lose more of their own name.
                            if (strName.Length > 60)
                                strName = strName.Substring(0, 60);
                            // Two separate ListItem objects are created so that selecting an item
                            // in one list does not set the Selected flag of the other.
                            ListItem item = new ListItem(strName, count.ToString());
                            ListItem item2 = new ListItem(strName, count.ToString());

                            DropDownList_TaskRange_From.Items.Add(item);
                            DropDownList_TaskRange_To.Items.Add(item2);
                        }

                        // By default the range runs from the first task to the last. With three
                        // tasks, To selects index 2.
                        DropDownList_TaskRange_From.SelectedIndex = 0;
                        // The guard skips the To selection when the view has no tasks, since Count
                        // - 1 would be -1.
                        if ((DropDownList_TaskRange_To.Items.Count - 1) >= 0)
                            DropDownList_TaskRange_To.SelectedIndex = DropDownList_TaskRange_To.Items.Count - 1;
                    }

                    // Date boxes are filled only on the first request, so dates the user types
                    // survive postbacks.
                    if (!IsPostBack)
                    {
                        DateTime dtStart = mpp.ProjectHeader.StartDate;
                        DateTime dtEnd = mpp.ProjectHeader.FinishDate;

                        // Each date is split into separate day, month and year boxes: the project
                        // start fills the From boxes and the finish fills the To boxes.
                        DateTime dt = dtStart;
                        this.TextBox_DateRange_From_D.Text = dt.Day.ToString();
                        this.TextBox_DateRange_From_M.Text = dt.Month.ToString();
                        this.TextBox_DateRange_From_Y.Text = dt.Year.ToString();
                        this.TextBox_DateRange_To_D.Text = dtEnd.Day.ToString();
                        this.TextBox_DateRange_To_M.Text = dtEnd.Month.ToString();
                        this.TextBox_DateRange_To_Y.Text = dtEnd.Year.ToString();
                    }

				}

			}
			catch (System.Exception ex)
			{
				// Controls set before the failure keep their values, so the dialog can appear
				// partly filled alongside the error.
				mError = Utils.ErrorHandler("PrintSetup","Page_Load",ex);
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent attaches Page_Load to the Load event, and that is the only way the
		/// private handler runs. It is done before base.OnInit so the handler is in place before
		/// the page lifecycle continues.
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
