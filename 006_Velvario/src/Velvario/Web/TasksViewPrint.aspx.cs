/*
 * Renders a project's tasks as a print-ready series of fixed-size HTML paper sheets. Page_Load
 * reads paper size, orientation, margins and zoom from the request and saves them in the session.
 * It then opens the project file, and Initialize picks the task and date ranges. Draw subtracts
 * the margins, works out how many rows fit on a sheet, and adds one bordered table per sheet to
 * objHolder. The first pass draws task rows through the column collection; an optional second pass
 * prints each task's notes as plain text and can carry one task's notes over to the next sheet.
 * Any failure ends up in mError, which the generated page writes ahead of the sheets.
 */
namespace Velvario.Web
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Collections;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    using Velvario.ZENBETRO.Mpp;
    using Table = System.Web.UI.WebControls.Table;


    /// <summary>
    /// The generated page class derives from this one and assigns objHolder and Form1 while
    /// building its control tree; every printed sheet is added to objHolder.
    /// </summary>
    public class TasksViewPrint : System.Web.UI.Page
    {
        /// <summary>
        /// Estimated pixel width of one character. StringToFit multiplies string lengths by it
        /// instead of measuring text, and treats bold text as 10% wider.
        /// </summary>
        public static double CharMediumWidth = 6;

        public Lang lang=new Lang();
        protected string strProjectName="";
        protected string strLocation="";
        protected string strEmailLocation="";
        protected string ImagesPath="";
        protected string mppfile="";

        public StringBuilder sbDeadlines = new StringBuilder();
        MPPFile mpp=null;
        Task[] Tasks;
        TColumnCollection ColumnColl;
        TColumn _Column;

        protected bool SessionEnd=false;

        protected string mError="";

        public string pass;
        public Velvario.ZENBETRO.Mpp.ViewData CView = null;
        protected DateTime sdate;
        protected DateTime edate;
        protected DateTime cdate;
        protected int Zoom;
        // values passed by URL, used to draw paper document
        private int _pagewidth;
        /// <summary>
        /// _pagewidth and _pageheight start as the full sheet in pixels, set by SetPageSize. Draw
        /// then reduces them in place by the margins, so the margin deduction assumes it runs once
        /// per request.
        /// </summary>
        private int _pageheight;
        private int _hPages;
        private int _vPages;
        private float _mgLeft; 
        private float _mgRight;
        private float _mgTop;
        private float _mgBottom;

        private string[] mts=new string[]{"Jan","Feb","Mar","Apr","May","Jun","Jul","Aug","Sep","Oct","Nov","Dec"};
        /// <summary>
        /// Pixel sizes at 96 per inch, indexed by PaperSize. Width is read as [layout] and height
        /// as [1 - layout], so orientation 0 and 1 swap the two entries. The last row starts at
        /// zero and is filled from the custom inch sizes.
        /// </summary>
        private int[][] PageSizes=new int[][] {new int[]{1580,2230},new int[]{1125,1580},new int[]{790,1125},new int[]{559,790},new int[]{816,1340},new int[]{816,1050},new int[]{1050,1630},new int[]{0,0}};
        private int _PixelsPerInch = 96;
        /// <summary>
        /// These are only initial values; Page_Load replaces them with PaperSize (default 5) and
        /// PaperOrientation (default 1).
        /// </summary>
        private int _pagesize    = 6;
        private int _pagelayout  = 1;

        protected int TaskRangeFrom=0;
        /// <summary>
        /// Both bounds are counted positions that Draw maps to indexes in Tasks; -1 means "through
        /// the last task".
        /// </summary>
        protected int TaskRangeTo=-1;
		public bool ShowTaskNotes=false;
		/// <summary>
		/// Counts tasks with non-empty Notes met during the task-row pass and is decremented as
		/// each task's notes finish printing. The notes pass starts only while it is above zero.
		/// </summary>
		public int ShowTaskNotesLeft=0;
		/// <summary>
		/// -1 when nothing is pending; otherwise, how many of the current task's note lines still
		/// have to go on the next sheet.
		/// </summary>
		public int ShowTaskNotesLinesLeftForTask=-1;
		/// <summary>
		/// False during the task-row pass; Draw sets it once it switches to printing notes.
		/// </summary>
		public bool ShowTaskNotesShowTime=false;

        protected System.Web.UI.WebControls.PlaceHolder objHolder;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
            try
            {
                // This value is replaced by the out parameter of OpenMppFile on the next line but
                // one.
                mppfile = Request.QueryString["mppfile"];
                pass = Request["pass"]; 
                mpp = Utils.OpenMppFile(this, ref this.mError, true, true, out mppfile);
                CView = mpp.ActiveViewData;

                string lng = Request["lng"];
                Utils.LoadLanguage(ref this.lang, this, ref lng);

                // If the session has no EmailLocation, ToString throws and the load ends in the
                // catch below with no sheets drawn.
                this.strEmailLocation=Session["EmailLocation"].ToString();
                this.strLocation="../";
                this.ImagesPath=strLocation+"Images/";
                // Zoom falls back to the application-wide DefaultZoom; a Zoom2 parameter, when
                // present, overrides both on the next line.
                this.Zoom=int.Parse((Request.QueryString["Zoom"]==null?Application["DefaultZoom"].ToString():Request.QueryString["Zoom"]));
                this.Zoom=int.Parse((Request.QueryString["Zoom2"]==null?this.Zoom.ToString():Request.QueryString["Zoom2"]));

                // The orientation value doubles as an index into a PageSizes pair, so only 0 and 1
                // are usable.
                _pagesize    =    Request["PaperSize"]!=null?int.Parse(Request["PaperSize"]):5;
                _pagelayout  =    Request["PaperOrientation"]!=null?int.Parse(Request["PaperOrientation"]):1;
                Session["PaperSize"]=_pagesize;
                Session["PaperOrientation"]=_pagelayout;
                // Row 7 is the custom size, built from CustomWidth and CustomHeight given in
                // inches.
                if (_pagesize == 7)
                {
                    string cw = Request["CustomWidth"];
                    string ch = Request["CustomHeight"];
                    try 
                    {
                        // Example: CustomWidth 8.5 with orientation 1 stores 8.5 × 96 = 816 px in
                        // PageSizes[7][1], which is later read as the width.
                        PageSizes[_pagesize][1 - _pagelayout] = (int)(double.Parse(ch) * this._PixelsPerInch);
                        PageSizes[_pagesize][_pagelayout] = (int)(double.Parse(cw) * this._PixelsPerInch);
                    }
                    catch
                    {
                        // If either value is missing or unparsable, the sheet falls back to row 6
                        // and a notice is written ahead of the page.
                        _pagesize = 6;
                        Response.Write("There was an error getting the Custom sizes for the page. The default values will be used.");
                    }

                    // Sizes are converted back to inches for the session, so after a fallback the
                    // session holds row 6's dimensions.
                    Session["CustomWidth"] = Convert.ToString((double)PageSizes[_pagesize][_pagelayout] / this._PixelsPerInch);
                    Session["CustomHeight"] = Convert.ToString((double)PageSizes[_pagesize][1 - _pagelayout] / this._PixelsPerInch);
                }

                // Margins are in the unit named by MarginsUnit ("i", "c" or "m"); Draw converts
                // them to inches before turning them into pixels.
                _mgLeft      =    Request["MgLeft"]!=null?float.Parse(Request["MgLeft"]):0 ;
                _mgRight     =    Request["MgRight"]!=null?float.Parse(Request["MgRight"]):0;
                _mgTop       =    Request["MgTop"]!=null?float.Parse(Request["MgTop"]):0;
                _mgBottom    =    Request["MgBottom"]!=null?float.Parse(Request["MgBottom"]):0;


                Session["MgLeft"]=_mgLeft;
                Session["MgRight"]=_mgRight;
                Session["MgTop"]=_mgTop;
                Session["MgBottom"]=_mgBottom;
                Session["MarginsUnit"] = Request.QueryString["MarginsUnit"] == null ? "i" : Request.QueryString["MarginsUnit"];


                // The first argument is x (width) and the second is y (height), picked from the
                // pair according to orientation.
                this.SetPageSize(this.PageSizes[_pagesize][_pagelayout], this.PageSizes[_pagesize][1 - _pagelayout]);
                //                                                             x                                        y
                this.Initialize();
                this.Draw();
            }
            catch (Exception Exc)
            {
                // Encoded because the form writes mError straight into the HTML output.
                mError="Page_Load: "+HttpUtility.HtmlEncode(Exc.Message);
            }
		}

        public void SetPageSize(int _width, int _height)
        {
            this._pagewidth = _width;
            this._pageheight = _height;
        }
		
		private void Initialize()
		{
			try
			{
                this.strProjectName=mpp.ProjectHeader.ProjectTab;
                
                // Draw indexes this array directly, and Tasks[0] supplies the outline level that
                // indentation is measured from.
                this.Tasks = MPPFile.ToArrayOfTasks(mpp.AllTasks);
                if (Request.QueryString["TaskRangeFrom"] != null) this.TaskRangeFrom = int.Parse(Request.QueryString["TaskRangeFrom"]);
                if (Request.QueryString["TaskRangeTo"]   != null) this.TaskRangeTo   = int.Parse(Request.QueryString["TaskRangeTo"]);
                this.sdate=mpp.ProjectHeader.StartDate;
                this.edate=mpp.ProjectHeader.FinishDate;
				Utils.SetTime000(ref this.sdate);
				Utils.SetTime000(ref this.edate);

				// Range dates are expected as day/month/year split on '/'. A value that doesn't
				// parse is ignored, and the project's own start or finish date stays.
				if (Request.QueryString["DateRangeFrom"]!=null)
				{
					string				sDate=Request.QueryString["DateRangeFrom"];
					char[]				chDate={'/'};
					string[]			sDates=sDate.Split(chDate);
					DateTime			DT;
					try
					{
						// Parts are read in reverse, so parts[2] is the year, parts[1] the month
						// and parts[0] the day.
						DT = new DateTime(int.Parse(sDates[2]),int.Parse(sDates[1]),int.Parse(sDates[0]));
						this.sdate =DT;
					}
					catch
					{
					} //bad date format
				}
				if (Request.QueryString["DateRangeTo"]!=null)
				{
					string				sDate=Request.QueryString["DateRangeTo"];
					char[]				chDate={'/'};
					string[]			sDates=sDate.Split(chDate);
					DateTime			DT;
					try
					{
						DT = new DateTime(int.Parse(sDates[2]),int.Parse(sDates[1]),int.Parse(sDates[0]));
						this.edate =DT;
					}
					catch
					{
					} //bad date format
				}

				// The timeline starts at the (possibly overridden) range start.
				cdate=sdate;
                // A missing parameter gives false; text other than true or false throws and is
                // reported through mError.
                ShowTaskNotes = Convert.ToBoolean(Request["TaskNotes"]);
			}
			catch (Exception Exc)
			{
				mError=Utils.ErrorHandler("TasksViewPrint","Initialize",Exc);
			}
		}

		/// <summary>
		/// Builds every sheet. Pages are first filled with task rows from the start to the end of
		/// the task range. If notes are requested and any task has notes, the range is walked again
		/// and notes are printed until it runs out. Each sheet is wrapped in margin spacers and a
		/// footer.
		/// </summary>
		protected void Draw()
		{
			// The column collection supplies both the header cells and each task's data cells for
			// the current view.
			TColumnCollection		columns=new TColumnCollection(this,mpp,this.CView);
			columns.Print_Start();
			
			int						count=0;
            DateTime[] deadlines = new DateTime[Tasks.Length];
            for (int i = 0; i < Tasks.Length; i++)
            {
                deadlines[i] = (DateTime)Tasks[i].Deadline;
            }

            // Maps the requested counted range to array indexes. With TaskRangeTo = -1 the end
            // index becomes the last task.
            int TaskRangeFromReal=0;
			int TaskRangeToReal=TaskRangeTo==-1?Tasks.Length-1:0;
			
            int cpt=0;
            // cpt always equals i, so the counter is reset at index TaskRangeFrom. The end index
            // is set when count reaches TaskRangeTo - TaskRangeFrom. Example: From 2, To 5 gives
            // count 0 at i = 2, 3 at i = 5, so the end index is 5.
            for (int i = 0; i < Tasks.Length; i++)
			{
			    if (cpt==TaskRangeFrom)
			    {
			        TaskRangeFromReal = i;
			        count = 0;
			    }
			    if ((TaskRangeTo!=-1 && count==TaskRangeTo-TaskRangeFrom) || TaskRangeTo==-1)
			        TaskRangeToReal = i;

                count ++; 
                cpt ++; 
			}

			// With an explicit end, count becomes the inclusive size of the range (From 2, To 5 →
			// 4 rows); otherwise it is the number of tasks from TaskRangeFrom onward.
			if (TaskRangeTo!=-1)
				count=TaskRangeTo-TaskRangeFrom+1;

			// Pixel width of one timeline column, 20 at zoom 6 and above; it also sets numColumns
			// below.
			float widthChar=16;
			if (this.Zoom>=6) widthChar=20;
            float incrementor = Utils.GetIncrementor(this.Zoom, widthChar); // zoom which determines the incrementor 
            float incrementorUnitToAdd = Utils.GetIncrementorUnitToAdd(this.Zoom); // unit to add for incrementation

            // Converts margin values to inches: centimetres divide by 2.54, millimetres by 25.4.
            double valueCorrectorAccordingToMarginUnit = 1;
            if (Request.QueryString["MarginsUnit"] != null)
            {
                if (Request.QueryString["MarginsUnit"] == "c")
                    valueCorrectorAccordingToMarginUnit = 1 / 2.54;
                if (Request.QueryString["MarginsUnit"] == "m")
                    valueCorrectorAccordingToMarginUnit = 1 / 2.54 / 10;
            }

            // The margins are scaled by 1.09 raised to the average margin in inches (at least
            // 0.5), then 10 px more is removed. Example: left and right 1 in each → 2 × 96 × 1.09¹
            // = 209 px, plus 10 = 219 px off the width.
            _pagewidth -= (int)((_mgLeft + _mgRight) * this._PixelsPerInch * valueCorrectorAccordingToMarginUnit * Math.Pow(1.090, Math.Max(0.5, (_mgLeft + _mgRight) / 2 * valueCorrectorAccordingToMarginUnit))) + 10;
            _pageheight -= (int)((_mgTop + _mgBottom) * this._PixelsPerInch * valueCorrectorAccordingToMarginUnit * Math.Pow(1.090, Math.Max(0.5, (_mgTop + _mgBottom) / 2 * valueCorrectorAccordingToMarginUnit))) + 10;

            // Near-zero margins lose 10 more px; with zero margins the total deduction is 20 px.
            if ((_mgTop + _mgBottom) / 2 * valueCorrectorAccordingToMarginUnit <= 0.251)
                _pageheight -= 10;
            if ((_mgLeft + _mgRight) / 2 * valueCorrectorAccordingToMarginUnit <= 0.251)
                _pagewidth -= 10;

            // -------------------------------------------------
            int rowHeight = 20;
			int notesHeight=30; int footerHeight=30;

            TimeSpan ts = edate.Subtract(sdate);
            double cntDays = Math.Ceiling(ts.Days * 1.0);

			int pixMin=Utils.GetPixels2(cdate,incrementor,sdate); //start date--> no extra stuff

			this._hPages = 1;
            // Rows left after 15 px, a 30 px header and a 30 px footer, minus one. Example: height
            // 1030 → (1030 − 75) / 20 = 47.75 → 47 − 1 = 46 rows.
            int taskRowsPerPage = ((int) Math.Floor((_pageheight-15-notesHeight-footerHeight)/(rowHeight * 1.0))) - 1;
            // Ceiling division: 100 tasks at 46 rows per sheet → 2 full sheets + 1 = 3.
            this._vPages = ((count % taskRowsPerPage) == 0 ? 0 : 1) + count / taskRowsPerPage;
            if (_vPages < 1) this._vPages = 1;
            // Example: a 1610 px width at 16 px per column → 100.6, rounded up to 101 columns.
            int numColumns=(int)Math.Ceiling(this._pagewidth/widthChar);

			int LocaltaskRowsPerPage=0;
            int currentStart = TaskRangeFromReal;
            int currentFinished = -1;
            DateTime currentEndDate = cdate;
            if (this.Zoom <=3) currentEndDate.AddDays((int)Math.Ceiling(incrementorUnitToAdd * numColumns));
            else currentEndDate.AddMonths((int)Math.Ceiling(incrementorUnitToAdd * numColumns));

            Table mainTable = new Table();

			int pageNumber=0;
			int MainCounter=0;

			// Keeps going while task rows remain. After that it continues only when notes were
			// requested and some task had notes, then runs the notes pass over the same range
			// until it is used up again.
			while (currentStart <= TaskRangeToReal || (ShowTaskNotes && ((currentStart > TaskRangeToReal && !ShowTaskNotesShowTime && this.ShowTaskNotesLeft > 0) || (currentStart <= TaskRangeToReal && ShowTaskNotesShowTime))))
			{
				// The first time the task pass runs out, the loop switches to notes mode and
				// rewinds to the start of the range.
				if (ShowTaskNotes && currentStart > TaskRangeToReal && !ShowTaskNotesShowTime)
				{
					ShowTaskNotesShowTime=true;
					currentStart = TaskRangeFromReal;
					currentFinished = -1;
				}

                currentEndDate = cdate;
                if (this.Zoom <= 3) currentEndDate.AddDays((int)Math.Ceiling(incrementorUnitToAdd * numColumns));
                else currentEndDate.AddMonths((int)Math.Ceiling(incrementorUnitToAdd * numColumns));

				// Runs exactly once, so each pass of the while loop emits one sheet.
				for (int vpIterator=0; vpIterator<1; vpIterator++)
				{
            mainTable = new Table();
			// Each sheet forces a print page break after it; the break is removed from the last
			// sheet once the loop ends.
			mainTable.Style.Add("page-break-after","always");
            mainTable.CellPadding = 0;
            mainTable.CellSpacing = 0;
            mainTable.BorderWidth = Unit.Parse("0px");

            // first draw the top margins 
			TableRow tr  = new TableRow();
            TableCell td = new TableCell();
            td.ColumnSpan = 2;
            System.Web.UI.WebControls.Image img = new System.Web.UI.WebControls.Image();
            img.ImageUrl = ImagesPath + "pix.gif";
            img.Width = Unit.Parse("1px");
            // The top margin is drawn as a transparent spacer image; e.g. 0.5 in → 48 px tall.
            img.Height = Unit.Parse(Convert.ToString((int)(_mgTop * this._PixelsPerInch * valueCorrectorAccordingToMarginUnit)) + "px");
            img.BorderWidth = Unit.Parse("0px");
            td.Controls.Add(img);
            tr.Cells.Add(td);
            mainTable.Rows.Add(tr);

			// create tr for left and paper size table
			tr  = new TableRow();

			// create td for left margin
			td = new TableCell();
            img = new System.Web.UI.WebControls.Image();
            img.ImageUrl = ImagesPath + "pix.gif";
            img.Width = Unit.Parse(Convert.ToString((int)(_mgLeft * this._PixelsPerInch * valueCorrectorAccordingToMarginUnit)) + "px");
            img.Height = Unit.Parse("1px");
            img.BorderWidth = Unit.Parse("0px");
            td.Controls.Add(img);
            tr.Cells.Add(td);
			
			// create td for paper size
			td = new TableCell();
			// create table for paper - with defined width and height
			Table innerTable = new Table();
			// The bordered inner table takes the sheet size that remains after the margin
			// deduction.
			innerTable.Width = Unit.Parse(_pagewidth.ToString() + "px");
            innerTable.Height = Unit.Parse(_pageheight.ToString() + "px");
            innerTable.CellPadding = 0;
            innerTable.CellSpacing = 0;
            innerTable.BorderWidth = Unit.Parse("1px");
            innerTable.BorderColor = Color.Black;
			// create tr and td for paper tasks table
			TableRow innerTR  = new TableRow();
			TableCell innerTD = new TableCell();
            innerTD.VerticalAlign = VerticalAlign.Top;
			// now create the inner table containing the tasks
			// and add it to the td
            Table tasksTable = new Table();
            tasksTable.Width = Unit.Parse("100%");
            tasksTable.CellPadding = 0;
            tasksTable.CellSpacing = 0;

            LocaltaskRowsPerPage = taskRowsPerPage;
            TableRow row;
	            
			if (!ShowTaskNotesShowTime)
			{
				if (vpIterator >= 0)
				{
                try
                {
                // HEADER
                try
                {
                    // Header row of column titles, built from the same column collection as the
                    // data cells.
                    if (MainCounter >= 0)
                    {
                        row = new TableRow();
                        row.ID = "item_0";
                        row.Height = Unit.Parse(notesHeight.ToString() + "px");
                        foreach (TColumn column in columns)
                            row.Cells.Add(column.Title_ToCell());
                        tasksTable.Rows.Add(row);
                    }
				}
                catch (Exception E)
                {
                    throw new Exception("Header:"+E.Message); 
                }


                // TASKS - TASKS - TASKS - TASKS - TASKS - TASKS - TASKS - TASKS - TASKS - TASKS - TASKS - TASKS 
                
                // Redefine TaskRangeToReal

                currentFinished = currentStart;
                // Counts how many tasks fit on this sheet, stopping at the row limit, the array
                // end or the range end.
                int num_tasks = 0;
                for (int i = 0; i < LocaltaskRowsPerPage; i++)
                {
                    if (currentFinished + num_tasks >= Tasks.Length)
                        break;

                    if (currentFinished + num_tasks > TaskRangeToReal)
                        break;


                    num_tasks++;
                } //for (int i = 0; i < LocaltaskRowsPerPage; i++)

                // currentFinished becomes currentStart + num_tasks. The row loop below includes
                // that index, and the next sheet starts one past it.
                currentFinished += Math.Max(0,num_tasks);

				// Indentation is measured relative to the first task's outline level.
				int OutlineLevelCurrent=Tasks[0].OutlineLevel;
                for (int i = currentStart; (i <= ((currentFinished < Tasks.Length) ? currentFinished : Tasks.Length - 1) && (i <= TaskRangeToReal)); i++)//row ---------
                {
                    bool isNull = Tasks[i].IsNull;
                    bool summary = (bool)Tasks[i].Summary;

						int      OutlineLevelDifference=Tasks[i].OutlineLevel-OutlineLevelCurrent;

                        // Tasks with notes are tallied here so the notes pass knows it has
                        // something to print.
                        if (Tasks[i].Notes!="")
                        {
                            ShowTaskNotesLeft++;
                        }

                        System.Web.UI.WebControls.Image spacerImg = new System.Web.UI.WebControls.Image();
                        System.Web.UI.WebControls.Image spacerImg2 = new System.Web.UI.WebControls.Image();

                        // Indent is 16 px per outline level below the first task; e.g. level 3
                        // against level 1 → 32 px.
                        if (OutlineLevelDifference>0) 
                        {
                            spacerImg = new System.Web.UI.WebControls.Image();
                            spacerImg.ImageUrl = ImagesPath + "pix.gif";
                            spacerImg.Width = Unit.Parse(Convert.ToString(16 * OutlineLevelDifference) + "px");
                            spacerImg.Height = Unit.Parse("18px");
                            spacerImg.BorderWidth = Unit.Parse("0px");
                            spacerImg.ImageAlign = ImageAlign.Left;
                        }

                        spacerImg2 = new System.Web.UI.WebControls.Image();
                        spacerImg2.ImageUrl = ImagesPath + "pix.gif";
                        spacerImg2.Width = Unit.Parse("16px");
                        spacerImg2.Height = Unit.Parse("18px");
                        spacerImg2.BorderWidth = Unit.Parse("0px");
                        spacerImg2.ImageAlign = ImageAlign.Left; 

                        row = new TableRow();
                        row.ID = "item_" + i.ToString();
                        if (summary) row.CssClass = "BoldText";
                        row.Height = Unit.Parse(rowHeight.ToString() + "px");
                        
                        TextStyle style = null;
                        Format colstyle = null;
                        try
                        {
                            // The style is chosen in order: milestone (index 5), then summary (4),
                            // then project summary or subproject (14), each overriding the
                            // previous match. Only if none apply is it critical (3) or normal (2).
                            if (mpp != null)
                                colstyle = (Format)Tasks[i].Styles[mpp.ActiveViewData.Name];

                            if (colstyle != null)
                            {
                                if ((bool)Tasks[i].Milestone) style = (TextStyle)colstyle.TextStyles[5];
                                if ((bool)Tasks[i].Summary) style = (TextStyle)colstyle.TextStyles[4];
                                if (Tasks[i].UniqueID == 0 || Tasks[i].IsSubproject) style = (TextStyle)colstyle.TextStyles[14];
                                if (style == null)
                                {
                                    if ((bool)Tasks[i].Critical)
                                        style = (TextStyle)colstyle.TextStyles[3];
                                    else
                                        style = (TextStyle)colstyle.TextStyles[2];
                                }
                            }
                        }
                        catch(Exception E)
                        {
                            // Errors are re-thrown with a section prefix so mError shows which
                            // part of the sheet failed.
                            throw new Exception("Styles:" + E.Message); 
                        }

                        Format Taskstyle = (Format)Tasks[i].Styles[TextSource.TaskName];
                        // Each column renders its own cell for this task; the index i is passed
                        // along as well.
                        foreach (TColumn column in columns)
                            row.Cells.Add(column.Data_ToCell(Tasks[i], i));

                        tasksTable.Rows.Add(row);
                    }//~for
                }//~try
                catch(Exception E)
                {
                    throw new Exception("Task panel: "+E.Message); 
                }
				} //~show time
			}

			else
				// NOTES - NOTES - NOTES - NOTES - NOTES - NOTES - NOTES - NOTES - NOTES - NOTES - NOTES - NOTES
			{
                try
                {
                    // The footer grows to 50 px in notes mode, and the variable keeps that value
                    // for every later sheet.
                    footerHeight = 50;
                    // stringtofit the task name and then task notes
                    // if notes longer than a line then split into multiple lines
                    // see how many lines we can fit into page
                    // loop through task notes until we run out of space (left into page)

                    int i = currentStart;
                    int taskRowsCounter = 0;
                    for (; i <= TaskRangeToReal; i++)
                    {
                        string taskNotes = Tasks[i].Notes;

                        if (taskNotes != "" && taskNotes != null)
                        {
                            // Notes are stored as RTF; a Windows Forms RichTextBox turns them into
                            // plain text.
                            RichTextBox box = new RichTextBox();
                            box.Rtf = taskNotes;
                            taskNotes = box.Text;
                            box.Dispose();

                            //calculate the required lines for the notes
                            ArrayList lines = new ArrayList();
                            // The first line is the task name, fitted with the bold width factor
                            // into the sheet width minus the 30 px ID column and 10 px.
                            lines.Add(StringToFit(Tasks[i].Name, _pagewidth - 30 - 10, true));
                            string[] taskNotesSplit = taskNotes.Split('\n');

                            for (int k = 0; k < taskNotesSplit.Length; k++)
                            {
                                while (true)
                                {
                                    // A paragraph is wrapped by repeatedly fitting its head and
                                    // removing what was used. Example: at 1570 px the fit keeps
                                    // 259 characters plus "..."; the dots are cut and those 259
                                    // characters are removed from the paragraph.
                                    string line = StringToFit(taskNotesSplit[k], _pagewidth - 30 - 10);
                                    if (line != taskNotesSplit[k] && line.Length>=3)
                                        line = line.Remove(line.Length - 3, 3); //cut '...' out

                                    lines.Add(line);
                                    // An empty paragraph still adds one empty line, so blank lines
                                    // in the notes are kept.
                                    taskNotesSplit[k] = taskNotesSplit[k].Remove(0, Math.Min(taskNotesSplit[k].Length, line.Length));
                                    if (taskNotesSplit[k].Length <= 0)
                                        break;
                                }
                            }
							int				startAt = (ShowTaskNotesLinesLeftForTask==-1)?0:(lines.Count-ShowTaskNotesLinesLeftForTask);
                            int j;
                            for (j = startAt; j < lines.Count; j++)
                            {
                                row = new TableRow();
                                // Note rows are 15 px (three quarters of a task row).
                                row.Height = (Unit)((rowHeight * 3) / 4);
                                // Stops when the next row would pass the space above the footer;
                                // e.g. 1030 − 50 = 980 px fits 65 rows, and the 66th breaks out.
                                if ((1 + taskRowsCounter) * (int)(row.Height.Value) > _pageheight - footerHeight)
                                {
									// Steps j back to the last line actually written, so the
									// pending count below is exact.
									j--;
                                    break;
                                }

                                TableCell cell = new TableCell();
								cell.Width = (Unit)30;
                                // Only the task-name line shows the task's visible ID and is bold.
                                cell.Text = (j == 0) ? Tasks[i].VisibleID.ToString() : "";
								cell.Font.Size=(FontUnit)(8);
                                row.Cells.Add(cell);

                                cell = new TableCell();
                                cell.Text = HttpUtility.HtmlEncode((string)lines[j]);
								cell.Font.Size=(FontUnit)(8);
                                if (j == 0) cell.Font.Bold = true;
                                row.Cells.Add(cell);
                                tasksTable.Rows.Add(row);
                                taskRowsCounter++;
                            }

                            // If every line was written, this task no longer counts as pending.
                            if (j >= lines.Count)
							{
								ShowTaskNotesLeft--;
								ShowTaskNotesLinesLeftForTask=-1;
							}
							else
							{
								// Lines after j wait for the next sheet. Breaking here keeps i on
								// this task so it is resumed.
								ShowTaskNotesLinesLeftForTask=lines.Count-j-1;
								break;
							}
                        }
                    }
					// On a split, the next sheet starts at the same task again (i - 1 + 1);
					// otherwise it starts after the last task scanned.
					if (ShowTaskNotesLinesLeftForTask==-1)
						currentFinished = i;
					else
						currentFinished = i - 1;
                }
                catch (Exception E)
                {
                    throw new Exception("Notes: "+E.Message); 
                }
			}

            innerTD.Controls.Add(tasksTable);
            innerTR.Cells.Add(innerTD);
            innerTable.Rows.Add(innerTR);
            


            // now add the footer
            // this is a table area
            // create a td whose vertical alignment is bottom
            // create a table with static height and width

            if (footerHeight > 0)
            {
                // The footer is a bordered table: project name and today's date on the left, a
                // second cell on the right, and a centred page number below.
                System.Web.UI.WebControls.Image image = new System.Web.UI.WebControls.Image();
                // create tr for the footer table
                innerTR = new TableRow();

                innerTD = new TableCell();
                innerTD.VerticalAlign = VerticalAlign.Bottom;
                innerTD.Height = Unit.Parse(Convert.ToString(footerHeight) + "px");


                Table t = new Table();
                t.Width = Unit.Parse("100%");
				t.Height=Unit.Parse(Convert.ToString(footerHeight)+"px");
                t.CellPadding = 0;
                t.CellSpacing = 0;
                t.BorderWidth = Unit.Parse("1px");
                t.BorderColor = Color.Black;
				

                TableRow tr2 = new TableRow();
                TableCell td2 = new TableCell();
                td2.CssClass = "NormalText";
                // The left footer cell takes the sheet width divided by 3.5; e.g. 1610 px → 460
                // px. The text in it is fitted to that width.
                td2.Width = Unit.Parse(Convert.ToString((int)(_pagewidth / 3.5)) + "px");


                td2.Text = "&nbsp;" + HttpUtility.HtmlEncode(StringToFit("Project: " + mpp.ProjectHeader.ProjectTab, (int) td2.Width.Value)) + "<BR>&nbsp;" + HttpUtility.HtmlEncode(StringToFit("Date: " + Utils.FormatDate(DateTime.Today,lang), (int) td2.Width.Value)); 
				tr2.Cells.Add(td2);

				int			TheWidth=_pagewidth-(int)(_pagewidth/3.5);
				int			TheHeight=footerHeight-20;
                // The legend image is requested from GenerateImage.aspx at the size of the
                // remaining footer area.
                image.ImageUrl = "GenerateImage.aspx?What=GanttLegend&Width=" + TheWidth.ToString()+ "&Height=" + TheHeight.ToString();
				image.Width=Unit.Parse(TheWidth.ToString()+"px");
				image.Height=Unit.Parse(TheHeight.ToString()+"px");

                td2 = new TableCell();
                td2.CssClass = "NormalText";
                td2.Width = Unit.Parse(Convert.ToString(_pagewidth - (int)(_pagewidth / 3.5)) + "px");
                tr2.Cells.Add(td2);

                t.Rows.Add(tr2);
                //-----------------------------

                tr2 = new TableRow();

                td2 = new TableCell();
                td2.ColumnSpan = 2;
                td2.Height = Unit.Parse("20px");
                td2.CssClass = "NormalText";
                td2.HorizontalAlign = HorizontalAlign.Center;
                // Page numbers keep counting through both the task pass and the notes pass.
                td2.Text = "Page " + (++pageNumber) ;
                tr2.Cells.Add(td2);

                t.Rows.Add(tr2);

                //-----------------------------

                innerTD.Controls.Add(t);

                // Add tds to table
                //-----------------------------
                innerTR.Cells.Add(innerTD);


                //-----------------------------
                // Add tds to table
                innerTable.Rows.Add(innerTR);
            }
            // here i add the table to the paper td
            td.Controls.Add(innerTable);
			// and the paper td to the paper tr
			tr.Cells.Add(td);
			// and the paper tr to the paper table
			mainTable.Rows.Add(tr);

			// now draw the bottom margins 
            tr = new TableRow();
            td = new TableCell();
            td.ColumnSpan = 2;
            img = new System.Web.UI.WebControls.Image();
            img.ImageUrl = ImagesPath + "pix.gif";
            img.Width = Unit.Parse("1px");
            img.Height = Unit.Parse(Convert.ToString((int)(_mgBottom * this._PixelsPerInch * valueCorrectorAccordingToMarginUnit)) + "px");
            img.BorderWidth = Unit.Parse("0px");
            td.Controls.Add(img);
            tr.Cells.Add(td);
            mainTable.Rows.Add(tr);
			// add the table to the page
			objHolder.Controls.Add(mainTable);
				}
            // Advances to the first task after the last one placed on this sheet.
            currentStart = currentFinished + 1;
			MainCounter++;
        }

		
		// Removes the page break from the last sheet so no blank page follows it when printed.
		mainTable.Style.Remove("page-break-after");
		}

		/// <summary>
		/// Returns s unchanged when its estimated width is below width. Otherwise it cuts s down to
		/// the longest head that, plus two character widths for the dots, still fits. Widths of
		/// 12–17 px give an empty string, and widths under 12 px give the first character plus
		/// "...".
		/// </summary>
		public static string StringToFit(string s, int width)
		{
			if (s.Length==0) return s;
            if (s.Length * CharMediumWidth < width) return s;
			int i = s.Length;
            // Example: width 1570 stops at i = 259, because 261 × 6 = 1566 fits and 262 × 6 does
            // not.
            for (; i >= 0 && (i + 2) * CharMediumWidth > width; i--) ;
            if (i == 0) return "";
            return s.Substring(0, Math.Max(1, i)) + "...";
		}

		/// <summary>
		/// Same fitting as above, with every character taken as 10% wider when bold is true.
		/// </summary>
		public static string StringToFit(string s, int width, bool bold)
        {
            if (s.Length == 0) return s;
            if (s.Length * CharMediumWidth*(bold?1.10:1) < width) return s;
			int i = s.Length;
            while (i >= 0 && ((i + 2) * CharMediumWidth*(bold ? 1.10 : 1) > width))
                i--;
			if (i == 0) return "";
            return s.Substring(0, Math.Max(1, i)) + "...";
		}

		#region Web Form Designer generated code
		/// <summary>
		/// The generated page class turns off automatic event wiring, so Page_Load runs only
		/// because it is attached to Load here.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
