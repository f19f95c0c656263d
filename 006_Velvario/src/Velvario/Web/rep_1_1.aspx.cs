/*
 * Builds the figures for a project summary report page. Page_Load loads the language and opens the
 * project file named by the request. It copies the date, duration, work and cost values of the
 * task with unique ID 0 into strings, then tallies resources by kind and tasks by completion. Each
 * result lives in a protected field that starts empty or zero. Anything not reached before an
 * exception keeps that default, and the handled error text goes into mError instead.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
    /// <summary>
    /// Summary description for Rep_1_1
    /// </summary>
    public partial class rep_1_1 : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected string mppfile 	= "";
        protected string txtProject 	= "";
        public Lang lang		 	= new Lang();

        protected string mDates_Start 		= "";
        protected string mDates_BaselineStart 	= "";
        protected string mDates_ActualStart 	= "";
        protected string mDates_StartVariance 	= "";

        protected string mDates_Finish 		= "";
        protected string mDates_BaselineFinish 	= "";
        protected string mDates_ActualFinish 	= "";
        protected string mDates_FinishVariance 	= "";

        protected string mDur_Scheduled 	= "";
        protected string mDur_Baseline 		= "";
        protected string mDur_Variance 		= "";
        protected string mDur_Remaining 	= "";
        protected string mDur_Actual 		= "";
        protected string mDur_PercComplete 	= "";

        protected string mWrk_Scheduled 	= "";
        protected string mWrk_Baseline 		= "";
        protected string mWrk_Variance 		= "";
        protected string mWrk_Remaining 	= "";
        protected string mWrk_Actual 		= "";
        protected string mWrk_PercComplete 	= "";

        protected string mCosts_Scheduled 	= "";
        protected string mCosts_Baseline 	= "";
        protected string mCosts_Variance 	= "";
        protected string mCosts_Remaining 	= "";
        protected string mCosts_Actual 		= "";

        protected string mError = "";

        public MPPFile mpp;
        const int MPP_DURATION = 4800;

        public bool[] FilteredOk;

        protected string strDate;
        /// <summary>
        /// Counters filled by the task loop in Page_Load. Each task lands in exactly one of the
        /// first three, so mTask_Total always equals the number of entries in AllTasks.
        /// </summary>
        protected int mTask_NotStarted		= 0;
        protected int mTask_InProgress		= 0;
        protected int mTask_Completed		= 0;
        protected int mTask_Total		= 0;

        /// <summary>
        /// Resource tallies: work resources are split by Overallocated into mRes_Overallocated or
        /// mRes_Work, so mRes_Work leaves out overallocated ones. Every resource for which IsWork
        /// is false counts as material.
        /// </summary>
        protected int mRes_Work			= 0;
        protected int mRes_Overallocated	= 0; 
        protected int mRes_Material		= 0;
        protected int mRes_Total		= 0;

        protected override void OnInit(EventArgs e)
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
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // One try covers the whole load, so a failure part way stops the remaining steps. For
            // example, a null mpp from OpenMppFile makes the ProjectHeader access throw. Fields
            // set before the failure keep their values, and later ones stay at their defaults.
            try {
                Utils.LoadLanguage(ref lang,this);
                // Formats the current server time with lang, which LoadLanguage must have filled
                // first.
                strDate =Utils.FormatDate(System.DateTime.Now,lang);
                mppfile = Request.QueryString["mppfile"];
                mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
                txtProject = mpp.ProjectHeader.ProjectTab;

                System.Collections.ArrayList alltasks = mpp.AllTasks;
                // The figures are read from the project summary task (unique ID 0), which
                // Utils.OpenMppFile leaves out of AllTasks when the file does not show it. Without
                // one, every date, duration, work and cost field stays an empty string.
                Task task = mpp.getTaskByUniqueID(0);
                if (task != null) {
                    mDates_Start 			= task.Start.ToString();
                    mDates_Finish 			= task.Finish.ToString();

                    mDates_BaselineStart 	= task.BaselineStart.ToString();
                    mDates_BaselineFinish 	= task.BaselineFinish.ToString();

                    mDates_ActualStart 		= task.ActualStart.ToString();
                    mDates_ActualFinish 		= task.ActualFinish.ToString();
			
                    mDates_StartVariance 	= task.StartVariance.ToString();
                    mDates_FinishVariance 	= task.FinishVariance.ToString();

                    mDur_Scheduled 			= task.Duration.ToString();
                    mDur_Baseline 			= task.BaselineDuration.ToString();
                    mDur_Variance			= task.DurationVariance.ToString();
                    mDur_PercComplete		= task.PercentComplete.ToString();
                    mDur_Actual 			= task.ActualDuration.ToString();
                    mDur_Remaining 			= task.RemainingDuration.ToString();

                    mWrk_Scheduled 			= task.Work.ToString();
                    mWrk_Baseline 			= task.BaselineWork.ToString();
                    mWrk_Variance			= task.WorkVariance.ToString();
                    mWrk_PercComplete		= task.PercentWorkComplete.ToString();
                    mWrk_Actual 			= task.ActualWork.ToString();
                    mWrk_Remaining 			= task.RemainingWork.ToString();

                    mCosts_Scheduled 		= task.Cost.ToString();
                    mCosts_Baseline 		= task.BaselineCost.ToString();
                    mCosts_Variance			= task.CostVariance.ToString();
                    mCosts_Actual 			= task.ActualCost.ToString();
                    mCosts_Remaining 		= task.RemainingCost.ToString();
                }

                System.Collections.ArrayList allres = mpp.AllResources;
                for (int r = 0; r < allres.Count; r++) {
                    Resource res = (Resource)allres[r];
                    if (res.IsWork()) {
                        if ((bool)res.Overallocated)
                            mRes_Overallocated++;
                        else
                            mRes_Work++;
                    }
                    else
                        mRes_Material++;
                }
                // Example: 4 work resources, one of them overallocated, plus 2 material ones give
                // mRes_Work 3, mRes_Overallocated 1, mRes_Material 2 and mRes_Total 6, the size of
                // AllResources.
                mRes_Total = mRes_Work + mRes_Overallocated + mRes_Material;

                decimal dPctComplete = 0;
                for (int t = 0; t < alltasks.Count; t++) {
                    dPctComplete = ((Task)alltasks[t]).PercentComplete.Percent;
                    // Only an exact 0 and an exact 100 are special; 45.5, or any value above 100,
                    // counts as in progress.
                    if (dPctComplete == 0)
                        mTask_NotStarted++;
                    else if (dPctComplete == 100)
                        mTask_Completed++;
                    else 	mTask_InProgress++;
                }
                // With tasks at 0, 30, 100 and 100 percent, the tallies come out as 1 not started,
                // 1 in progress, 2 completed and a total of 4.
                mTask_Total = mTask_NotStarted + mTask_InProgress + mTask_Completed;
            }
            catch(System.Exception exc) 	{
                // The exception is not rethrown; the page name and method name passed here go into
                // the handled text kept in mError.
                mError = Utils.ErrorHandler("Rep_1_1","Page_Load",exc); 
            }
        }
    }
}
