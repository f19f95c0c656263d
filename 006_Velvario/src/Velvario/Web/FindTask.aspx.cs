/*
 * Finds the next task whose ID, name, notes or resource names equal, differ from, contain or lack
 * the search text, moving down or up through Tasks, and tells the page which task and page to
 * show. The first GET opens the project named in the query and gets the tasks for the requested
 * page through Utils. It then stores the file, the task array, the current index and the paging
 * values in session under FindTask_ keys. Each postback restores that state and runs the search
 * once from the current index. A hit goes through GoToTask, which stores the new index, works out
 * the page and the row within it and builds the onload script. A miss resets the index, so the
 * next search starts again from the end it left.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI;


namespace Velvario.Web
{
   /// <summary>
   /// Summary for FindTask
   /// </summary>
   public class FindTask : Page, System.Web.SessionState.IRequiresSessionState
   {
      #region Members variables
      public Velvario.ZENBETRO.Mpp.MPPFile mpp;
      public Velvario.ZENBETRO.Mpp.ViewData CView;
      public System.Collections.ArrayList VisibleTasks = new ArrayList();
      public Velvario.ZENBETRO.Mpp.Task[] Tasks;
      public Velvario.ZENBETRO.Mpp.Lang lang = new Velvario.ZENBETRO.Mpp.Lang();
      protected string Title = "";
      /// <summary>
      /// Index in Tasks that the search starts after; while it is -1, a downward search begins at
      /// 0.
      /// </summary>
      public int StartIndex = -1;
      /// <summary>
      /// Script for the page's load: a GoToTask call on a hit, or an alert when nothing was found.
      /// </summary>
      public string onload = "";
      public string query = "";
      /// <summary>
      /// Set by GoToTask when the found task lies on a different page from PageIndex.
      /// </summary>
      public bool DoChangePageInView;
      /// <summary>
      /// Sum of the pixel heights from Utils.HeightPixelsForTask for rows on the found task's page.
      /// </summary>
      public int TaskYOffsetInPage;
      public int PageIndex;
      public int PaginationSize;
      public int NumberOfPages;
      public string mError;
      /// <summary>
      /// Template with %1 for the visible task ID and %2 for the name; Page_Load replaces it with
      /// the localized text.
      /// </summary>
      protected string m_FoundTask = "Found the task (ID:%1) &quot;%2&quot;";
      #endregion
      #region Controls
      protected System.Web.UI.WebControls.Label Label_FindWhat;
      protected System.Web.UI.WebControls.TextBox TextBox_What;
      protected System.Web.UI.WebControls.Label Label_Lookinfield;
      protected System.Web.UI.WebControls.DropDownList DropDownList_Field;
      protected System.Web.UI.WebControls.DropDownList DropDownList_Test;
      protected System.Web.UI.WebControls.Label Label_Search;
      protected System.Web.UI.WebControls.DropDownList DropDownList_Search;
      protected System.Web.UI.WebControls.CheckBox CheckBox_MatchCase;
      protected System.Web.UI.WebControls.Label divstatus;
      protected System.Web.UI.WebControls.Button Button_FindNext;
      protected System.Web.UI.WebControls.Button Button_Close;
      protected System.Web.UI.WebControls.Label Label_Found;
      protected System.Web.UI.HtmlControls.HtmlForm Form1;

      protected System.Web.Profile.DefaultProfile Profile
      {
         get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
      }

      protected ASP.global_asax ApplicationInstance
      {
         get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
      }

      #endregion


      #region Page_Load
      protected void Page_Load(object sender, EventArgs e)
      {
         // Close only shuts the browser window on the client, and key presses in the search box go
         // to the page's doKey script.
         this.Button_Close.Attributes["onclick"] = "javascript:window.close();";
         this.TextBox_What.Attributes["onkeypress"] = "javascript:doKey(event);";
         Utils.LoadLanguage(ref lang, this);
         
         Title = Utils.LangValue(lang, "kFRMFindTask");

         Label_FindWhat.Text = Utils.LangValue(lang, "kFRMFindTask_FindWhat");
         Label_Lookinfield.Text = Utils.LangValue(lang, "kFRMFindTask_LookInField");
         Label_Search.Text = Utils.LangValue(lang, "kFRMFindTask_Search");
         CheckBox_MatchCase.Text = Utils.LangValue(lang, "kFRMFindTask_MatchCase");

         m_FoundTask = Utils.LangValue(lang, "kFRMFindTask_Found");


         Button_FindNext.Text = Utils.LangValue(lang, "kFRMFindTask");
         Button_Close.Text = Utils.LangValue(lang, "kCancel", 1);

         // Item order is fixed. The search loop reads field index 0 to 3 as ID, name, notes and
         // resource names, test index 0 to 3 as equals, not equal, contains and does not contain,
         // and search index 0 as down.
         DropDownList_Field.Items[0].Text = Utils.LangValue(lang, "TASK_ID");
         DropDownList_Field.Items[1].Text = Utils.LangValue(lang, "kFRMFindTask_Field_Name");
         DropDownList_Field.Items[2].Text = Utils.LangValue(lang, "kFRMFindTask_Field_Notes");
         DropDownList_Field.Items[3].Text = Utils.LangValue(lang, "kFRMFindTask_Field_ResourceNames");

         DropDownList_Test.Items[0].Text = Utils.LangValue(lang, "kFRMFindTask_Test_Equals");
         DropDownList_Test.Items[1].Text = Utils.LangValue(lang, "kFRMFindTask_Test_NotEqual");
         DropDownList_Test.Items[2].Text = Utils.LangValue(lang, "kFRMFindTask_Test_Contains");
         DropDownList_Test.Items[3].Text = Utils.LangValue(lang, "kFRMFindTask_Test_NotContain");

         DropDownList_Search.Items[0].Text = Utils.LangValue(lang, "kFRMFindTask_Search_Down");
         DropDownList_Search.Items[1].Text = Utils.LangValue(lang, "kFRMFindTask_Search_Up");

         if (!IsPostBack)
         {
            string mppfile = Request.QueryString["mppfile"];
            mpp = Utils.OpenMppFile(this, ref mError, true, false, out mppfile);
            CView = mpp.ActiveViewData;


            // PagIndex arrives 1-based, hence the minus one. Utils may adjust both values by ref
            // before StartIndex is derived: page 3 at 50 per page gives StartIndex 100.
            PageIndex = System.Convert.ToInt32(Request["PagIndex"]) - 1;
            PaginationSize = System.Convert.ToInt32(Request["PagPerPage"]);
            Utils.GetTasksForThisPage(this, CView, ref PageIndex, ref PaginationSize, out NumberOfPages, out VisibleTasks);
            Tasks = (Velvario.ZENBETRO.Mpp.Task[])VisibleTasks.ToArray(typeof(Velvario.ZENBETRO.Mpp.Task));

            StartIndex = PageIndex * PaginationSize;

            // With no tasks there is nothing to search, so Find Next is disabled.
            if (Tasks.Length > 0) Button_FindNext.Enabled = true;
            else Button_FindNext.Enabled = false;

            query = Request.QueryString.ToString();
            Session.Add("FindTask_mpp", mpp);
            Session.Add("FindTask_Tasks", Tasks);
            Session.Add("FindTask_index", StartIndex);
            Session.Add("FindTask_query", query);
            Session.Add("FindTask_firsttime", true);
            Session.Add("FindTask_PagIndex", PageIndex);
            Session.Add("FindTask_PagPerPage", PaginationSize);
         }
         else
         {
            // On postback the state comes only from session, so a first load in the same session
            // must have set these keys.
            mpp = (Velvario.ZENBETRO.Mpp.MPPFile)Session["FindTask_mpp"];
            Tasks = (Velvario.ZENBETRO.Mpp.Task[])Session["FindTask_Tasks"];
            StartIndex = (int)Session["FindTask_index"];
            query = (String)Session["FindTask_query"];
            bool firsttime = (bool)Session["FindTask_firsttime"];
            Session["FindTask_firsttime"] = false;
            PageIndex = (int)Session["FindTask_PagIndex"];
            PaginationSize = (int)Session["FindTask_PagPerPage"];

            bool MoveDown = DropDownList_Search.SelectedIndex == 0;

            // The two nulls mark this as the internal call, the only one that runs the search.
            Button_FindNext_Click(null, null);
         }
      }
      #endregion

      #region Web Form Designer generated code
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
      }
      #endregion

      #region GoToTask
      public int GoToTask(int index)
      {
         // Stores the hit as the new start, so the next search continues past it.
         Session["FindTask_index"] = StartIndex = index;

         // Page and row come from division. Index 123 at 50 per page gives page 2, row 23. If 2
         // differs from PageIndex, the script is GoToTask(23, 3) with a 1-based page; otherwise it
         // is GoToTask(23, -1).
         int newPageIndex = index / PaginationSize;
         if (newPageIndex != PageIndex)
         {
            DoChangePageInView = true;
            PageIndex = newPageIndex;
            Session["FindTask_PagIndex"] = newPageIndex;
            divstatus.Text = lang.ValueForKey("kFindFile_Text1");
         }
         else
         {
            divstatus.Text = "";
         }

         TaskYOffsetInPage = 0;
         // Adds the heights of the tasks from the first row of the page up to, but not including,
         // index - 1.
         for (int i = newPageIndex * PaginationSize; i < index - 1; i++)
            TaskYOffsetInPage += Utils.HeightPixelsForTask(Tasks[i], mpp.ActiveViewData);

         int indexInPage = index % PaginationSize;

         Label_Found.Text = m_FoundTask;
         Label_Found.Text = Label_Found.Text.Replace("%1", Tasks[index].VisibleID.ToString());
         // The name is HTML-encoded before it goes into the label; the ID is a number.
         Label_Found.Text = Label_Found.Text.Replace("%2", HttpUtility.HtmlEncode(Tasks[index].Name));
         onload = "GoToTask(" + indexInPage + ", " + (DoChangePageInView ? 1 + newPageIndex : -1) + ");";

         return 0;
      }
      #endregion

      protected void Button_FindNext_Click(object sender, EventArgs e)
      {
         // A call with a sender or event arguments, such as the button's own click, returns at
         // once. The search runs only through the Page_Load call with two nulls, so it runs once
         // per postback.
         if (sender != null || e != null) return;

         string searchstring = TextBox_What.Text;
         // Without Match case, both the text and each field are lowercased, so every test ignores
         // case.
         if (!CheckBox_MatchCase.Checked) searchstring = searchstring.ToLower();

         bool MoveDown = DropDownList_Search.SelectedIndex == 0;
         // Starts one step past StartIndex in the chosen direction and stops at the first task
         // that passes, so repeated searches step from hit to hit.
         for (int i = StartIndex + (MoveDown ? 1 : -1); MoveDown ? i < Tasks.Length : i >= 0; i += (MoveDown ? 1 : -1))
         {
            string field = "";
            // A field that is null stays the empty string, so it can match empty search text or
            // the not-contain test.
            if (DropDownList_Field.SelectedIndex == 0) field = Tasks[i].VisibleID.ToString();     //ID
            if (DropDownList_Field.SelectedIndex == 1 && Tasks[i].Name != null) field = Tasks[i].Name;  //Name
            if (DropDownList_Field.SelectedIndex == 2 && Tasks[i].Notes != null) field = Tasks[i].Notes;  //Notes
            if (DropDownList_Field.SelectedIndex == 3 && Tasks[i].ResourceNames != null) field = Tasks[i].ResourceNames;  //Resource Names
            if (!CheckBox_MatchCase.Checked) field = field.ToLower();

            if (DropDownList_Test.SelectedIndex == 0 && searchstring == field) { GoToTask(i); return; }//Equal
            if (DropDownList_Test.SelectedIndex == 1 && searchstring != field) { GoToTask(i); return; }  //Not Equal
            if (DropDownList_Test.SelectedIndex == 2 && field.IndexOf(searchstring) != -1) { GoToTask(i); return; }  //Contains
            if (DropDownList_Test.SelectedIndex == 3 && field.IndexOf(searchstring) == -1) { GoToTask(i); return; }  //Notcontains
         }

         // Nothing found: both an alert and the label show the localized message.
         onload = "javascript:alert('" + Utils.LangValue(lang, "kFRMFindTask_Message1") + "');";
         Label_Found.Text = Utils.LangValue(lang, "kFRMFindTask_Message1");

         // Putting the index just outside the list makes the next search in the same direction
         // start at the first task (down) or the last (up).
         if (MoveDown) Session["FindTask_index"] = -1;
         else Session["FindTask_index"] = Tasks.Length;
      }
   }
}
