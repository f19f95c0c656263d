/*
 * Walks the user through the prompted criteria of the active view's new filter, one filter row per
 * postback, then makes that filter the view's active one. Page_Load opens the project file, takes
 * the view and its NewFilter, advances the counter kept in labelCount on each postback, and calls
 * Initialize. Initialize gathers the rows that hold at least one Prompt value. It stores the
 * answers just posted for the previous row through SetValues and fills the shared controls for the
 * next row through SetControls. buttonOK_Click runs after Page_Load and applies the filter once
 * the counter reaches the number of prompt rows.
 */
namespace Velvario.Web
{
    using System;
    using System.Collections;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    using Velvario.ZENBETRO;
    using Velvario.ZENBETRO.Mpp;

    /// <summary>
    /// Summary description for FilterValues.
    /// </summary>
    public class FilterValues : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected string Title = "";
        /// <summary>
        /// The view's NewFilter; its prompt values are overwritten in place by SetValues before the
        /// filter is applied.
        /// </summary>
        protected Filter mFilter;
        protected string mppfile = "";
        /// <summary>
        /// Number of filter rows with at least one prompt, set in Initialize during Page_Load and
        /// compared with the counter in buttonOK_Click.
        /// </summary>
        protected int mCount;
        protected string mError = "";
        private MPPFile mpp;
        private ClassType classType;
        private Lang lang;
        private ViewData CView;

        /// <summary>
        /// Only the rows needing answers, in filter order; the counter indexes into this list.
        /// </summary>
        private System.Collections.ArrayList Rows;
        protected Label Label1;
        protected TextBox TextBox1;
        protected DropDownList DropDownList1;
        protected Button buttonOK;
        protected Label Label2;
        protected TextBox TextBox2;
        protected DropDownList DropDownList2;
        protected Button buttonCancel;
        /// <summary>
        /// Holds the step counter. A Label's text is kept in view state, so the count survives each
        /// postback.
        /// </summary>
        protected Label labelCount;
        protected HtmlForm Form1;
        /// <summary>
        /// OnPageLoad
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            Response.Expires = -1;
            this.mppfile = Request.QueryString["mppfile"];
            // The out parameter replaces the value just read from the query string.
            mpp = Utils.OpenMppFile(this, ref mError, true, true, out this.mppfile);
            // CView belongs to this page instance, so each request has its own. It is assigned
            // on each load from the file just opened.
            CView = mpp.ActiveViewData;
            lang = new Lang();
            Utils.LoadLanguage(ref lang, this);
            classType = CView.ItemsType;
            mFilter = CView.NewFilter;
            string title = mFilter.Name;
            // Drops a trailing "..." from the filter name, e.g. "Date Range..." becomes "Date
            // Range". A name of three characters or fewer, "..." included, is kept whole.
            if (title.Length > 3 && title.Substring(title.Length - 3) == "...") { title = title.Substring(0, title.Length - 3); }
            Title = title;

