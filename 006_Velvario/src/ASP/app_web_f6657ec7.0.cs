/*
 * Two page handlers in the ASP namespace. views_taskusageview_aspx renders a paged task-usage
 * grid: pager links at top and bottom, a two-week date header, then one row per task or resource
 * with 14 columns of summed hours, reading its data from fields of its Velvario.Web.TaskUsageView
 * base. views_calendarviewimage_aspx only builds a static control tree: a resource-backed head
 * literal, an empty post form and closing markup. Both classes cache their string resource and
 * file dependencies in static fields on the first construction, and reuse them in
 * FrameworkInitialize on every request.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class views_taskusageview_aspx : Velvario.Web.TaskUsageView, IHttpHandler {
        
        /// <summary>
        /// Shared by all instances of this page, so the resource and dependency setup in the
        /// constructor runs only while this is still false.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's string resource; FrameworkInitialize attaches it, and
        /// WriteUTF8ResourceString reads from it by offset and length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list built once in the constructor and added to every instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public views_taskusageview_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Views/taskusageview.aspx";
            // The static flag is set only after both statics are assigned, so later instances skip
            // the resource read and reuse the cached values.
            if ((global::ASP.views_taskusageview_aspx.@__initialized == false)) {
                global::ASP.views_taskusageview_aspx.@__stringResource = this.ReadStringResource();
                // The page's own markup and code file, plus the zoom page and its code file.
                dependencies = new string[4];
                dependencies[0] = "~/Views/taskusageview.aspx";
                dependencies[1] = "~/Views/zoom.aspx";
                dependencies[2] = "~/Views/Zoom.aspx.cs";
                dependencies[3] = "~/Views/TaskUsageView.aspx.cs";
                global::ASP.views_taskusageview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.views_taskusageview_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmTaskUsageView() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.frmTaskUsageView = @__ctrl;
            @__ctrl.ID = "frmTaskUsageView";
            @__ctrl.Method = "post";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderfrmTaskUsageView));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the whole grid into the form in one pass and shares cdate, mDisplay, i and edate
        /// with the base class. Steps run in a fixed order: top pager, header (which fills
        /// workDay), data rows (which read workDay), bottom pager, then the sb buffer.
        /// </summary>
        private void @__RenderfrmTaskUsageView(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n\t\t\r\n\t\t<div align=\"center\">\r\n\t\t<span id=\"tasks\">\r\n\t\t\r\n\t\t");
            // The error block is written only when mError is non-empty.
            if ((this.mError != "")) {
                @__w.Write("\r\n\t\t<font color=\"red\" face=\"Verdana\" size=\"-1\">\r\n\t\t\t");
                @__w.Write(this.mError);
                @__w.Write("\r\n\t\t</font>\r\n\t\t");
            }
            this.WriteUTF8ResourceString(@__w, 58620, 552, true);
            @__w.Write(this.ImagesPath);
            @__w.Write("pix.gif\' width=\'1\' height=\'18\' border=\'0\' /></td>\r\n\t\t\t<td class=\"Header3\">\r\n\t\t\t\t<div id=\"pgTop\">\r\n\t\t\t\t&nbsp;&nbsp;&nbsp;");
            @__w.Write(this.m_Pages);
            @__w.Write("&nbsp;&nbsp;&nbsp;\r\n\t\t\t\t");
            // DayOfWeek counts Sunday as 0, so subtracting it moves back to the Sunday of sdate's
            // week; for a Wednesday this subtracts 3 days.
            this.mDisplay = this.sdate.AddDays(((double)(-1 * System.Convert.ToInt32(this.sdate.DayOfWeek))));
            this.i = 0;
            // One link per page. Each link is labelled with its page's start date and passes CPage
            // plus the current query string with any existing CPage removed.
            for (; (this.i < this.mPages); this.i = (this.i + 1)) {
                int num;
                num = this.Zoom;
                int num2;
                // Days spanned by one page at each zoom level: 14 columns times 1, 3, 7 or 28 days
                // per column. Any other zoom falls back to 14.
                switch (num) {
                    case 1:
                        num2 = 14;
                        break;
                    case 2:
                        num2 = 42;
                        break;
                    case 3:
                        num2 = 98;
                        break;
                    case 4:
                        num2 = 392;
                        break;
                    default:
                        num2 = 14;
                        break;
                }
                @__w.Write("\r\n\t\t\t\t\t\t<a href=\"TaskUsageView.aspx?CPage=");
                @__w.Write(this.i);
                @__w.Write("&");
                global::System.Web.UI.HtmlTextWriter __parser_tmp1 = @__w;
                global::System.Web.HttpRequest __parser_tmp2 = this.Request;
                string[] __parser_tmp3 = new string[1];
                __parser_tmp3[0] = "CPage";
                __parser_tmp1.Write(Velvario.Web.Utils.QueryStringWithout(__parser_tmp2, __parser_tmp3));
                @__w.Write("\" style=\"color: ");
                // mCurrentPage is a string, so the current page is found by comparing it with the
                // loop index as text.
                @__w.Write(((this.i.ToString() == this.mCurrentPage) 
                                ? "blue" : "black"));
                @__w.Write(";\"\r\n\t\t\t\t\t\t\t\t><b>");
                @__w.Write(this.FDS(this.mDisplay));
                @__w.Write("</b></a>&nbsp;&nbsp;&nbsp;\r\n\t\t\t\t");
                // At Zoom 2 each link's date is 42 days after the previous one.
                this.mDisplay = this.mDisplay.AddDays(num2);
            }
            @__w.Write("\r\n\t\t\t\t</div>\t\t\t\r\n\t\t\t</td>\r\n\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td width=\"1%\" align=\"center\" nowrap class=\"Header3\">&nbsp;#&nbsp;</td>\r\n\t\t\t<td width=\"15%\" align=\"center\" nowrap class=\"Header3\">&nbsp;");
            @__w.Write(this.m_Name);
            @__w.Write("&nbsp;</td>\r\n\t\t\t<td width=\"14%\" align=\"center\" nowrap class=\"Header3\">&nbsp;");
            @__w.Write(this.m_Work);
            @__w.Write("&nbsp;</td>\r\n\t\t\t<td width=\"14%\" align=\"center\" nowrap class=\"Header3\">&nbsp;");
            @__w.Write(this.m_Details);
            @__w.Write("&nbsp;</td>\r\n\t\t\t<td bgcolor=\"");
            // Calls ToString on the session value directly, so header_backcolor must be present in
            // the session or this throws.
            @__w.Write(this.Session[@"header_backcolor"].ToString());
            this.WriteUTF8ResourceString(@__w, 59172, 284, true);
            int num3;
            num3 = this.Zoom;
            int num4;
            switch (num3) {
                case 1:
                    num4 = 14;
                    break;
                case 2:
                    num4 = 42;
                    break;
                case 3:
                    num4 = 98;
                    break;
                case 4:
                    num4 = 392;
                    break;
                default:
                    num4 = 14;
                    break;
            }
            System.DateTime headerDate;
            // Convert.ToInt32 treats a null page string as 0 and throws on non-numeric text. At
            // Zoom 3 on page 2, the header starts 196 days after sdate and edate is 294 days after
            // it.
            headerDate = this.sdate.AddDays(((double)(System.Convert.ToInt32(this.mCurrentPage) * num4)));
            System.DateTime _headerEnd;
            _headerEnd = this.sdate.AddDays(((double)(num4 + (System.Convert.ToInt32(this.mCurrentPage) 
                            * num4))));
            this.edate = _headerEnd;
            // cdate is moved to the Sunday of the header week only for dates after 1990; otherwise
            // it keeps whatever value it already had.
            if ((headerDate.Year > 1990)) {
                // Returns the first day of the given date's week.
                this.cdate = headerDate.AddDays(((double)(-1 
                                * System.Convert.ToInt32(headerDate.DayOfWeek))));
            }
            bool[] workDay;
            // One flag per day for the 14 days starting at cdate. The data rows use it at Zoom 1
            // to mark columns that are not working days.
            workDay = new bool[14];
            System.DateTime _cdate;
            // The working-day scan walks a copy, because cdate itself advances per half-header
            // below.
            _cdate = this.cdate;
            int j;
            j = 0;
            int i2;
            // Two header cells, each covering seven sub-columns. Nothing is written, and workDay
            // stays all false, when mpp is null.
            for (i2 = 0; ((i2 < 2) 
                        && (this.mpp != null)); i2 = (i2 + 1)) {
                string[] DayLabel;
                DayLabel = new string[7];
                DayLabel[0] = "S";
                DayLabel[1] = "M";
                DayLabel[2] = "T";
                DayLabel[3] = "W";
                DayLabel[4] = "T";
                DayLabel[5] = "F";
                DayLabel[6] = "S";
                string daysLabels;
                daysLabels = "";
                // At zoom levels above 1, the single-letter weekday labels are replaced by the
                // date each sub-column starts on. mts is indexed by month minus one.
                if ((this.Zoom != 1)) {
                    int dayControl;
                    for (dayControl = 0; (dayControl < 7); dayControl = (dayControl + 1)) {
                        // Month Label
                        System.DateTime temporalDate;
                        // Integer division spreads the half-page over seven labels. At Zoom 3,
                        // num4 is 98, so dayControl 2 lands 196 / 14 = 14 days after cdate.
                        temporalDate = this.cdate.AddDays(((double)((dayControl 
                                        * num4) 
                                        / 14)));
                        DayLabel[dayControl] = (((this.mts[(temporalDate.Month - 1)] + ", ") 
                                    + temporalDate.Day));
                    }
                }
                int k;
                for (k = 0; (k < 7); k = (k + 1)) {
                    // Work or Regular day
                    // Gets day
                    workDay[j++] = this.CheckDayIsWorking(_cdate);
                    _cdate = _cdate.AddDays(1);
                    // Generates URL Parameter
                    daysLabels = (((daysLabels + "&D") 
                                + (k + ("=" + DayLabel[k]))));
                }
                @__w.Write(@"
					<td valign=""top"" width=""357"" height=""29"" align=""left"">
						&nbsp;&nbsp;&nbsp;");
                @__w.Write((((((this.mts[(this.cdate.Month - 1)] + (" " + this.cdate.Day)) 
                                + (", " + this.cdate.Year)) 
                                + (@"
						<br /><!--<IMG src='" + this.ImagesPath)) 
                                + (@"pix.gif' width='357' height='12' border='0'>-->
						<img alt="""" src='GenerateImage.aspx?What=TUHeader&Width=357&Height=12" + daysLabels)) 
                                + @"' border='0' />
					</td>
				"));
                // Moves cdate to the start of the second half: 7 days at Zoom 1, 21 days at Zoom
                // 2.
                this.cdate = this.cdate.AddDays(((double)(num4 / 2)));
            }
            @__w.Write(@"
					<td valign=""top"" align=""left"" width=""100%"">&nbsp;</td>
				</tr>
				</table>
			</td>
		</tr><!-- //////////////////////// The data //////////////////////// -->
		");
            // Rows are skipped and then rendered by counting only task rows. Resource rows that
            // follow a task stay with that task, and a null entry ends both loops.
            if ((this.mTasks != null)) {
                int index;
                int indexPagCount;
                indexPagCount = 0;
                // Skips PaginationIndex tasks and the resource rows after the last of them. With
                // PaginationIndex 2 and rows T,R,T,R,R,T, it stops at the final T (index 5). When
                // PaginationIndex is 0, nothing is skipped.
                for (index = 0; ((this.PaginationIndex > 0) 
                            && ((index < this.mTasks.Length) 
                            && ((this.mTasks[index] != null) 
                            && ((indexPagCount < this.PaginationIndex) 
                            || ((indexPagCount == this.PaginationIndex) 
                            && this.mTasks[index].IsResource))))); index = (index + 1)) {
                    if (((this.mTasks[index] != null) 
                                && (this.mTasks[index].IsResource == false))) {
                        indexPagCount = (indexPagCount + 1);
                    }
                }
                int pagCount;
                // Renders until PaginationPerPage tasks have been drawn, but keeps going through
                // resource rows, so the last task's resources appear on the same page.
                for (pagCount = 0; ((index < this.mTasks.Length) 
                            && ((this.mTasks[index] != null) 
                            && ((pagCount < this.PaginationPerPage) 
                            || this.mTasks[index].IsResource))); index = (index + 1)) {
                    if ((this.mTasks[index].IsResource == false)) {
                        pagCount = (pagCount + 1);
                    }
                    @__w.Write("\r\n\t\t<tr onclick=\'");
                    // Only task rows call SetSelectedTask on click. Double-click opens task info
                    // for tasks and assignment info for resources, both keyed by TaskUniqueID.
                    @__w.Write(((this.mTasks[index].IsResource == false) 
                                    ? ("SetSelectedTask(" 
                                    + (this.mTasks[index].TaskUniqueID + ");")) : ""));
                    @__w.Write("\' ");
                    @__w.Write(this.mTasks[index].Bold);
                    @__w.Write(@">
			<td class=""Header3"" align=""center"" nowrap>&nbsp;");
                    @__w.Write(this.mTasks[index].TaskVisibleID);
                    @__w.Write(@"&nbsp;</td>
			<td onDblclick='");
                    @__w.Write(((this.mTasks[index].IsResource == false) 
                                    ? ("OpenTaskInfo(" 
                                    + (this.mTasks[index].TaskUniqueID + ");")) : ("OpenAssignmentInfo(" + (this.mTasks[index].TaskUniqueID + ");"))));
                    @__w.Write("\' class=\"");
                    @__w.Write(((this.mTasks[index].IsResource == false) 
                                    ? "NormalText" : "TUNormalTextResource"));
                    @__w.Write("\" style=\"COLOR: ");
                    @__w.Write(((this.mTasks[index].IsHighlighted == false) 
                                    ? "black" : "blue"));
                    @__w.Write("\" nowrap>");
                    @__w.Write(this.mTasks[index].Offset);
                    @__w.Write("&nbsp;");
                    // Only the task name passes through HtmlEncode; the other row fields are
                    // written as they are.
                    @__w.Write(this.Server.HtmlEncode(this.mTasks[index].TaskName));
                    @__w.Write("&nbsp;</td>\r\n\t\t\t<td onDblclick=\'");
                    @__w.Write(((this.mTasks[index].IsResource == false) 
                                    ? ("OpenTaskInfo(" 
                                    + (this.mTasks[index].TaskUniqueID + ");")) : ("OpenAssignmentInfo(" + (this.mTasks[index].TaskUniqueID + ");"))));
                    @__w.Write("\' class=\"");
                    @__w.Write(((this.mTasks[index].IsResource == false) 
                                    ? "NormalText" : "TUNormalTextResource"));
                    @__w.Write("\" style=\"COLOR: ");
                    @__w.Write(((this.mTasks[index].IsHighlighted == false) 
                                    ? "black" : "blue"));
                    @__w.Write("\" align=\"center\" \r\n\t\t\t\tnowrap>&nbsp;");
                    @__w.Write(this.mTasks[index].TaskWorkReadFromMPPFormatedString);
                    @__w.Write("&nbsp;</td>\r\n\t\t\t<td class=\"");
                    @__w.Write(((this.mTasks[index].IsResource == false) 
                                    ? "TUNormalTextTask" : "TUNormalTextResource"));
                    @__w.Write("\" align=\"center\" nowrap>&nbsp;");
                    @__w.Write(this.mTasks[index].Detail);
                    @__w.Write(@"&nbsp;</td>
			<td width=""100%"" valign=""top"">
				<table border=""0"" cellpadding=""0"" cellspacing=""0"" class=""GCHeaderText"" width=""100%"" height=""100%"">
				<tr>
				");
                    int num5;
                    num5 = this.Zoom;
                    // num4 is reused here as the days per column (1, 3, 7 or 28), not the days per
                    // page it held in the header.
                    switch (num5) {
                        case 1:
                            num4 = 1;
                            break;
                        case 2:
                            num4 = 3;
                            break;
                        case 3:
                            num4 = 7;
                            break;
                        case 4:
                            num4 = 28;
                            break;
                        default:
                            num4 = 1;
                            break;
                    }
                    bool isException;
                    isException = false;
                    // Resets cdate for each row to the Sunday before sdate plus CurrentPage × 14 ×
                    // days-per-column. At Zoom 2 on page 1 that is 42 days later, which matches
                    // the header's start.
                    this.cdate = this.sdate.AddDays(((double)((-1 
                                        * System.Convert.ToInt32(this.sdate.DayOfWeek)) 
                                        + (System.Convert.ToInt32(this.mCurrentPage) 
                                        * (num4 * 14)))));
                    // Displays hours into the days of the components
                    int tDay;
                    // Fourteen columns per row, which matches the 14 entries of workDay.
                    for (tDay = 0; (tDay < 14); tDay = (tDay + 1)) {
                        isException = false;
                        // Sets the day as an exception if it is not a working day
                        if ((this.Zoom == 1)) {
                            if ((workDay[tDay] == false)) {
                                isException = true;
                            }
                        }
                        float finalHours;
                        finalHours = 0f;
                        string typeR;
                        typeR = "";
                        // Set when any day of the period has formatted hours.
                        bool sfdException;
                        sfdException = false;
                        // Cleared per column so that aDay never carries over from an earlier
                        // column.
                        this.aDay = null;
                        int day;
                        // Adds up the hours of every day in the column and advances cdate one day
                        // at a time. After 14 columns, cdate has moved 14 × num4 days, and the
                        // next row resets it.
                        for (day = 1; (day <= num4); day = (day + 1)) {
                            // Day keys are Year_Month_Day with month and day not zero-padded, so
                            // they must be built the same way wherever Days is filled.
                            this.key = ((((this.cdate.Year + "_") 
                                        + (this.cdate.Month + "_")) 
                                        + this.cdate.Day));
                            if ((this.mTasks[index].Days[this.key] != null)) {
                                this.aDay = ((Velvario.Web.TaskUsageView.DayClass)(Convert.ChangeType(this.mTasks[index].Days[this.key], typeof(Velvario.Web.TaskUsageView.DayClass))));
                                finalHours = (finalHours 
                                            + this.aDay.Hours);
                                // When several days in a column have entries, the resource type of
                                // the last one found is used for formatting.
                                typeR = this.aDay.ResourceType;
                                // A column shows formatted hours only if at least one of its days
                                // has a non-empty HoursFormated. Otherwise it shows a blank cell,
                                // even when Hours were added up.
                                if (((sfdException == false) 
                                            && (this.aDay.HoursFormated != ""))) {
                                    sfdException = true;
                                }
                            }
                            this.cdate = this.cdate.AddDays(1);
                        }
                        @__w.Write("<td class=\"");
                        // The exception check picks the weekday style for the cell itself.
                        @__w.Write(((isException == false) 
                                        ? ((this.mTasks[index].IsResource == false) 
                                        ? "TUNormalTextTask" : "TUNormalTextResource") : "TUNormalTextWeekday"));
                        @__w.Write(@""" align=""right"">
					<img alt="""" src='");
                        @__w.Write(this.ImagesPath);
                        @__w.Write(@"pix.gif' width='49' height='4' /><br />");
                        // The flag is cleared here, so the inner font class below is chosen only
                        // by whether the row is a task or a resource.
                        isException = false;
                        @__w.Write("\r\n\t\t\t\t\t<font class=\"");
                        @__w.Write(((isException == false) 
                                        ? ((this.mTasks[index].IsResource == false) 
                                        ? "TUInsideTask" : "TUInsideResource") : "TUInsideWeekday"));
                        @__w.Write(@""" color=black>");
                        @__w.Write(((sfdException == false) 
                                        ? "&nbsp;" : this.FormatResource(finalHours, typeR)));
                        @__w.Write("</font></td>");
                    }
                    @__w.Write(@"
					<td valign=""top"" width=""100%"">&nbsp;</td>
				</tr>
				</table>
			</td>
		</tr>	
		");
                }
            }
            @__w.Write("\r\n\t\t<tr><!-- //////////////////////// The links to select the page //////////////////////// -->\r\n\t\t\t<td colspan=\"4\" class=\"Header3\"><img alt=\"\" src=\'");
            @__w.Write(this.ImagesPath);
            @__w.Write("pix.gif\' width=\'1\' height=\'18\' border=\'0\' /></td>\r\n\t\t\t<td class=\"Header3\">\r\n\t\t\t\t<div id=\"pgBottom\">\r\n\t\t\t\t&nbsp;&nbsp;&nbsp;");
            @__w.Write(this.m_Pages);
            @__w.Write("&nbsp;&nbsp;&nbsp;\r\n\t\t\t\t");
            // The bottom pager repeats the top one, starting again from the Sunday of sdate's
            // week.
            this.mDisplay = this.sdate.AddDays(((double)(-1 * System.Convert.ToInt32(this.sdate.DayOfWeek))));
            this.i = 0;
            for (; (this.i < this.mPages); this.i = (this.i + 1)) {
                int num6;
                num6 = this.Zoom;
                int num7;
                switch (num6) {
                    case 1:
                        num7 = 14;
                        break;
                    case 2:
                        num7 = 42;
                        break;
                    case 3:
                        num7 = 98;
                        break;
                    case 4:
                        num7 = 392;
                        break;
                    default:
                        num7 = 14;
                        break;
                }
                @__w.Write("\r\n\t\t\t\t\t\t<a href=\"TaskUsageView.aspx?CPage=");
                @__w.Write(this.i);
                @__w.Write("&");
                global::System.Web.UI.HtmlTextWriter __parser_tmp4 = @__w;
                global::System.Web.HttpRequest __parser_tmp5 = this.Request;
                string[] __parser_tmp6 = new string[1];
                __parser_tmp6[0] = "CPage";
                __parser_tmp4.Write(Velvario.Web.Utils.QueryStringWithout(__parser_tmp5, __parser_tmp6));
                @__w.Write("\" style=\"color: ");
                @__w.Write(((this.i.ToString() == this.mCurrentPage) 
                                ? "blue" : "black"));
                @__w.Write(";\"\r\n\t\t\t\t\t\t\t\t><b>");
                @__w.Write(this.FDS(this.mDisplay));
                @__w.Write("</b></a>&nbsp;&nbsp;&nbsp;\r\n\t\t\t\t");
                this.mDisplay = this.mDisplay.AddDays(num7);
            }
            @__w.Write("\r\n\t\t\t\t</div>\t\t\t\r\n\t\t\t</td>\r\n\t\t</tr>\r\n\t\t<tr>\r\n\t\t\t<td height=\"100%\">&nbsp;</td>\r\n\t\t</tr>\r\n\t\t</table>\r\n\r\n\t\t</span>\r\n\t\t</div>");
            // Whatever the base class has put into sb is written after the table, inside the form.
            @__w.Write(this.sb.ToString());
            @__w.Write("\r\n\t\t\r\n\t\t");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.views_taskusageview_aspx @__ctrl) {
            this.InitializeCulture();
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlfrmTaskUsageView();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the document head with the project name and the theme stylesheet path, then the
        /// rest of the head from the string resource. It then renders Controls[0], which is the
        /// form added in __BuildControlTree, and closes the body.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write(@"
<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"" >
<html>
	<head>
		<title>Project Viewer - ");
            @__w.Write(this.strProjectName);
            @__w.Write(@"</title>
		<link rel=""stylesheet"" type=""text/css"" href=""");
            @__w.Write(this.strLocation);
            // The stylesheet href is strLocation followed directly by the session's sThemePath,
            // with no separator added between them.
            @__w.Write(this.Session[@"sThemePath"]);
            this.WriteUTF8ResourceString(@__w, 59456, 482, true);
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n\t\t\r\n\t</body>\r\n</html>\r\n");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.views_taskusageview_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.views_taskusageview_aspx.@__fileDependencies);
            // Turns on request validation, so the form, query string and cookie collections are
            // checked when they are read.
            Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Fixed value returned for this page type.
            return -1678053355;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            // Hands the request straight to the base page pipeline.
            base.ProcessRequest(context);
        }
    }
}
namespace ASP {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class views_calendarviewimage_aspx : Velvario.Web.CalendarViewImage, IHttpHandler {
        
        /// <summary>
        /// Same one-time static setup as the task usage page, here with its own resource and
        /// dependency list.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public views_calendarviewimage_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Views/calendarviewimage.aspx";
            if ((global::ASP.views_calendarviewimage_aspx.@__initialized == false)) {
                global::ASP.views_calendarviewimage_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[4];
                dependencies[0] = "~/Views/calendarviewimage.aspx";
                // Dependencies: this page and its code file, plus the task bar page and its code
                // file.
                dependencies[1] = "~/Views/generatetaskbar.aspx";
                dependencies[2] = "~/Views/GenerateTaskBar.aspx.cs";
                dependencies[3] = "~/Views/CalendarViewImage.aspx.cs";
                global::ASP.views_calendarviewimage_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.views_calendarviewimage_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            @__ctrl.Method = "post";
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n     "));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.views_calendarviewimage_aspx @__ctrl) {
            this.InitializeCulture();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // This literal reads the resource at build time, which is why FrameworkInitialize sets
            // the resource pointer before building the tree.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(58198, 422, true));
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlForm1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\r\n  </body>\r\n</html>\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.views_calendarviewimage_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.views_calendarviewimage_aspx.@__fileDependencies);
            Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Fixed value returned for this page type.
            return -511707810;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            // Hands the request straight to the base page pipeline.
            base.ProcessRequest(context);
        }
    }
}
