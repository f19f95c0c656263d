/*
 * Builds a tabular task or resource report on a grid control, paginates it for printing and writes
 * it to CSV, XML or RTF files. The constructor sets up landscape page settings with RTF header and
 * footer templates, resolves the report table and initialises the grid. The Computations property
 * lazily refreshes the grid and computes the page layout; the IPrintable members read from it.
 * PrintStart and PrintEnd bracket a print job, discarding the cached layout and fixing the page
 * size used while it is rebuilt. Export(string) first attaches predecessor, successor, schedule
 * and note details to each grid row; the format writers then read those per-row lists.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Velvario.ZENBETRO.Mpp;
using System.Collections;
using Velvario.Print;
using Velvario.PrintEngine;
using System.Xml;
using VelvarioCustomControls;

namespace Velvario.HReports
{
    /// <summary>
    /// Serves both as a printable source, through the IPrintable region, and as an export source,
    /// with the file formats overriding ReportBase and the parameterless IExportable.Export
    /// implemented explicitly.
    /// </summary>
    public class SimpleReport : ReportBase, IPrintable, Velvario.Print.IExportable
    {
        /// <summary>
        /// Report-level settings. The constructor resolves the grid's table from Table, and the
        /// export titles use Name.
        /// </summary>
        public rpDefinition Definition = new rpDefinition();
        /// <summary>
        /// Flags that choose which per-row detail blocks CreateExportData attaches for export.
        /// </summary>
        public rpDetails Details = new rpDetails();
        /// <summary>
        /// Cached page layout, built on first read of Computations and disposed and cleared by
        /// ResetPagesCounters.
        /// </summary>
        private SimpleReportPrintComputations _computations;
        /// <summary>
        /// True only between PrintStart and PrintEnd, so a layout rebuilt during a print job keeps
        /// the page size that the job supplied.
        /// </summary>
        private bool _usePrintStartSize;

        # region data and construction

        /// <summary>
        /// Only _APS.mFile is taken from the passed settings; the report creates its own
        /// AdvancedPrintSettings rather than reusing _APS.
        /// </summary>
        public SimpleReport(MPPFile _file, AdvancedPrintSettings _APS, rpDefinition _Definition, rpDetails _Details, Sort _Sort, ClassType _ClassType) : base(_file)
        {
            ReportType = ReportTypesEnum.rtSimple;
            ReportDest = ReportDestinationEnum.rdWeb;
            ReportImg = ReportImageEnum.riSimpleOneLev;
            // Name is read from the parameter because the Definition field still holds its default
            // until it is assigned further down.
            Name = _Definition.Name;

            ParentFile = _file;

            ViewData myData = new ViewData();
            myData.mFile = _APS.mFile;

            // Fresh settings for a bordered grid page with no timescale, with print, preview and
            // adjust-to scaling available but not fit-into scaling.
            PageSettings = new AdvancedPrintSettings(SettingType.stGanttRow, ScreenTypes.GANTT_CHART, myData);
            PageSettings.ReportName = Name;
            PageSettings.ViewName = Name;
            PageSettings.HasBorder = true;
            PageSettings.HasTimescale = false;
            PageSettings.HasPrintButton = true;
            PageSettings.HasPrintPreviewButton = true;
            PageSettings.HasScaling = true;
            PageSettings.HasScalingFitInto = false;
            PageSettings.Borders = BordersType.btBoxed;
            

            // The printer's default page settings are switched to landscape and stored back; the
            // same object later supplies the first usable page size.
            PageSettings pp = PageSettings.GetPrinterSettings().DefaultPageSettings;
            pp.Landscape = true;
            PageSettings.SetPageSettings(pp);

            myData.AdvancedPrintSettings = PageSettings;

            myData.Header_RTF_Left = "";
            // Centred header as an RTF fragment in small Arial, holding the &[...] field
            // placeholders for report, date, project title and manager on separate lines; the left
            // and right parts stay empty.
            myData.Header_RTF_Center = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fswiss\\fprq2\\fcharset0 Arial;}}" +

                            "{\\*\\generator Riched20 5.50.30.2002;}\\viewkind4\\uc1\\pard\\qc\\f0\\fs16&[Report] &[AsOf] &[Date]\\par" +

                            "&[Project Title]\\par&[Manager]\\par\\par}";

            myData.Header_RTF_Right = "";

            myData.Footer_RTF_Left = "";
            // Centred footer in the same RTF form, carrying only the page placeholder.
            myData.Footer_RTF_Center = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fswiss\\fprq2\\fcharset0 Arial;}}" +

                            "{\\*\\generator Riched20 5.50.30.2002;}\\viewkind4\\uc1\\pard\\qc\\f0\\fs16 Page &[Page]\\par}";
            myData.Footer_RTF_Right = "";

            // The definition and details are value types, so the report keeps its own copies and
            // later changes to the caller's variables do not reach it.
            Definition = _Definition;
            Details = _Details;
            Sort = _Sort;
            ReportClassType = _ClassType;


            // Initial usable area, taken from the landscape page set above; Computations and
            // PrintStart replace it later.
            AvailablePageSize = PrintEngine.PrintEngine.GetUsefulAreaOfThePage(pp).Size;
            mGrid = new RGridControl();
            // The second argument is the table's resource flag: a resource report takes a resource
            // table, a task report a task table.
            mTable = GetTableByName(Definition.Table, _ClassType == ClassType.Resource);
            mGrid.Init(ParentFile, this);

            // Customisation is turned off only for the table named exactly "Risk Report Table";
            // every other table allows it.
            CanBeCustomized = !(mTable.Name == "Risk Report Table");
        }
        #endregion

        #region properties

        /// <summary>
        /// Lazily built layout: the first read refreshes the grid and computes the pages, and later
        /// reads return the cached object until ResetPagesCounters clears it.
        /// </summary>
        public SimpleReportPrintComputations Computations
        {
            get
            {
                // Recreates and initialises the grid if it is missing, so the layout can always be
                // computed from a grid.
                if (this.mGrid == null)
                {
                    this.mGrid = new RGridControl();
                    this.mGrid.Init(this.ParentFile, this);
                }


                if (_computations == null)
                {                     

                    // The grid is refreshed before the layout is computed, so pagination sees the
                    // current rows and columns.
                    this.mGrid.RefreshGrid();

                    // Zoom in percent for both axes: 100 unless scaling is adjust-to, where
                    // AdjustTo is used for both; for example an AdjustTo of 75 gives (75, 75).
                    Point pp = new Point(100,100);
                    if (this.PageSettings.Scaling == ScalingType.stAdjustTo)
                    {                        
                        pp = new Point(this.PageSettings.AdjustTo, this.PageSettings.AdjustTo);
                    }

                    // When the layout is rebuilt outside a print job, the usable page size is
                    // taken again from the printer's default page settings, and
                    // PageSettings.PrintStart then adjusts it by reference. During a print job
                    // the size passed to PrintStart is kept.
                    if (!_usePrintStartSize)
                    {
                        AvailablePageSize = PrintEngine.PrintEngine.GetUsefulAreaOfThePage(PageSettings.GetPrinterSettings().DefaultPageSettings).Size;
                        PageSettings.PrintStart(ref AvailablePageSize);
                    }


                    // The layout receives the report, the zoom, the page settings and the current
                    // AvailablePageSize; Compute fills the page, row and column counts and the
                    // per-page info that the IPrintable members read.
                    this._computations = new SimpleReportPrintComputations(this, pp, this.PageSettings, AvailablePageSize);
                    this._computations.Compute();
                    
                }
                return this._computations;
            }
        }

        # endregion
        /// <summary>
        /// Order matters here: the old layout is discarded first, the supplied size is adjusted by
        /// the page settings, and the flag is set before Computations is read, so the rebuilt
        /// layout uses this size and not the printer default.
        /// </summary>
        public void PrintStart(RectangleF UsefullPageSize)
        {
            this.ResetPagesCounters();



            this.AvailablePageSize = UsefullPageSize.Size;
            PageSettings.PrintStart(ref this.AvailablePageSize);
            _usePrintStartSize = true;
            PageSettings.ReportName = Name;
            // Read only to force the layout to be built now; the local value is not used.
            SimpleReportPrintComputations _c = this.Computations;
        }

        /// <summary>
        /// Clears the flag so that later rebuilds outside a job use the printer's default size
        /// again, then drops the layout that was computed for the job.
        /// </summary>
        public void PrintEnd()
        {
            _usePrintStartSize = false;
            ResetPagesCounters();
        }

        #region IPrintable

        /// <summary>
        /// Number of pages across one row of pages; PrintPage uses it to turn a linear page index
        /// into a page row and column.
        /// </summary>
        public int NumberOfColumns
        {
            get { return this.Computations.NumberOfColumns; }
        }

        /// <summary>
        /// True when the computed layout has at least one row; reading it builds the layout if
        /// needed.
        /// </summary>
        public bool HasDataToPrint
        {
            get { return this.Computations.NumberOfRows > 0; }
        }

        public int NumberOfRows
        {
            get { return this.Computations.NumberOfRows; }
        }


        /// <summary>
        /// Disposes and forgets the cached layout and marks the grid for refresh, so the next read
        /// of Computations recomputes both. Does nothing when no layout is cached.
        /// </summary>
        public void ResetPagesCounters()
        {
            if (_computations != null)
            {
                _computations.Dispose();
                _computations = null;
                this.mGrid.NeedsRefresh = true;
            }
        }

        /// <summary>
        /// Blank pages are never printed for this report.
        /// </summary>
        public bool PrintBlankPages
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The page settings handle the page first; then the grid draws the rows and columns listed
        /// for this page at its zoom, from the top-left margin corner. Pages run row by row: with 3
        /// columns of pages, index 7 is page row 2, column 1.
        /// </summary>
        public void PrintPage(PrintPageEventArgs e, int index, bool isForActualPrint = false)
        {
            this.PageSettings.PrintPage(ref e, this, index, isForActualPrint);
            PageInfoSimpleReport pageInfo = (PageInfoSimpleReport)Computations.PagesInfo[index];
            mGrid.Print(e.Graphics, e.MarginBounds.Location, pageInfo.Zoom, pageInfo.GridRowsIndexes,
                                                       pageInfo.GridColumnsIndexes, index / this.NumberOfColumns, index % this.NumberOfColumns);
        }


        /// <summary>
        /// Reads the blank flag from the page info at this index, building the layout if needed;
        /// the index must be below NumberOfPages.
        /// </summary>
        public bool IsPageBlank(int index)
        {
            return ((PageInfoBase)Computations.PagesInfo[index]).IsBlank;
        }
        /// <summary>
        /// Marks the page at this index as blank in the cached layout; the mark is lost when the
        /// layout is reset.
        /// </summary>
        public void SetPageIsBlank(int index)
        {
            ((PageInfoBase)Computations.PagesInfo[index]).IsBlank = true;
        }

        /// <summary>
        /// Explicit implementation for print callers: it returns the printer's default page
        /// settings, not the report's AdvancedPrintSettings.
        /// </summary>
        PageSettings IPrintable.PageSettings
        {
            get
            {
                return PageSettings.GetPrinterSettings().DefaultPageSettings;
            }
        }

        /// <summary>
        /// Total page count from the computed layout; reading it builds the layout if needed.
        /// </summary>
        public int NumberOfPages
        {
            get { return this.Computations.NumberOfPages; }
        }
        #endregion

        #region Exports
        /// <summary>
        /// Attaches export details to each grid row that is tagged with a task or a resource:
        /// relation lists and assignment schedules as enabled in Details, and the notes text. Rows
        /// without a tag are left as they are.
        /// </summary>
        private void CreateExportData()
        {
            foreach (RRow ritm in mGrid.TRows)
            {
                if (ritm.Tag != null)
                {
                    if (ritm.Tag is Velvario.ZENBETRO.Mpp.Task)
                    {
                        Velvario.ZENBETRO.Mpp.Task it = (Velvario.ZENBETRO.Mpp.Task)ritm.Tag;
                                               
                       // Each count is nonzero only when its detail flag is set and the task has
                       // at least one relation; the value serves only as a greater-than-zero test.
                       int PredCount = Details.TaskPredecessors && it.Predecessors != null && it.Predecessors.Count > 0?it.Predecessors.Count  + 1 : 0;
                       int SuccCount = Details.TaskSuccessors && it.Successors != null && it.Successors.Count > 0? it.Successors.Count + 1 : 0;

                        if (PredCount > 0)
                        {
                            ritm._RepSuccessors.Clear();
                            // A new list replaces any earlier one, so a repeated export does not
                            // duplicate entries; true marks it as the predecessor list.
                            ritm._RepPredecessors = new RepRelationsList(ritm, true);
                            for (int i = 0; i < it.Predecessors.Count; i++)
                            {
                                ritm._RepPredecessors.Add(new RepRelation(ritm, it.Predecessors[i]));
                            }
                        }
                        if (SuccCount > 0)
                        {
                            ritm._RepSuccessors.Clear();
                            // Same for successors, with false choosing the successor kind of list.
                            ritm._RepSuccessors = new RepRelationsList(ritm, false);
                            for (int i = 0; i < it.Successors.Count; i++)
                            {
                                ritm._RepSuccessors.Add(new RepRelation(ritm, it.Successors[i]));
                            }

                        }
                        // Schedule entries for a task list one line per assignment: resource ID,
                        // resource name, units, work formatted with Global.lang, and start and
                        // finish in the grid's date pattern.
                        if (Details.AssignmentsSchedule && it.ResourceAssignments != null && it.ResourceAssignments.Count> 0)
                        {

                            ritm._RepSchedules.Clear();
                            // The true flag marks a task-side schedule list; the resource branch
                            // below passes false.
                            ritm._RepSchedules = new RepSchedulesList(ritm, true);
                            string[] vals = new string[6];

                            for (int i = 0; i  < it.ResourceAssignments.Count; i++)
                            {
                                ResourceAssignment ra = (ResourceAssignment)it.ResourceAssignments[i];

                                // Assignments that have no resource are left out of the schedule.
                                if (ra.Resource != null) {
                                    vals[0] = ra.Resource.ID.ToString();
                                    vals[1] = ra.ResourceName;
                                    vals[2] = ra.Units.ToString();
                                    vals[3] = ra.Work.ToString(Global.lang);
                                    vals[4] = ra.Start.ToString(ritm.ParentGrid.DatePattern);
                                    vals[5] = ra.Finish.ToString(ritm.ParentGrid.DatePattern);
                                    ritm._RepSchedules.Add(new RepSchedule(ritm, vals));
                                }
                            }
                        }
                        // Notes are copied only when the task has a notes object and non-empty
                        // text; the same TaskNotes flag governs resource notes below.
                        if (Details.TaskNotes && it.Notes != null && it.NotesText != "")
                        {
                            ritm._Notes = it.NotesText;
                        }
                    }
                    else if (ritm.Tag is Velvario.ZENBETRO.Mpp.Resource)
                    {
                        Velvario.ZENBETRO.Mpp.Resource it = (Velvario.ZENBETRO.Mpp.Resource)ritm.Tag;

                        // For a resource the schedule columns list the task's visible ID and name
                        // in place of the resource ID and name; the rest of the format is the
                        // same.
                        if (Details.AssignmentsSchedule && it.ResourceAssignments != null && it.ResourceAssignments.Count > 0)
                        {

                            ritm._RepSchedules.Clear();
                            ritm._RepSchedules = new RepSchedulesList(ritm, false);
                            string[] vals = new string[6];

                            for (int i = 0; i < it.ResourceAssignments.Count; i++)
                            {
                                ResourceAssignment ra = (ResourceAssignment)it.ResourceAssignments[i];

                                Velvario.ZENBETRO.Mpp.Task t = ra.Task;

                                vals[0] = ra.Task.VisibleID.ToString();
                                vals[1] = ra.TaskName;
                                vals[2] = ra.Units.ToString();
                                vals[3] = ra.Work.ToString(Global.lang);
                                vals[4] = ra.Start.ToString(ritm.ParentGrid.DatePattern);
                                vals[5] = ra.Finish.ToString(ritm.ParentGrid.DatePattern);
                                ritm._RepSchedules.Add(new RepSchedule(ritm, vals));
                            }
                        }
                        if (Details.TaskNotes && it.Notes != null && it.NotesText != "")
                        {
                            ritm._Notes = it.NotesText;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Builds the per-row details, lets the base class write the file, then shows the success
        /// message.
        /// </summary>
        public override void Export(string FileName)
        {
            
                this.CreateExportData();
                base.Export(FileName);

                HMessageBox.Show(KeyMessageSucces, KeyMessageSuccesTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
        }
        #region CSV

        public override bool CanExportCSV
        {
            get
            {
                return true;
            }
        }
        public override void ExportCSV(string FileName)
        {


            // The false argument overwrites any existing file instead of appending.
            StreamWriter strw = new StreamWriter(FileName, false);


            string strl;
            string strsep = CommaInternational;
            string titlePadding;

            titlePadding = "";
            // Half the column count, rounded down, of separators is placed before and after each
            // title line; with 7 columns, 3 separators on each side put the title in the fourth
            // field.
            for (int j = 0; j < ((mGrid.TColumns.Count/2) ); j++)
            {
                titlePadding += strsep;
            }
            strl = titlePadding + CEscape(Definition.Name + " " + KeyAsOf + " " + GetMPPCurrentDate()) + titlePadding;
            strw.WriteLine(strl);
            strl = titlePadding + CEscape(mGrid.mFile.ProjectHeader.ProjectTab) + titlePadding;
            strw.WriteLine(strl);

            strw.WriteLine("");

            // The header row joins the column captions, showing an empty caption as
            // "(Indicators)"; captions are written without quoting.
            for (int j = 0; j < mGrid.TColumns.Count; j++)
            {
                if (j == 0)
                {
                    strl = "";
                    strl = mGrid.TColumns[j].ToString() == "" ? "(Indicators)" : mGrid.TColumns[j].ToString();
                }
                else
                {
                    strl = strl + strsep + (mGrid.TColumns[j].ToString() == "" ? "(Indicators)" : mGrid.TColumns[j].ToString());
                }
            }
            strw.WriteLine(strl);
            foreach (RRow it in mGrid.TRows)
            {
                strl = "";
                foreach (RCell Cit in it.Cells)
                {
                    // Every cell value is quoted, so even an empty cell adds two characters and
                    // the separator test places commas correctly.
                    if (strl != "")
                    {
                        strl += strsep;
                    }
                    strl += CEscape(Cit.Text);
                }

                strw.WriteLine(strl);

                if (it.Tag != null)
                {
                    if (it.Tag is Velvario.ZENBETRO.Mpp.Task)
                    {
                        if (it._RepPredecessors != null && it._RepPredecessors.Count > 0)
                        {
                            // Each detail block starts with a caption line taken from the list's
                            // own properties, then one line per entry. Every line starts with a
                            // separator, so detail values sit one column to the right of the row
                            // data.
                            strl = strsep + it._RepPredecessors.sID + strsep + CEscape(it._RepPredecessors.sName) + strsep + CEscape(it._RepPredecessors.sType) + strsep + CEscape(it._RepPredecessors.sLag);
                            strw.WriteLine(strl);
                            foreach (RepRelation RRit in it._RepPredecessors)
                            {
                                strl = strsep + RRit.sID + strsep + CEscape(RRit.sName) + strsep + CEscape(RRit.sType) + strsep + CEscape(RRit.sLag);
                                strw.WriteLine(strl);
                            }
                        }
                        if (it._RepSuccessors != null && it._RepSuccessors.Count > 0)
                        {
                            strl = strsep + it._RepSuccessors.sID + strsep + CEscape(it._RepSuccessors.sName) + strsep + CEscape(it._RepSuccessors.sType) + strsep + CEscape(it._RepSuccessors.sLag);
                            strw.WriteLine(strl);
                            foreach (RepRelation RRit in it._RepSuccessors)
                            {
                                strl = strsep + RRit.sID + strsep + CEscape(RRit.sName) + strsep + CEscape(RRit.sType) + strsep + CEscape(RRit.sLag);
                                strw.WriteLine(strl);
                            }
                        }
                        if (it._RepSchedules != null && it._RepSchedules.Count > 0)
                        {
                            strl = strsep + it._RepSchedules.sID + strsep + CEscape(it._RepSchedules.sName) + strsep + CEscape(it._RepSchedules.sUnits) + strsep + CEscape(it._RepSchedules.sWork) + strsep + CEscape(it._RepSchedules.sStart) + strsep + CEscape(it._RepSchedules.sFinish);
                            strw.WriteLine(strl);
                            foreach (RepSchedule RRit in it._RepSchedules)
                            {
                                strl = strsep + RRit.sID + strsep + CEscape(RRit.sName) + strsep + CEscape(RRit.sUnits) + strsep + CEscape(RRit.sWork) + strsep + CEscape(RRit.sStart) + strsep + CEscape(RRit.sFinish);
                                strw.WriteLine(strl);
                            }
                        }
                        if (it._Notes != null && it._Notes.Length > 0)
                        {
                            // A "Notes" caption line padded with separators, followed by the
                            // quoted notes text on its own line.
                            strl = strsep + "Notes" + strsep + strsep + strsep;
                            strw.WriteLine(strl);
                            strl = strsep + CEscape(it._Notes);
                            strw.WriteLine(strl);
                        }
                    }
                    else if (it.Tag is Velvario.ZENBETRO.Mpp.Resource)
                    {
                        if (it._RepSchedules != null && it._RepSchedules.Count > 0)
                        {
                            strl = strsep + it._RepSchedules.sID + strsep + CEscape(it._RepSchedules.sName) + strsep + CEscape(it._RepSchedules.sUnits) + strsep + CEscape(it._RepSchedules.sWork) + strsep + CEscape(it._RepSchedules.sStart) + strsep + CEscape(it._RepSchedules.sFinish);
                            strw.WriteLine(strl);
                            foreach (RepSchedule RRit in it._RepSchedules)
                            {
                                strl = strsep + RRit.sID + strsep + CEscape(RRit.sName) + strsep + CEscape(RRit.sUnits) + strsep + CEscape(RRit.sWork) + strsep + CEscape(RRit.sStart) + strsep + CEscape(RRit.sFinish);
                                strw.WriteLine(strl);
                            }
                        }
                        if (it._Notes != null && it._Notes.Length > 0)
                        {
                            strl = strsep + "Notes" + strsep + strsep + strsep;
                            strw.WriteLine(strl);
                            strl = strsep + CEscape(it._Notes);
                            strw.WriteLine(strl);
                        }
                    }
                }
            }
            // The writer is closed at the end so that buffered lines reach the file.
            strw.Close();
        }

        /// <summary>
        /// Wraps a value in double quotes, doubling any embedded quotes
        /// </summary>
        /// <param name="_input"></param>
        /// <returns></returns>
        public string CEscape(string _input)
        {
            // Null is treated as empty, so it becomes a pair of quotes; for example ab"c becomes
            // "ab""c".
            return "\"" + (_input ?? "").Replace("\"", "\"\"") + "\"";

        }

        #endregion CSV

        #region XML

        public override bool CanExportXML
        {
            get
            {
                return true;
            }
        }

        public override void ExportXML(string FileName)
        {
            string res = string.Empty;
            int i;
            int j;
            int CV;

            System.Collections.ArrayList cn = new System.Collections.ArrayList();
            System.Collections.ArrayList cnr = new System.Collections.ArrayList();

            XmlNode inodedad, inode, inodehijo, inodehijo1, inodehijo2;

            string vs1 = "";

            // Starts from a fixed skeleton: a root with an empty Title for the project lines and
            // an empty Content for the rows.
            vs1 += "<root>";
            vs1 += "<Title /><Content />";
            vs1 += "</root>";
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(vs1);


            inodedad = doc.SelectSingleNode("//root/Title");





            inode = doc.CreateNode(XmlNodeType.Element, "Project_title", "");

            inode.InnerText = Definition.Name + " " + KeyAsOf + " " + GetMPPCurrentDate();
            inodedad.AppendChild(inode);

            inode = doc.CreateNode(XmlNodeType.Element, "Project_name", "");

            inode.InnerText = mGrid.mFile.ProjectHeader.ProjectTab;
            inodedad.AppendChild(inode);


            if (cn.Count > 0) cn.Clear();

            // Element names for cells come from the column captions with spaces turned into
            // underscores; an empty caption becomes "Indicators".
            for (i = 0; i < mGrid.TColumns.Count; i++)
            {
                if (mGrid.TColumns[i].ToString() == "")
                {
                    cn.Add("Indicators");
                }
                else
                {
                    res = mGrid.TColumns[i].ToString();
                    res = res.Replace(" ", "_");
                    cn.Add(res);
                }
            }
            
            //INSERT RECORDS

            inodedad = doc.SelectSingleNode("//root/Content");
            CV = -1;
            foreach (RRow it in mGrid.TRows)
            {
                CV++;

                // Each grid row becomes an element numbered from zero in grid order: row0, row1
                // and so on.
                inodehijo = doc.CreateNode(XmlNodeType.Element, "row" + CV, "");
                inodedad.AppendChild(inodehijo);

                //CREATE ROW

                j = 0;
                foreach (RCell Cit in it.Cells)
                {
                    
                    // Cells are matched to column names by position, so a row must not have more
                    // cells than there are columns. A leading % becomes "Percent" and any other %
                    // becomes "percent"; parentheses are removed and / becomes _. For example "%
                    // Complete" becomes "Percent_Complete", and a name left empty falls back to
                    // the cell index.
                    res = cn[j].ToString();
                    if (res.StartsWith("%")) { res = res.Replace("%", "Percent"); } else { res = res.Replace("%", "percent"); }
                    res = res.Replace("(", "").Replace(")", "").Replace("/", "_");
                    if(res == null || res == ""){res = j.ToString();}
                    
                    // Any name that still holds characters not allowed in XML names makes
                    // CreateNode throw.
                    inode = doc.CreateNode(XmlNodeType.Element, res, "");

                    res = Cit.Text;
                    inode.InnerText = res;
                    inodehijo.AppendChild(inode);

                    j++;
                }

                if (it.Tag != null)
                {
                    if (it.Tag is Velvario.ZENBETRO.Mpp.Task)
                    {
                        if (it._RepPredecessors != null && it._RepPredecessors.Count > 0)
                        {

                            // Child element names for the relation entries come from the list's
                            // caption properties with spaces replaced; each entry becomes
                            // Predecessor_0, Predecessor_1 and so on, holding four children.
                            if (cnr.Count > 0) cnr.Clear();
                            j = 0;
                            cnr.Add(it._RepPredecessors.sID.Replace(" ", "_"));
                            cnr.Add(it._RepPredecessors.sName.Replace(" ", "_"));
                            cnr.Add(it._RepPredecessors.sType.Replace(" ", "_"));
                            cnr.Add(it._RepPredecessors.sLag.Replace(" ", "_"));

                            foreach (RepRelation RRit in it._RepPredecessors)
                            {
                                inodehijo2 = doc.CreateNode(XmlNodeType.Element, "Predecessor_" + j.ToString(), "");
                                inodehijo.AppendChild(inodehijo2);

                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, cnr[0].ToString(), "");
                                inodehijo1.InnerText = RRit.sID;
                                inodehijo2.AppendChild(inodehijo1);
                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, cnr[1].ToString(), "");
                                inodehijo1.InnerText = RRit.sName;
                                inodehijo2.AppendChild(inodehijo1);
                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, cnr[2].ToString(), "");
                                inodehijo1.InnerText = RRit.sType;
                                inodehijo2.AppendChild(inodehijo1);
                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, cnr[3].ToString(), "");
                                inodehijo1.InnerText = RRit.sLag;
                                inodehijo2.AppendChild(inodehijo1);

                                j++;
                            }
                        }
                        if (it._RepSuccessors != null && it._RepSuccessors.Count > 0)
                        {

                            if (cnr.Count > 0) cnr.Clear();
                            j = 0;

                            // Successors follow the predecessor pattern, with entries named
                            // Successor_n.
                            res = it._RepSuccessors.sID.Replace(" ", "_");
                            cnr.Add(res);
                            res = it._RepSuccessors.sName.Replace(" ", "_");
                            cnr.Add(res);
                            res = it._RepSuccessors.sType.Replace(" ", "_");
                            cnr.Add(res);
                            res = it._RepSuccessors.sLag.Replace(" ", "_");
                            cnr.Add(res);

                            foreach (RepRelation RRit in it._RepSuccessors)
                            {
                                inodehijo2 = doc.CreateNode(XmlNodeType.Element, "Successor_" + j.ToString(), "");
                                inodehijo.AppendChild(inodehijo2);

                                res = cnr[0].ToString();
                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, res, "");
                                inodehijo1.InnerText = RRit.sID;
                                inodehijo2.AppendChild(inodehijo1);

                                res = cnr[1].ToString();
                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, res, "");
                                inodehijo1.InnerText = RRit.sName;
                                inodehijo2.AppendChild(inodehijo1);

                                inodehijo1 = null;
                                res = cnr[2].ToString();
                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, res, "");
                                inodehijo1.InnerText = RRit.sType;
                                inodehijo2.AppendChild(inodehijo1);

                                inodehijo1 = null;
                                res = cnr[3].ToString();
                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, res, "");
                                inodehijo1.InnerText = RRit.sLag;
                                inodehijo2.AppendChild(inodehijo1);

                                j++;
                            }
                        }
                        if (it._RepSchedules != null && it._RepSchedules.Count > 0)
                        {
                            
                            // Schedule entries become Schedule_n elements with six children named
                            // from the list's captions.
                            if (cnr.Count > 0) cnr.Clear();
                            j = 0;

                            cnr.Add(it._RepSchedules.sID.Replace(" ", "_"));
                            cnr.Add(it._RepSchedules.sName.Replace(" ", "_"));
                            cnr.Add(it._RepSchedules.sUnits.Replace(" ", "_"));
                            cnr.Add(it._RepSchedules.sWork.Replace(" ", "_"));
                            cnr.Add(it._RepSchedules.sStart.Replace(" ", "_"));
                            cnr.Add(it._RepSchedules.sFinish.Replace(" ", "_"));

                            foreach (RepSchedule RRit in it._RepSchedules)
                            {
                                inodehijo2 = doc.CreateNode(XmlNodeType.Element, "Schedule_" + j.ToString(), "");
                                inodehijo.AppendChild(inodehijo2);

                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, cnr[0].ToString(), "");
                                inodehijo1.InnerText = RRit.sID;
                                inodehijo2.AppendChild(inodehijo1);
                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, cnr[1].ToString(), "");
                                inodehijo1.InnerText = RRit.sName;
                                inodehijo2.AppendChild(inodehijo1);
                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, cnr[2].ToString(), "");
                                inodehijo1.InnerText = RRit.sUnits;
                                inodehijo2.AppendChild(inodehijo1);
                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, cnr[3].ToString(), "");
                                inodehijo1.InnerText = RRit.sWork;
                                inodehijo2.AppendChild(inodehijo1);
                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, cnr[4].ToString(), "");
                                inodehijo1.InnerText = RRit.sStart;
                                inodehijo2.AppendChild(inodehijo1);
                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, cnr[5].ToString(), "");
                                inodehijo1.InnerText = RRit.sFinish;
                                inodehijo2.AppendChild(inodehijo1);
                                j++;
                            }
                        }
                        if (it._Notes != null && it._Notes.Length > 0)
                        {
                            // Notes go into a Notes element that holds a single Text child.
                            inodehijo2 = doc.CreateNode(XmlNodeType.Element, "Notes", "");
                            inodehijo.AppendChild(inodehijo2);
                            inodehijo1 = doc.CreateNode(XmlNodeType.Element, "Text", "");
                            inodehijo1.InnerText = it._Notes;
                            inodehijo2.AppendChild(inodehijo1);
                        }
                    }
                    else if (it.Tag is Velvario.ZENBETRO.Mpp.Resource)
                    {

                        // Resource rows carry only schedule and notes blocks, in the same layout
                        // as task rows.
                        if (it._RepSchedules != null && it._RepSchedules.Count > 0)
                        {

                            if (cnr.Count > 0) cnr.Clear();
                            j = 0;

                            cnr.Add(it._RepSchedules.sID.Replace(" ", "_"));
                            cnr.Add(it._RepSchedules.sName.Replace(" ", "_"));
                            cnr.Add(it._RepSchedules.sUnits.Replace(" ", "_"));
                            cnr.Add(it._RepSchedules.sWork.Replace(" ", "_"));
                            cnr.Add(it._RepSchedules.sStart.Replace(" ", "_"));
                            cnr.Add(it._RepSchedules.sFinish.Replace(" ", "_"));

                            foreach (RepSchedule RRit in it._RepSchedules)
                            {
                                inodehijo2 = doc.CreateNode(XmlNodeType.Element, "Schedule_" + j.ToString(), "");
                                inodehijo.AppendChild(inodehijo2);

                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, cnr[0].ToString(), "");
                                inodehijo1.InnerText = RRit.sID;
                                inodehijo2.AppendChild(inodehijo1);
                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, cnr[1].ToString(), "");
                                inodehijo1.InnerText = RRit.sName;
                                inodehijo2.AppendChild(inodehijo1);
                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, cnr[2].ToString(), "");
                                inodehijo1.InnerText = RRit.sUnits;
                                inodehijo2.AppendChild(inodehijo1);
                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, cnr[3].ToString(), "");
                                inodehijo1.InnerText = RRit.sWork;
                                inodehijo2.AppendChild(inodehijo1);
                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, cnr[4].ToString(), "");
                                inodehijo1.InnerText = RRit.sStart;
                                inodehijo2.AppendChild(inodehijo1);
                                inodehijo1 = doc.CreateNode(XmlNodeType.Element, cnr[5].ToString(), "");
                                inodehijo1.InnerText = RRit.sFinish;
                                inodehijo2.AppendChild(inodehijo1);
                                j++;
                            }
                        }
                        if (it._Notes != null && it._Notes.Length > 0)
                        {
                            inodehijo2 = doc.CreateNode(XmlNodeType.Element, "Notes", "");
                            inodehijo.AppendChild(inodehijo2);
                            inodehijo1 = doc.CreateNode(XmlNodeType.Element, "Text", "");
                            inodehijo1.InnerText = it._Notes;
                            inodehijo2.AppendChild(inodehijo1);
                        }
                    }
                }
            }           

            // The document is saved as UTF-16, overwriting FileName.
            System.Xml.XmlTextWriter fuenteout = new XmlTextWriter(FileName, Encoding.Unicode);
            doc.Save(fuenteout);
            fuenteout.Close();
        }

        #endregion XML

        #region RTF

        /// <summary>
        /// Appends the text plus a line break, then selects exactly the appended range and applies
        /// a new font built from the given font's family, size and style to it.
        /// </summary>
        private void WriteRTF(RichTextBox rtfBox, String Text, Font fTextFont)
        {
            int startLength = rtfBox.TextLength;
            rtfBox.AppendText(Text + "\n");
            int endLength = rtfBox.TextLength;

            rtfBox.SelectionStart = startLength;
            rtfBox.SelectionLength = endLength - startLength;

            rtfBox.SelectionFont = new Font(fTextFont.FontFamily, fTextFont.Size, fTextFont.Style);

        }

        public override bool CanExportRTF
        {
            get
            {
                return true;
            }
        }
        public override void ExportRTF(string FileName)
        {
            string str;
            string strsep = "\t";
            // The text is built in an in-memory RichTextBox that is never shown, then saved as
            // RTF.
            RichTextBox rtfOutput = new RichTextBox();
            rtfOutput.Multiline = true;

            Font ATitle, ASubTitle, ATextF, ASubTextF, AExtraTextF, AExtraTextF1;

            System.Collections.ArrayList rWidth = new System.Collections.ArrayList();
            int rwidth = 0;
            // Sizes go from 10 pt for the titles and 9 pt bold for the column header down to 8 pt
            // for rows and 7 pt italic for detail lines.
            ATitle = new Font("Arial", 10, FontStyle.Regular);
            ASubTitle = new Font("Arial", 9, FontStyle.Bold);
            ATextF = new Font("Arial", 8, FontStyle.Regular);
            ASubTextF = new Font("Arial", 7, FontStyle.Italic);
            AExtraTextF = new Font("Arial", 7, FontStyle.Italic);
            AExtraTextF1 = new Font("Arial", 7, FontStyle.Italic);

            str = Definition.Name + " " + KeyAsOf + " " + GetMPPCurrentDate();

            WriteRTF(rtfOutput, str, ATitle);
            str = mGrid.mFile.ProjectHeader.ProjectTab;
            WriteRTF(rtfOutput, str, ATitle);
            WriteRTF(rtfOutput, "", ATitle);

            // Only the three title lines written so far are selected and centred; the table text
            // is appended after this.
            rtfOutput.SelectionStart = 0;
            rtfOutput.SelectionLength = rtfOutput.TextLength;
            rtfOutput.SelectionAlignment = HorizontalAlignment.Center;

            // The header joins the column captions with tabs, showing an empty caption as
            // "(Indicators)" as in the CSV.
            for (int j = 0; j < mGrid.TColumns.Count; j++)
            {
                if (j == 0)
                {
                    str = "";
                    str = mGrid.TColumns[j].ToString() == "" ? "(Indicators)" :   mGrid.TColumns[j].ToString();
                }
                else
                {
                    str = str + strsep + (mGrid.TColumns[j].ToString() == "" ? "(Indicators)" : mGrid.TColumns[j].ToString());
                }
                rwidth = GetRTFLength(mGrid.TColumns[j].ToString(), ASubTitle);
                rWidth.Add(rwidth);
            }
            WriteRTF(rtfOutput, str, ASubTitle);
            foreach (RRow it in mGrid.TRows)
            {
                str = "";
                // Cell texts are joined with tabs and not quoted; a row whose cells are all empty
                // yields separators only after the first non-empty text.
                foreach (RCell Cit in it.Cells) 
                {
                    if (str != "")
                    {
                        str += strsep;
                    }
                    str += Cit.Text;
                }
                WriteRTF(rtfOutput, str, ATextF);

                if (it.Tag != null)
                {
                    if (it.Tag is Velvario.ZENBETRO.Mpp.Task)
                    {
                        if (it._RepPredecessors != null && it._RepPredecessors.Count > 0)
                        {
                            // Detail blocks follow the CSV layout with tabs: a caption line in the
                            // subtext font, then one line per entry, each starting with a tab.
                            str = strsep + it._RepPredecessors.sID + strsep + it._RepPredecessors.sName + strsep + it._RepPredecessors.sType + strsep + it._RepPredecessors.sLag;
                            WriteRTF(rtfOutput, str, ASubTextF);
                            foreach (RepRelation RRit in it._RepPredecessors)
                            {
                                str = strsep + RRit.sID + strsep + RRit.sName + strsep + RRit.sType + strsep + RRit.sLag;
                                WriteRTF(rtfOutput, str, AExtraTextF);
                            }
                        }
                        if (it._RepSuccessors != null && it._RepSuccessors.Count > 0)
                        {
                            str = strsep + it._RepSuccessors.sID + strsep + it._RepSuccessors.sName + strsep + it._RepSuccessors.sType + strsep + it._RepSuccessors.sLag;
                            WriteRTF(rtfOutput, str, ASubTextF);
                            foreach (RepRelation RRit in it._RepSuccessors)
                            {
                                str = strsep + RRit.sID + strsep + RRit.sName + strsep + RRit.sType + strsep + RRit.sLag;
                                WriteRTF(rtfOutput, str, AExtraTextF);
                            }
                        }
                        if (it._RepSchedules != null && it._RepSchedules.Count > 0)
                        {
                            str = strsep + it._RepSchedules.sID + strsep + it._RepSchedules.sName + strsep + it._RepSchedules.sUnits + strsep + it._RepSchedules.sWork + strsep + it._RepSchedules.sStart + strsep + it._RepSchedules.sFinish;
                            WriteRTF(rtfOutput, str, ASubTextF);
                            foreach (RepSchedule RRit in it._RepSchedules)
                            {
                                str = strsep + RRit.sID + strsep + RRit.sName + strsep + RRit.sUnits + strsep + RRit.sWork + strsep + RRit.sStart + strsep + RRit.sFinish;
                                WriteRTF(rtfOutput, str, AExtraTextF);
                            }
                        }
                        if (it._Notes != null && it._Notes.Length  > 0)
                        {
                            // Notes appear as a tab-indented "Notes" caption followed by the
                            // tab-indented text.
                            str = strsep + "Notes";
                            WriteRTF(rtfOutput, str, AExtraTextF1);
                            str = strsep + it._Notes;
                            WriteRTF(rtfOutput, str, AExtraTextF1);
                        }
                    }
                    else if (it.Tag is Velvario.ZENBETRO.Mpp.Resource)
                    {
                        if (it._RepSchedules != null && it._RepSchedules.Count > 0)
                        {
                            str = strsep + it._RepSchedules.sID + strsep + it._RepSchedules.sName + strsep + it._RepSchedules.sUnits + strsep + it._RepSchedules.sWork + strsep + it._RepSchedules.sStart + strsep + it._RepSchedules.sFinish;
                            WriteRTF(rtfOutput, str, ASubTextF);
                            foreach (RepSchedule RRit in it._RepSchedules)
                            {
                                str = strsep + RRit.sID + strsep + RRit.sName + strsep + RRit.sUnits + strsep + RRit.sWork + strsep + RRit.sStart + strsep + RRit.sFinish;
                                WriteRTF(rtfOutput, str, AExtraTextF);
                            }
                        }
                        if (it._Notes != null && it._Notes.Length  > 0)
                        {
                            str = strsep + "Notes";
                            WriteRTF(rtfOutput, str, AExtraTextF1);
                            str = strsep + it._Notes;
                            WriteRTF(rtfOutput, str, AExtraTextF1);
                        }
                    }
                }
            }
            // Writes the content as rich text, overwriting FileName, and then disposes the
            // control.
            rtfOutput.SaveFile(FileName, RichTextBoxStreamType.RichText);
            rtfOutput.Dispose();
        }

        #endregion RTF
        #endregion



        /// <summary>
        /// Explicit interface call that goes straight to the base export without first building the
        /// per-row details.
        /// </summary>
        void Velvario.Print.IExportable.Export()
        {
            base.Export();
        }

        #region definition structures

        /// <summary>
        /// Value-type bag of report options; assigning it copies every field.
        /// </summary>
        public struct rpDefinition
        {
            private string mReportName;
            private rpDurationEnum mReportDuration;
            private int mCount;
            private string mReportTable;
            private string mReportFilter;
            private bool mHilight;
            private bool mShowSummary;
            private bool mFilterSummary;
            private bool mShowProjectSummary;
            private bool mShowReportSummary;
            private bool mShowGrayBands;

            public string Name
            {
                get { return mReportName; }
                set { mReportName = value; }
            }

            public rpDurationEnum Period
            {
                get { return mReportDuration; }
                set { mReportDuration = value; }
            }

            public int Count
            {
                get { return mCount; }
                set { mCount = value; }
            }

            public string Table
            {
                get { return mReportTable; }
                set { mReportTable = value; }
            }

            public string Filter
            {
                get { return mReportFilter; }
                set { mReportFilter = value; }
            }

            public bool Highlight
            {
                get { return mHilight; }
                set { mHilight = value; }
            }

            public bool ShowSummaryTasks
            {
                get { return mShowSummary; }
                set { mShowSummary = value; }
            }

            public bool FilterSummaryTasks
            {
                get { return mFilterSummary; }
                set { mFilterSummary = value; }
            }

            public bool ShowProjectSummaryTask
            {
                get { return mShowProjectSummary; }
                set { mShowProjectSummary = value; }
            }

            public bool ShowReportSummary
            {
                get { return mShowReportSummary; }
                set { mShowReportSummary = value; }
            }

            public bool GrayBands
            {
                get { return mShowGrayBands; }
                set { mShowGrayBands = value; }
            }
        }

        /// <summary>
        /// Value-type set of detail flags. CreateExportData reads TaskNotes, TaskPredecessors,
        /// TaskSuccessors and AssignmentsSchedule; TaskNotes also controls notes for resource rows.
        /// </summary>
        public struct rpDetails
        {
            private bool mTaskNotes;
            private bool mTaskObjects;
            private bool mTaskPredecessors;
            private bool mTaskSuccesors;
            private bool mAssignmentsNotes;
            private bool mAssignmentsSchedule;
            private bool mAssignmentCost;
            private bool mAssignmentsWork;
            private bool mBorderAroundDetails;
            private bool mGridlinesBetwDetails;
            private bool mShowTotals;

            public bool TaskNotes
            {
                get { return mTaskNotes; }
                set { mTaskNotes = value; }
            }

            public bool TaskObjects
            {
                get { return mTaskObjects; }
                set { mTaskObjects = value; }
            }

            public bool TaskPredecessors
            {
                get { return mTaskPredecessors; }
                set { mTaskPredecessors = value; }
            }

            public bool TaskSuccessors
            {
                get { return mTaskSuccesors; }
                set { mTaskSuccesors = value; }
            }

            public bool AssignmentNotes
            {
                get { return mAssignmentsNotes; }
                set { mAssignmentsNotes = value; }
            }

            public bool AssignmentsSchedule
            {
                get { return mAssignmentsSchedule; }
                set { mAssignmentsSchedule = value; }
            }

            public bool AssignmentCost
            {
                get { return mAssignmentCost; }
                set { mAssignmentCost = value; }
            }

            public bool AssignmentsWork
            {
                get { return mAssignmentsWork; }
                set { mAssignmentsWork = value; }
            }

            public bool BorderAroundDetails
            {
                get { return mBorderAroundDetails; }
                set { mBorderAroundDetails = value; }
            }

            public bool GridlinesBetweenDetails
            {
                get { return mGridlinesBetwDetails; }
                set { mGridlinesBetwDetails = value; }
            }

            public bool ShowTotals
            {
                get { return mShowTotals; }
                set { mShowTotals = value; }
            }
        }

        #endregion
    }
}