            if (IsPostBack)
            {
                // Runs before Initialize, so on a postback the counter already points past the row
                // whose answers are arriving.
                int i = Convert.ToInt32(labelCount.Text) + 1;
                labelCount.Text = i.ToString();
            }
            Initialize();
        }
        #region " Form Defenition Code "
        /// <summary>
        /// OnInit
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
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
        #region " Application Instance Profile "
        protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
        protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
        #endregion
        /// <summary>
        /// OnClick
        /// </summary>
        protected void buttonOK_Click(object sender, System.EventArgs e)
        {
            int index = Convert.ToInt32(labelCount.Text);
            // The answers of the last prompt row were saved by Initialize in this same request, so
            // the filter is complete once the counter equals the row count.
            if (index == mCount)
            {
                // The prompted NewFilter becomes the active filter together with its name and
                // highlight flag.
                CView.Filter = CView.NewFilter;
                CView.FilterName = CView.NewFilter.Name;
                CView.Highlight = CView.NewHighlight;
                // The session flag and the startup script tell the client the values are in.
                Session["FilterValuesReceived"] = true;
                Page.RegisterStartupScript("Postback", "<script language=\"JavaScript\">Final();</script>");
            }
        }
        /// <summary>
        /// Initialize
        /// </summary>
        private void Initialize()
        {
            // Cancel calls the client function without applying the filter here.
            buttonCancel.Attributes.Add("onclick", "Final();");

            Rows = new System.Collections.ArrayList();
            foreach (Velvario.ZENBETRO.Mpp.Filter.Row row in mFilter.Rows)
            {
                foreach (Velvario.ZENBETRO.Mpp.FilterValue value in row.Values)
                {
                    if (value.ValueType == FilterValue.ValueTypes.Prompt)
                    {
                        Rows.Add(row);
                        break;
                    }
                }
            }
            mCount = Rows.Count;

            // Example with two prompt rows: first display shows Rows[counter]. On the next
            // postback the counter is one higher, Rows[counter - 1] is saved, and the next row is
            // shown. When the counter reaches 2, the last row is saved and shown again, because
            // index 2 is clamped to 1.
            int index = Convert.ToInt32(labelCount.Text);
            if (IsPostBack)
            {
                // Reads the answers the user just posted for the row that was on screen before
                // this postback.
                SetValues((Filter.Row)Rows[index - 1]);
            }
            if (index == mCount)
            {
                index--;
            }
            SetControls((Filter.Row)Rows[index]);

        }
        /// <summary>
        /// SetControls
        /// </summary>
        private void SetControls(Filter.Row mRow)
        {
            // Only Prompt values need input; other values in the row keep what the filter already
            // holds.
            System.Collections.ArrayList values = new System.Collections.ArrayList();
            foreach (Velvario.ZENBETRO.Mpp.FilterValue value in mRow.Values)
            {
                if (value.ValueType == FilterValue.ValueTypes.Prompt)
                {
                    values.Add(value);
                }
            }

            // The page has two label, text box and drop-down slots; the i-th prompt uses the i-th
            // of each. Every slot is hidden first so any left unused stays hidden.
            System.Collections.ArrayList labels = new System.Collections.ArrayList();
            Label1.Visible = false; Label2.Visible = false;
            labels.Add(Label1); labels.Add(Label2);
            System.Collections.ArrayList textboxes = new System.Collections.ArrayList();
            TextBox1.Visible = false; TextBox2.Visible = false;
            textboxes.Add(TextBox1); textboxes.Add(TextBox2);
            System.Collections.ArrayList dropdownlits = new System.Collections.ArrayList();
            DropDownList1.Visible = false; DropDownList2.Visible = false;
            dropdownlits.Add(DropDownList1); dropdownlits.Add(DropDownList2);

            int i = 0;
            foreach (Velvario.ZENBETRO.Mpp.FilterValue value in values)
            {
                Label label = (Label)labels[i];
                label.Text = value.Text;
                label.Visible = true;

                switch (value.DataType)
                {
                    case FilterValue.DataTypes.Boolean:
                        {
                            // Boolean prompts always list MPPBool's items, whatever the field's
                            // own type.
                            System.Type dataType = typeof(Velvario.ZENBETRO.Mpp.MPPBool);
                            DropDownList list = (DropDownList)dropdownlits[i];
                            System.Collections.ArrayList items = GetList(dataType, mRow.FieldID, mFilter.Type);
                            list.Items.Clear();
                            foreach (string item in items)
                            {
                                list.Items.Add(item);
                            }
                            list.Visible = true;
                        }
                        break;
                    case FilterValue.DataTypes.Constant:
                    case FilterValue.DataTypes.TaskTypes:
                        {
                            // The list comes from the field's type; GetList gives an empty list
                            // for any type it does not handle.
                            System.Type dataType = Velvario.ZENBETRO.Mpp.MPPFields.GetType(mRow.FieldID, mFilter.Type);
                            DropDownList list = (DropDownList)dropdownlits[i];
                            System.Collections.ArrayList items = GetList(dataType, mRow.FieldID, mFilter.Type);
                            list.Items.Clear();
                            foreach (string item in items)
                            {
                                list.Items.Add(item);
                            }
                            list.Visible = true;
                        }
                        break;
                    case FilterValue.DataTypes.Currency:
                        {
                            TextBox textbox = (TextBox)textboxes[i];
                            textbox.Text = "";
                            textbox.Visible = true;

                        }
                        break;
                    case FilterValue.DataTypes.DateTime:
                    case FilterValue.DataTypes.Duration:
                        {
                            TextBox textbox = (TextBox)textboxes[i];
                            textbox.Text = "";
                            textbox.Visible = true;
                        }
                        break;
                    case FilterValue.DataTypes.LookupTable:
                        {
                            System.Type dataType = Velvario.ZENBETRO.Mpp.MPPFields.GetType(mRow.FieldID, mFilter.Type);
                            // Lookup fields backed by a text list get a drop-down of its entries.
                            // Other lookup fields are typed as free text.
                            if (dataType == typeof(Velvario.ZENBETRO.Mpp.MPPTextList))
                            {
                                DropDownList list = (DropDownList)dropdownlits[i];
                                System.Collections.ArrayList items = GetList(dataType, mRow.FieldID, mFilter.Type);
                                list.Items.Clear();
                                foreach (string item in items)
                                {
                                    list.Items.Add(item);
                                }
                                list.Visible = true;
                            }
                            else
                            {
                                TextBox textbox = (TextBox)textboxes[i];
                                textbox.Text = "";
                                textbox.Visible = true;
                            }
                        }
                        break;
                    case FilterValue.DataTypes.Number:
                        {
                            TextBox textbox = (TextBox)textboxes[i];
                            textbox.Text = "";
                            textbox.Visible = true;

                        }
                        break;
                    case FilterValue.DataTypes.Percent:
                        {
                            TextBox textbox = (TextBox)textboxes[i];
                            textbox.Text = "";
                            textbox.Visible = true;
                        }
                        break;
                    case FilterValue.DataTypes.Share:
                        {
                            TextBox textbox = (TextBox)textboxes[i];
                            textbox.Text = "";
                            textbox.Visible = true;
                        }
                        break;
                    default:
                        {
                            TextBox textbox = (TextBox)textboxes[i];
                            textbox.Text = "";
                            textbox.Visible = true;

                        }
                        break;
                }
                i++;

            }

        }
        /// <summary>
        /// SetValues
        /// </summary>
        private void SetValues(Filter.Row mRow)
        {
            System.Collections.ArrayList values = new System.Collections.ArrayList();
            foreach (Velvario.ZENBETRO.Mpp.FilterValue value in mRow.Values)
            {
                if (value.ValueType == FilterValue.ValueTypes.Prompt)
                {
                    values.Add(value);
                }
            }

            // Controls are hidden here but their posted values are still readable this request.
            // SetControls shows the right ones again afterwards.
            System.Collections.ArrayList textboxes = new System.Collections.ArrayList();
            TextBox1.Visible = false; TextBox2.Visible = false;
            textboxes.Add(TextBox1); textboxes.Add(TextBox2);
            System.Collections.ArrayList dropdownlits = new System.Collections.ArrayList();
            DropDownList1.Visible = false; DropDownList2.Visible = false;
            dropdownlits.Add(DropDownList1); dropdownlits.Add(DropDownList2);

            int i = 0;
            foreach (Velvario.ZENBETRO.Mpp.FilterValue value in values)
            {
                switch (value.DataType)
                {
                    case FilterValue.DataTypes.Boolean:
                        {
                            DropDownList list = (DropDownList)dropdownlits[i];
                            // The first list item stores 1 and the second stores 0, so the order
                            // of MPPBool's list decides the meaning.
                            value.Value = 1 - list.SelectedIndex;
                        }
                        break;
                    case FilterValue.DataTypes.Constant:
                    case FilterValue.DataTypes.TaskTypes:
                        {
                            DropDownList list = (DropDownList)dropdownlits[i];
                            // The position in the list is stored, not the text, so the value
                            // depends on the list keeping the order it was built in.
                            value.Value = list.SelectedIndex;
                        }
                        break;
                    case FilterValue.DataTypes.Currency:
                        {
                            TextBox textbox = (TextBox)textboxes[i];
                            double iValue = 0;
                            try
                            {
                                // Text that is empty or non-numeric is stored as 0. Decimal
                                // currency text keeps its cents; costs are kept in hundredths,
                                // as the file stores them and the filter reads them.
                                iValue = Convert.ToDouble(textbox.Text) * 100;
                            }
                            catch { }
                            value.Value = iValue;
                        }
                        break;
                    case FilterValue.DataTypes.DateTime:
                        {
                            DateTime dValue = DateTime.MinValue;
                            TextBox textbox = (TextBox)textboxes[i];
                            try
                            {
                                // Unparseable text becomes DateTime.MinValue.
                                dValue = DateTime.Parse(textbox.Text);
                            }
                            catch { }
                            value.Value = dValue;
                        }
                        break;
                    case FilterValue.DataTypes.Duration:
                        {
                            MPPDuration dValue = null;
                            TextBox textbox = (TextBox)textboxes[i];
                            try
                            {
                                // The answer is read as a duration is typed ("3 days", "2w", a
                                // bare number in the schedule's units); text that cannot be read
                                // leaves no value, and the row then lets nothing pass.
                                dValue = new MPPDuration(mpp, textbox.Text);
                            }
                            catch { }
                            value.Value = dValue;
                        }
                        break;
                    case FilterValue.DataTypes.LookupTable:
                        {
                            string sValue = "";
                            System.Type dataType = Velvario.ZENBETRO.Mpp.MPPFields.GetType(mRow.FieldID, mFilter.Type);
                            if (dataType == typeof(Velvario.ZENBETRO.Mpp.MPPTextList))
                            {
                                DropDownList list = (DropDownList)dropdownlits[i];
                                // Items were added as plain strings, so SelectedValue is the same
                                // as the shown text.
                                sValue = list.SelectedValue;
                            }
                            else
                            {
                                TextBox textbox = (TextBox)textboxes[i];
                                sValue = textbox.Text;
                            }
                            value.Value = sValue;
                        }
                        break;
                    case FilterValue.DataTypes.Number:
                        {
                            TextBox textbox = (TextBox)textboxes[i];
                            int iValue = 0;
                            try
                            {
                                // Whole numbers only: "2.5" or empty text fails to parse and is
                                // stored as 0.
                                iValue = Convert.ToInt32(textbox.Text);
                            }
                            catch { }
                            value.Value = iValue;
                        }
                        break;
                    case FilterValue.DataTypes.Percent:
                        {
                            TextBox textbox = (TextBox)textboxes[i];
                            double dValue = 0;
                            try
                            {
                                dValue = Convert.ToDouble(textbox.Text);
                            }
                            catch { }
                            // Entered as a fraction and stored in hundredths, e.g. "0.25" gives
                            // 25. Math.Round rounds halves to even, so "0.125" gives 12.
                            value.Value = Math.Round((dValue * 100));
                        }
                        break;
                    case FilterValue.DataTypes.Share:
                        {
                            TextBox textbox = (TextBox)textboxes[i];
                            int iValue = 0;
                            try
                            {
                                // Same whole-number rule as Number: text that does not parse is
                                // stored as 0.
                                iValue = Convert.ToInt32(textbox.Text);
                            }
                            catch { }
                            value.Value = iValue;
                        }
                        break;
                    default:
                        {
                            TextBox textbox = (TextBox)textboxes[i];
                            int iValue = 0;
                            try
                            {
                                // Any other data type is read as a whole number, with 0 for text
                                // that does not parse.
                                iValue = Convert.ToInt32(textbox.Text);
                            }
                            catch { }
                            value.Value = iValue;
                        }
                        break;
                }
                i++;
            }
        }

        /// <summary>
        /// GetList
        /// </summary>
        /// <returns>System.Collections.ArrayList</returns>
        private System.Collections.ArrayList GetList(Type mDataType, int mFieldID, ClassType mType)
        {
            // Returns an empty list for any type other than the three below.
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            if (mDataType == typeof(Velvario.ZENBETRO.Mpp.MPPTextList))
            {
                list = Velvario.ZENBETRO.Mpp.MPPTextList.GetList(mFieldID, mType, mpp);
            }
            else if (mDataType == typeof(Velvario.ZENBETRO.Mpp.MPPTaskType))
            {
                list = Velvario.ZENBETRO.Mpp.MPPTaskType.GetList(mpp);
            }
            else if (mDataType == typeof(Velvario.ZENBETRO.Mpp.MPPBool))
            {
                list = Velvario.ZENBETRO.Mpp.MPPBool.GetList(mpp);
            }
            return list;
        }


    }
}
