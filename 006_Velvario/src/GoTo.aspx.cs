/*
 * Lets the user jump to a task by its visible ID. The first request opens the project file, loads
 * the task list for the requested page of the active view, and stores the file, tasks, search
 * start position, query string and pagination in session. Every postback restores those values and
 * runs the search in btnOK_Click, which scans forward from the stored position for a task whose
 * VisibleID text equals the entered ID. A match goes through GoToTask, which saves the new
 * position, so pressing OK again finds the next task with that ID. A miss or bad input puts an
 * alert script in onload and resets the position to -1.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using Velvario.ZENBETRO.Mpp;
using Velvario.Web;

/// <summary>
///		Summary description for GoTo.
/// </summary>
public class GoTo : System.Web.UI.Page
{

	public MPPFile    mpp;
	public ViewData CView ;
	public Task[]  Tasks ;
	public bool    DoChangePageInView ;
	public int     TaskYOffsetInPage ;
	public int     PageIndex ;
	public int     PaginationSize ;
	public int     NumberOfPages ;
	public string mError ;
	protected string Title = "";
	protected string Message1 ;
	protected string Message2 ;
	protected string Message3 ;
	protected string Message4 ;

	protected Label Label_ID;
	protected TextBox TextBox_ID;
	protected Button btnOk;
	protected Button btnCancel;
	protected HtmlForm Form1;

	
	public int StartIndex = -1;	//per il GotoNext
	public string onload = "" ;
	public string query = "" ;

	protected string m_FoundTask = "Found the task (ID:%1) &quot;%2&quot;";


	public ArrayList VisibleTasks = new ArrayList();
    public Lang lang = new Lang();

	protected void Page_Load(object sender, System.EventArgs e)
	{
        Utils.LoadLanguage(ref lang, this);
        Title = Utils.LangValue(lang, "kFRMGoTo");

        btnOk.Text = Utils.LangValue(lang, "kOK_na");
        btnCancel.Text = Utils.LangValue(lang, "kCancel_na");
        Label_ID.Text = Utils.LangValue(lang, "kFRMGoTo_ID");
        Message1 = Utils.LangValue(lang, "kFRMGoTo_Message1");
        Message2 = Utils.LangValue(lang, "kFRMGoTo_Message2");
        Message3 = Utils.LangValue(lang, "kFRMGoTo_Message3");
        Message4 = Utils.LangValue(lang, "kFRMGoTo_Message4");

		if (!IsPostBack)
		{
			string filename;
            mpp = Utils.OpenMppFile(this, ref mError, true, false, out filename);

			this.CView = mpp.ActiveViewData;

			// PagIndex arrives 1-based and is made 0-based here; a missing parameter converts to 0
			// and so gives -1.
			this.PageIndex = Convert.ToInt32(Request["PagIndex"]) - 1;
			this.PaginationSize = Convert.ToInt32(Request["PagPerPage"]);

            // PageIndex and PaginationSize are passed by reference, so the values used below are
            // whatever the helper leaves in them.
            Utils.GetTasksForThisPage(this, this.CView, ref this.PageIndex, ref this.PaginationSize, out this.NumberOfPages, out this.VisibleTasks, false);
			this.Tasks = (Task[]) this.VisibleTasks.ToArray(typeof(Task));
			// The search starts from the first task on the current page, so StartIndex is set one
			// before it. For example, page 2 with 50 rows per page gives 99.
			this.StartIndex = this.PageIndex * this.PaginationSize - 1 ;
            btnOk.Enabled = (this.Tasks.Length > 0) ? true : false;
            this.query =  Request.QueryString.ToString();
			//messo qui perché ci sarà una query PostBack quando è cliccato il BOTTONE OttOntadue!!
			Session["GoTo_mpp"] = this.mpp ;
			Session["GoTo_Tasks"] = this.Tasks ;
			Session["GoTo_index"] = this.StartIndex ;
			Session["GoTo_query"] = this.query ;
			Session["GoTo_firsttime"] = true ;
			Session["GoTo_PagIndex"] = this.PageIndex ;
			Session["GoTo_PagPerPage"] = this.PaginationSize ;
		}
		else
		{
			mpp = (MPPFile) Session["GoTo_mpp"] ;
			Tasks = (Task[]) Session["GoTo_Tasks"] ;
			StartIndex = (int) Session["GoTo_index"] ;
			query = (string) Session["GoTo_query"] ;
			bool firsttime = (bool) Session["GoTo_firsttime"] ;
			Session["GoTo_firsttime"] = false ;
			PageIndex = (int) Session["GoTo_PagIndex"] ;
			PaginationSize = (int) Session["GoTo_PagPerPage"] ;
			// btnOK_Click goes on only when both arguments are null, as here, so the search runs
			// from Page_Load on each postback.
			btnOK_Click(null, null) ;
		}
	}

	protected DateTime GetDate()
	{
		return DateTime.Now ;
	}
	
	/// <summary>
	/// Treats index as a position across pages. With PaginationSize 50 and index 120, the page is
	/// 120 / 50 = 2 and the row on it is 120 % 50 = 20. If page 2 differs from the current page,
	/// onload becomes "GoToTask(20, 3);", and otherwise it becomes "GoToTask(20, -1);".
	/// </summary>
	public int GoToTask(int index)
	{
		StartIndex = index ;
		this.Session["GoTo_index"] = StartIndex ;

		int pageIndex = index / PaginationSize;
		if (pageIndex != this.PageIndex)
		{
			DoChangePageInView = true ;
			this.PageIndex = pageIndex;
			this.Session["GoTo_PagIndex"] = pageIndex;
		}
		
		// Sums the pixel heights of the target page's rows, from its first row up to but not
		// including index - 1.
		this.TaskYOffsetInPage = 0 ;
		for(int i = pageIndex*this.PaginationSize; i < index-1; i++)
		{
            this.TaskYOffsetInPage += Utils.HeightPixelsForTask(this.Tasks[i], this.mpp.ActiveViewData);
		}
		
		int localIndexOnPage = index % PaginationSize ;
		this.onload = "GoToTask(" + localIndexOnPage + ", " + (DoChangePageInView ? 1+pageIndex : -1) + ");" ;
		return 0 ;
	}

	protected void btnOK_Click(object sender, System.EventArgs e)
	{
			if (sender != null || e != null)
				return ;

			string textbox = this.TextBox_ID.Text;
			bool goPlus = true ; //Go forward

			// errno 1 means empty input and 2 means text that int.Parse rejects, including numbers
			// too large for int; a valid ID with no match reaches the final branch and shows
			// Message4.
			int errno = 0;
			if (textbox == string.Empty)
				errno = 1;
			else
			{
				try
				{
					int.Parse(textbox) ;
				}
				catch
				{
					errno = 2 ;
				}
			}
			if (errno == 0)
			{
				// Starts one past StartIndex, so a repeat search skips the last match; the
				// comparison is on text, so "07" does not match VisibleID 7.
				int i = StartIndex + ((goPlus) ? 1 : -1) ;
				while ((goPlus) ? (i < Tasks.Length) : (i >= 0))
				{
					String ID = "";
					ID = Tasks[i].VisibleID.ToString();
					if (textbox == ID)
					{
						GoToTask(i) ;	
						return ;
					}
					i += (goPlus) ? 1 : -1;
				}
			}
			
			if (errno == 1)
				this.onload = "javascript:alert('" + this.Message1 + "');" ;
			else if (errno == 2)
				this.onload = "javascript:alert('" + this.Message2 + "');" ;
			else if (errno == 3)
				this.onload = "javascript:alert('" + this.Message3 + "');" ;
			else
				this.onload = "javascript:alert('" + this.Message4 + "');" ;

			// With -1 stored, the next postback scans again from index 0.
			this.Session["GoTo_index"] = -1 ;
	}
	
}
