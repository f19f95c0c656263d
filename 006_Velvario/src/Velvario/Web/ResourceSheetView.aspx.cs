/*
 * Renders a project's resource sheet as an HTML table and serves the AJAX page methods that edit
 * and refresh its cells. Page_Load opens the project file and chooses the view for the upper or
 * lower pane. It stores that view in session and calls Initialize, which builds one header row
 * from the view's table columns and one row per resource on the requested page, plus blank
 * editable rows in HPPMode. The static web methods read the project from Session["MPP"] and the
 * view from the per-pane key Page_Load wrote, so they rely on an earlier page load in the same
 * session. RefreshRow rebuilds a row's cell text in the same column order and with the same
 * encoding rules as Initialize.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;
using Velvario.Web.AJAXPackets;
using System.Web.Services;

namespace Velvario.Web
{
	/// <summary>
	/// Implements IRequiresSessionState because both the page and its static methods read the
	/// project, the views and the header colour from session.
	/// </summary>
	public class ResourceSheetView : ScreenView, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Project opened in Page_Load; every later step of rendering reads columns, titles,
		/// language and resources through it.
		/// </summary>
		public MPPFile mpp;
        
        protected string strProjectName = "";
        protected string strLocation    = "";
        protected string strEmailLocation = "";
        protected string ImagesPath     = "";
        /// <summary>
        /// First set from the query string, then overwritten by the out argument of
        /// Utils.OpenMppFile, so later uses see the value that call returns.
        /// </summary>
        protected string mppfile        = "";
        protected string viewname       = "";
        /// <summary>
        /// Passed by ref to Utils.OpenMppFile so it can report an error text.
        /// </summary>
        protected string mError         = "";
		/// <summary>
		/// Selects the pane: "lower" uses the lower-view lookup in Page_Load, and any other value
		/// uses the active view. It also forms the session key "CView" + ViewType.
		/// </summary>
		protected string ViewType       = "upper";

        /// <summary>
        /// Stay empty unless Global.HPPMode is set, in which case Page_Load fills them with client
        /// key-handler calls.
        /// </summary>
        protected string sKeyDownEvent = "";
        protected string sKeyUpEvent   = "";

        private Velvario.ZENBETRO.Mpp.ColumnTitles Column_Titles; 

        private ViewData CView;
		public Lang lang;
        /// <summary>
        /// Number of resources in the view; Initialize uses it as the page size when no PagPage
        /// value is posted.
        /// </summary>
        protected int ItemsCount;

		protected System.Web.UI.ScriptManager PageScriptManager;
		protected System.Web.UI.WebControls.Table tableRes;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // A negative expiry makes the response already expired, so the browser fetches the
            // sheet again instead of showing a cached copy.
            Response.Expires = -1;

            mppfile = Request.QueryString["mppfile"];
            viewname = Request.QueryString["ViewName"];

			mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
			// Called before the view is chosen so that resource data read during rendering is
			// current.
			mpp.reprocessResourceData ();

			if( Request.QueryString["ViewType"] != null )
			{
				ViewType = Request.QueryString["ViewType"];
			}

			// For the lower pane, a view already placed in Session["LowerView"] wins over looking
			// up the ViewName query value in the project's views.
			if ( ViewType == "lower" ) 
			{
				if ( Session["LowerView" ] != null)
					CView = (ViewData) Session["LowerView"];
				else
					CView = mpp.Views[ viewname ];
			} else {
				CView = mpp.ActiveViewData;
			}
			// Stored, one per pane, so the static page methods edit and refresh against the same
			// view this page rendered.
			Session["CView" + ViewType] = CView;

			lang = mpp.Lang;

            strProjectName  = mpp.ProjectHeader.ProjectTab;
            // Takes the absolute URL up to the page name. This needs the URL to contain
            // "ResourceSheetView.aspx?"; otherwise IndexOf returns -1 and Substring throws.
            strEmailLocation  = Request.Url.AbsoluteUri.Substring(0, Request.Url.AbsoluteUri.IndexOf("ResourceSheetView.aspx?"));
            strLocation     = "../";
            ImagesPath      = strLocation + "Images/";
            // Read after CView is set, because it counts the chosen view's resources.
            ItemsCount = CView.AllResources.Count;

            if (Global.HPPMode)
            {
                sKeyDownEvent = "return KeyDownEventHandler(event);";
                sKeyUpEvent = "return KeyUpEventHandler(event);";
            }

			Column_Titles = new Velvario.ZENBETRO.Mpp.ColumnTitles( lang );


            // Runs last so that CView, lang, mpp and the page size are all set before the table is
            // built.
            Initialize();

			this.Page.RegisterStartupScript ( "Postback", "<SCRIPT LANGUAGE=\"JavaScript\">SetPagination();</Script>" );

		}

		/// <summary>
		/// Declares the grid features this screen turns on: sorting, filtering, pagination and
		/// inserting grid columns.
		/// </summary>
		public override void SetCustomCapabilities()
		{
			Capabilities.CanSort			= true;
			Capabilities.CanFilter			= true;
			Capabilities.CanPagination		= true;
			Capabilities.CanInsertGridColumn = true;
		}

		public override Velvario.ZENBETRO.Mpp.ScreenTypes AssociatedScreenType
		{
			get
			{
				return ScreenTypes.RESOURCE_SHEET;
			}
		}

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

		/// <summary>
		/// Builds the tableRes control. Row 0 is the header, then come the resources in the current
		/// page window, and in HPPMode 51 empty rows follow for new entries. Row and cell IDs come
		/// from the running row count, so the header must be added before any data row.
		/// </summary>
		private void Initialize()
		{			
			int  index        = 0;
			int  Count        = 0;
			
			if ( Request["PagIndex"]  != null)
				index = int.Parse( Request["PagIndex"]);

			if ( Request["PagPage"]  != null)
				Count = int.Parse( Request["PagPage"]);
            else
                Count = ItemsCount;

			// Window start. For example, PagIndex=2 and PagPage=25 give startIndex 50, so the
			// first 50 resources are skipped and the next 25 are drawn. With no PagPage, Count is
			// the whole resource count, and PagIndex 0 draws every resource.
			int startIndex    = (index * Count);

			TextStyle CurrentStyle = null;
			TableRow  row  = new TableRow();
            
            // Expects session "header_rgb" to hold three dot-separated integers, such as
            // "212.208.200", which become the header and first-column background.
            string RGB = Session["header_rgb"].ToString();
            string[] temp_rgb = RGB.Split('.');
            Color hcolor = System.Drawing.Color.FromArgb(int.Parse(temp_rgb[0]), int.Parse(temp_rgb[1]), int.Parse(temp_rgb[2]));

			int index_2 = 0;
			int WidthSum=0;

			row.Height = new Unit(21);

			// Text style 1 serves the header row and the first column of every row.
			TextStyle HeaderStyle = CView.TextStyles[1];
			foreach ( Column c in CView.Table.Columns )
			{
				bool isFirst = (index_2 == 0);
				string sFieldName = "";

				// Columns with field type 65535 get no title and keep an empty name.
				if (c.FieldType != 65535)
				{
					// A title set on the column wins. Otherwise the name comes from the project's
					// task or resource column list, according to the view's item type, and a
					// custom name is preferred over the default name.
					if (c.Title != null && c.Title != String.Empty) 
					{
						sFieldName = c.Title;
					}
					else
					{
						if (CView.ItemsType == ClassType.Task) 
						{
							ColumnTitle ci = mpp.ColumnsTask[ c.FieldType ];
							if (ci.HasCustom) 
							{ 
								sFieldName = ci.CustomName; 
							} 
							else 
							{ 
								sFieldName = ci.Name; 
							}
						} else {
							ColumnTitle ci = mpp.ColumnsResource [ c.FieldType ];
							if (ci.HasCustom) 
							{ 
								sFieldName = ci.CustomName; 
							} 
							else 
							{ 
								sFieldName = ci.Name; 
							}
						}
					} 
				}

				// A first column with field type 0 shows a blank header.
				if ( isFirst && (c.FieldType == 0) )
				{
					sFieldName = "";
				}


				TableCell tableCell = new TableCell();
				// The top-left cell carries a tooltip naming the table and the view and opens the
				// table context menu. Every other header cell passes its column index to
				// ContextColumn.
				if ( isFirst )
				{
					StringBuilder SB = new StringBuilder();
					SB.Append(Utils.LangValue(lang, "kTable")).Append(": ").Append(CView.Table.Name).Append("\n");
					SB.Append(Utils.LangValue(lang, "kTools_Options_View")).Append(": ").Append(CView.Name).Append("\n");
					SB.Append(Utils.LangValue(lang, "kTable_Right_Click"));
					tableCell.ToolTip = SB.ToString().Replace("'", "'");

					tableCell.Attributes.Add ( "oncontextmenu", "return ContextTables( event );" );
				} else {
					tableCell.Attributes.Add ( "oncontextmenu", "return ContextColumn( event," + index_2 + " );" );
				}

				tableCell.Attributes.Add ( "ondblclick", "return ColumnDefinition(\"" + index_2 + "\");" );
				tableCell.Attributes.Add ( "UNSELECTABLE", "on" );
				tableCell.Style.Add ( "CURSOR", "default" );

				// Field 86 shows a 16-pixel indicator image instead of a title, matching the
				// indicator icons drawn in that column's data cells.
				if ( c.FieldType != 86 )
				{
					tableCell.Text = Server.HtmlEncode( sFieldName );
				} else {
					System.Web.UI.WebControls.Image img = new System.Web.UI.WebControls.Image();
					img.ImageUrl    = "../Images/Indicators/Indicators.gif";
					img.Width       = new System.Web.UI.WebControls.Unit(16);
					img.Height      = new System.Web.UI.WebControls.Unit(16);
					img.BorderWidth = new System.Web.UI.WebControls.Unit(0);
					tableCell.Controls.Add (img);
				}

				tableCell.BackColor			                = hcolor;
				tableCell.BorderWidth		                = 1;
				tableCell.BorderColor		                = Color.FromArgb(208, 208, 200);
				tableCell.BorderStyle		                = BorderStyle.Outset;
				tableCell.Font.Bold			                = HeaderStyle.Bold;
				tableCell.Font.Italic		                = HeaderStyle.Italic;
				tableCell.Font.Underline	                = HeaderStyle.Underline;	
				tableCell.Font.Name			                = HeaderStyle.FontName;
				tableCell.Font.Size			                = new FontUnit( HeaderStyle.FontSize.ToString() + "pt" );
				tableCell.ForeColor			                = HeaderStyle.CellColor;
				// The column's alignment number is cast straight to the WebControls enum, so the
				// stored values must match that enum's numbering.
				tableCell.HorizontalAlign	                = (System.Web.UI.WebControls.HorizontalAlign) c.AlignTitle;
				// Header width is the column width times 6.3. Each column adds 2 more pixels to
				// WidthSum, so a width of 10 gives a 63-pixel cell and adds 65 to the table width.
				tableCell.Width				                = new Unit ( (int)(c.Width * 6.3 ));
				tableCell.Wrap				                = c.TextWrapping;
				tableCell.Style.Add(HtmlTextWriterStyle.Padding, "2");

				row.Cells.Add ( tableCell );
				WidthSum   += (int)(c.Width * 6.3) + 2;
				index_2++;
			}

			tableRes.Rows.Add ( row );
            tableRes.Style.Add("Width", WidthSum.ToString());

			String HRef_Warning = mpp.Lang.ValueForKey("kHyperlink_WarningMsg");

			// Walks all resources in view order: startIndex counts down the skipped ones, then
			// Count limits how many are drawn. A posted PagPage of 0 draws no rows.
			foreach ( Resource resource in CView.AllResources)
			{
				if (startIndex > 0 ) 
				{
					startIndex--;
					continue;
				}
				if (Count == 0) 
					break;
				Count--;

				index_2 = 0;

				row = new TableRow();
				row.Height = new Unit(21);

				// register a javascript function and send resource id
				row.Attributes.Add("onclick", "SetSelectedResource(" + resource.UniqueID + ");");

				// register an id for this item
				row.ID = "item_" + tableRes.Rows.Count;
				// The row's CSS class holds the resource's unique ID. The blank HPPMode rows use
				// "-1" instead.
				row.CssClass = resource.UniqueID.ToString();

				foreach ( Column c in CView.Table.Columns )
				{
					bool isFirst = ( index_2 == 0 );
					bool IsValueField = false;
					string FieldText = "";

					if (c.FieldType != 65535)
					{
						// For a null resource only field 0 gets text; its other cells stay blank.
						if (!resource.IsNull)
						{
							FieldText = resource.GetResourceFieldText( c.FieldType, resource.ParentFile.OptionsViewDate.Default, lang );
						}
						else
						{
							if (c.FieldType == 0)
							{
								FieldText = resource.GetResourceFieldText( c.FieldType, resource.ParentFile.OptionsViewDate.Default, lang );
							}
						}
					}

					// Style choice is first column 1, overallocated 3, otherwise 2. Style 0 wins
					// when the resource is highlighted in this view. For non-first cells of a null
					// resource, CurrentStyle keeps the previous cell's value.
					if ( isFirst ) 
					{
						CurrentStyle = CView.TextStyles[1];
					} else if ((resource != null) && (!resource.IsNull)) {
						if (resource.Overallocated.Bool) 
						{
							CurrentStyle = CView.TextStyles[3];
						} else {
							CurrentStyle = CView.TextStyles[2];
						}

						if ( resource.Highlighted.Contains ( CView.Name ) )
						{
							CurrentStyle =  CView.TextStyles[0];
						}
					}

					TableCell tableCell = new TableCell ();
                    // Cell IDs take the form td_row_column, with the header counted as row 0, so
                    // the first resource's second cell is td_1_1.
                    tableCell.ID = "td_" + tableRes.Rows.Count + "_" + index_2;
					
					string NoteAndHyperlinkText = String.Empty;
					string stTableData;

					switch ( c.FieldType )
					{
						case 1:
							IsValueField = !isFirst;
							// Name text is cut to the column's width times
							// TColumn.iWidthMultiplier for display, while the tooltip keeps the
							// full text.
							tableCell.Text = Server.HtmlEncode( Utils.TruncString ( FieldText, (int)( c.Width * TColumn.iWidthMultiplier), false ) );
							tableCell.ToolTip = FieldText;
							break;

						case 138:
						case 139:
						case 140:
						case 141:
							// Hyperlink fields render as a link whose href is attribute-encoded
							// and whose text is HTML-encoded.
							// A dangerous target asks first, as the indicator's link (WHyperLink) does.
							tableCell.Text = string.Format("<a href=\"{0}\" border='0' target='_blank'{2}>{1}</a>", HttpUtility.HtmlAttributeEncode(resource.HyperlinkHref), Server.HtmlEncode(resource.GetResourceFieldText(c.FieldType, resource.ParentFile.OptionsViewDate.Default, resource.ParentFile.Lang)), resource.isHyperlinkHrefDangerous ? " onclick=\"return confirm('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(HRef_Warning)) + "');\"" : "");
							break;

						// The indicator column adds a notes icon when notes exist and a hyperlink
						// icon when a hyperlink exists. The tooltip joins the notes text and the
						// "Jump to" text with no separator.
						case 86:
							if (!resource.IsNull)
							{
								if ( ( resource.NotesText != null ) && ( resource.NotesText != String.Empty ) )
								{
									HyperLink hlink			        = new HyperLink();
									hlink.ImageUrl					= "../Images/Indicators/TaskIconNotes.GIF";
									NoteAndHyperlinkText		   += resource.NotesText;
									hlink.Width						= new Unit(16);
									hlink.Height					= new Unit(16);
									hlink.BorderWidth				= new Unit(0);
									// The notes icon calls the client OpenResourceNotes with the
									// resource's unique ID instead of navigating.
									hlink.NavigateUrl				= "javascript:OpenResourceNotes('" + resource.UniqueID + "');";
									tableCell.Controls.Add ( hlink );
								}

								if ( ( resource.Hyperlink != null ) && ( resource.Hyperlink != String.Empty ) )
								{
									WHyperLink hlink				= new WHyperLink(mppfile);
									hlink.HyperlinkWarning			= HRef_Warning;
									hlink.Dangerous					= resource.isHyperlinkHrefDangerous;
									hlink.ImageUrl					= "../Images/Indicators/hyperlink.gif";
									NoteAndHyperlinkText		   += string.Format("Jump to '{0}'", resource.Hyperlink);
									hlink.Width						= new Unit(16);
									hlink.Height					= new Unit(16);
									hlink.BorderWidth				= new Unit(0);
									hlink.NavigateUrl				= resource.HyperlinkHref;
									hlink.Target					= "_blank";
									tableCell.Controls.Add ( hlink );
								}
								tableCell.ToolTip = NoteAndHyperlinkText;
							}
							break;

						default:
							IsValueField = !isFirst;
							tableCell.Text = Server.HtmlEncode( FieldText );
							if (!isFirst) 
							{
								tableCell.ToolTip = FieldText;
							}
							break;
					}

					// Only Name and plain-text cells outside the first column open the resource
					// information dialog on double-click; hyperlink and indicator cells do not.
					if (IsValueField)
					{				
						tableCell.Attributes.Add ( "onDblclick", "OpenResourceInfo(" + resource.UniqueID + ");" );
					}

					// In HPPMode, a click on a non-first cell tells SelectCell the row index,
					// column index, resource unique ID, the item kind 'resource' and the field
					// type.
					if ( Global.HPPMode && !isFirst)
					{
						stTableData = " ";
						stTableData += tableRes.Rows.Count + ", ";
						stTableData += index_2 + ", ";
						stTableData += resource.UniqueID + ", ";
						stTableData += "\'resource\', ";
						stTableData += c.FieldType;
						tableCell.Attributes.Add ( "onclick", "SelectCell(" + stTableData + ");" );
					}

					if ( isFirst ) 
					{
						tableCell.BorderColor = Color.FromArgb(208, 208, 200);
						tableCell.BackColor   = hcolor;
                        tableCell.BorderWidth     = 1;
					} else {
						tableCell.BorderColor = Color.FromArgb(212, 208, 200);
						tableCell.BackColor   = Color.White;
                        tableCell.BorderWidth = 1;
					}

					if ( CurrentStyle != null ) 
					{ 
						tableCell.Font.Bold			    =	CurrentStyle.Bold; 
						tableCell.Font.Italic		    =	CurrentStyle.Italic; 
						tableCell.Font.Underline	    =	CurrentStyle.Underline;
						tableCell.Font.Name			    =	CurrentStyle.FontName;
						tableCell.Font.Size			    =	new FontUnit( CurrentStyle.FontSize.ToString() + "pt" );
						tableCell.ForeColor			    =	CurrentStyle.CellColor;
					}
					tableCell.Height			=	row.Height;
					// Data cells use TColumn.iWidthMultiplier, while header cells use the fixed
					// factor 6.3.
					tableCell.Width				=	new Unit ( (int)( c.Width * TColumn.iWidthMultiplier ) );
					tableCell.HorizontalAlign   =	(System.Web.UI.WebControls.HorizontalAlign) c.AlignData;
					tableCell.Wrap				=	false;
					tableCell.Style.Add ( HtmlTextWriterStyle.PaddingLeft, "2");
					tableCell.Style.Add ( HtmlTextWriterStyle.PaddingRight, "2");

					row.Cells.Add ( tableCell );
					index_2++;
				}

				tableRes.Rows.Add ( row );
			}

			if (Global.HPPMode)
			{
				int iRowCount = tableRes.Rows.Count;
				// The loop runs from iRowCount to iRowCount+50 inclusive, so 51 blank rows are
				// appended. Their IDs continue the item_ numbering from the last resource row.
				for (int k=iRowCount ; k<=iRowCount + 50 ; k++)
				{													
					row = new TableRow();
					row.Height = new Unit(21);
					row.ID = "item_" + tableRes.Rows.Count;

					row.CssClass = "-1" + "";

					foreach ( Column c in CView.Table.Columns )
					{
						// The first cell of each blank row is detected by the row still being
						// empty. Its cell ID index is read before the cell is added, so it equals
						// the column index.
						bool isFirst = row.Cells.Count == 0;
						TableCell tableCell = new TableCell ();
                        tableCell.ID = "td_" + tableRes.Rows.Count + "_" + row.Cells.Count;

						if (!isFirst)
						{
							string stTableData = " ";
							stTableData += tableRes.Rows.Count + ", ";
							stTableData += row.Cells.Count + ", ";
							// Blank rows send -1 as the resource ID, matching their "-1" CSS
							// class.
							stTableData += "-1" + ", ";
							stTableData += "\'resource\', ";
							stTableData += c.FieldType;
							tableCell.Attributes.Add ( "onclick", "SelectCell(" + stTableData + ");" );
						}

						if ( isFirst ) 
						{
							tableCell.BorderColor = Color.FromArgb(208, 208, 200);
							tableCell.BackColor   = hcolor;
							tableCell.BorderWidth = 1;
						} else {
							tableCell.BorderColor = Color.FromArgb(212, 208, 200);
							tableCell.BackColor   = Color.White;
							tableCell.BorderWidth = 1;
						}
						
						tableCell.Height			=	row.Height;
						tableCell.Width				=	new Unit ( (int)( c.Width * TColumn.iWidthMultiplier ) );
						tableCell.HorizontalAlign   =	(System.Web.UI.WebControls.HorizontalAlign) c.AlignData;
						tableCell.Style.Add ( HtmlTextWriterStyle.PaddingLeft, "2");
						tableCell.Style.Add ( HtmlTextWriterStyle.PaddingRight, "2");
						tableCell.Wrap				=	false;

						if ( isFirst ) 
						{
							CurrentStyle = CView.TextStyles[1];
						} else {
							CurrentStyle = CView.TextStyles[2];
						}

						if ( CurrentStyle != null ) 
						{ 
							tableCell.Font.Bold			    =	CurrentStyle.Bold; 
							tableCell.Font.Italic		    =	CurrentStyle.Italic; 
							tableCell.Font.Underline	    =	CurrentStyle.Underline;
							tableCell.Font.Name			    =	CurrentStyle.FontName;
							tableCell.Font.Size			    =	new FontUnit( CurrentStyle.FontSize.ToString() + "pt" );
							tableCell.ForeColor			    =	CurrentStyle.CellColor;
						}

						row.Cells.Add ( tableCell );
					}

					tableRes.Rows.Add ( row );
				}
			}
        }

        #region Message Methods: "SubmitChanges", "QueryNumericControl", "QueryComboBox"



        /// <summary>
        /// Looks up the view with the same "CView" + ViewType key Page_Load used, defaulting to
        /// "upper" when the request has no ViewType. Without a project in session, the incoming
        /// packet is returned with Accept set to false.
        /// </summary>
        [WebMethod]
        public static GridControlPacket SubmitChanges(GridControlPacket param)
        {
            // Page methods are static and cannot see page fields, so the project and the view are
            // read from session. Page_Load stores the view as "CView" and its pane for this purpose.
            MPPFile mpp = System.Web.HttpContext.Current.Session["MPP"] as MPPFile;
            GridControlPacket gp = param;

            if (mpp != null)
            {
                ViewData viewData = System.Web.HttpContext.Current.Session["CView" + (System.Web.HttpContext.Current.Request.QueryString["ViewType"] ?? "upper")] as ViewData;
                gp = GridControlMethods.SubmitChanges(param, mpp, viewData);
            }
            else
            {
                gp.Accept = false;
            }

            return gp;
        }


        /// <summary>
        /// Each of the query methods starts from a packet with Accept false and returns it
        /// unchanged when no project is in session. Otherwise the result of GridControlMethods
        /// replaces it entirely.
        /// </summary>
        [WebMethod]
        public static NumericControlPacket QueryNumericControl(int FieldType)
        {
            NumericControlPacket ncp = new NumericControlPacket();
            ncp.Accept = false;
            
            MPPFile mpp = System.Web.HttpContext.Current.Session["MPP"] as MPPFile;

            if (mpp != null)
            {
                ncp = GridControlMethods.QueryNumericControl(FieldType, mpp);
            }

            return ncp;
        }


        [WebMethod]
        public static ComboControlPacket QueryComboBox(int FieldType)
        {
            ComboControlPacket ccp = new ComboControlPacket();
            ccp.Accept = false;

            MPPFile mpp = System.Web.HttpContext.Current.Session["MPP"] as MPPFile;

            if (mpp != null)
            {
                ccp = GridControlMethods.QueryComboBox(FieldType, mpp);
            }

            return ccp;
        }




        /// <summary>
        /// Passes the current text and field type to GridControlMethods.NumericControlDown and
        /// returns its packet, or the refused packet when no project is in session.
        /// </summary>
        [WebMethod]
        public static NumericControlPacket NumericControlDown(string value, int FieldType)
        {
            NumericControlPacket ncp = new NumericControlPacket();
            ncp.Accept = false;

            MPPFile mpp = System.Web.HttpContext.Current.Session["MPP"] as MPPFile;

            if (mpp != null)
            {
                ncp = GridControlMethods.NumericControlDown(value, FieldType, mpp);
            }

            return ncp;
        }

        /// <summary>
        /// Passes the current text and field type to GridControlMethods.NumericControlUp and
        /// returns its packet, or the refused packet when no project is in session.
        /// </summary>
        [WebMethod]
        public static NumericControlPacket NumericControlUp(string value, int FieldType)
        {
            NumericControlPacket ncp = new NumericControlPacket();
            ncp.Accept = false;

            MPPFile mpp = System.Web.HttpContext.Current.Session["MPP"] as MPPFile;

            if (mpp != null)
            {
                ncp = GridControlMethods.NumericControlUp(value, FieldType, mpp);
            }

            return ncp;
        }



        /// <summary>
        /// Rebuilds one resource row for the client. For each column of the session view, in
        /// rendering order, it appends the plain value, "%,%", the HTML for the cell and "%;%". For
        /// example, the columns Name "Bob" and Initials "B" give "Bob%,%Bob%;%B%,%B". The packet
        /// echoes the request's ID, field type and row and column indexes.
        /// </summary>
        [WebMethod]
        public static GridControlPacket RefreshRow(GridControlPacket param)
        {
            GridControlPacket ncp = new GridControlPacket();
            ncp.Accept = false;

            MPPFile mpp = System.Web.HttpContext.Current.Session["MPP"] as MPPFile;

            if (mpp != null)
            {
                ViewData viewData = System.Web.HttpContext.Current.Session["CView" + (System.Web.HttpContext.Current.Request.QueryString["ViewType"] ?? "upper")] as ViewData;

                Resource res = mpp.getResourceByUniqueID(param.ItemUniqueID);

                StringBuilder sb = new StringBuilder();


                int col = 0;
                // Column order must match the one Initialize used, so that the nth segment fills
                // the nth cell.
                foreach (Column c in viewData.Table.Columns)
                {
                    string value = "";
                    string valueHtmlEncoded = "";
                    if (c.FieldType != 65535)
                    {
                        if (!res.IsNull)
                        {
                            // Uses the same null-resource rule as Initialize: a null resource only
                            // gets text for field 0.
                            value = res.GetResourceFieldText(c.FieldType, mpp.OptionsViewDate.Default, mpp.Lang);
                        }
                        else
                        {
                            if (c.FieldType == 0)
                            {
                                value = res.GetResourceFieldText(c.FieldType, mpp.OptionsViewDate.Default, mpp.Lang);
                            }
                        }
                    }

                    switch (c.FieldType)
                    {
                        case 1: //Name
                            valueHtmlEncoded = HttpUtility.HtmlEncode(Utils.TruncString(value, (int)(c.Width * TColumn.iWidthMultiplier), false));
                            break;
                        case 138: //Hyperlink
                        case 139: //Hyperlink Address
                        case 140: //Hyperlink SubAddress
                        case 141: //Hyperlink HRef
                            // Builds the same link markup as the rendered sheet, with the same
                            // attribute and HTML encoding and the same confirmation for a
                            // dangerous target.
                            valueHtmlEncoded = string.Format("<a href=\"{0}\" border='0' target='_blank'{2}>{1}</a>", HttpUtility.HtmlAttributeEncode(res.HyperlinkHref), HttpUtility.HtmlEncode(res.GetResourceFieldText(c.FieldType, mpp.OptionsViewDate.Default, mpp.Lang)), res.isHyperlinkHrefDangerous ? " onclick=\"return confirm('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(mpp.Lang.ValueForKey("kHyperlink_WarningMsg"))) + "');\"" : "");
                            break;
                        case 86: //GUI_INDICATOR_COMBINED_RESOURCE
                            if (!res.IsNull)
                            {
                                // The icon controls are rendered into sb2 through an
                                // HtmlTextWriter, so the client receives the same markup the page
                                // would draw. The plain value collects the notes and "Jump to"
                                // text.
                                StringBuilder sb2 = new StringBuilder();
                                StringWriter wrtr = new StringWriter(sb2);
                                HtmlTextWriter tw = new HtmlTextWriter(wrtr);

                                if ((res.NotesText != null) && (res.NotesText != String.Empty))
                                {
                                    HyperLink hlink = new HyperLink();
                                    hlink.ImageUrl = "../Images/Indicators/TaskIconNotes.GIF";
                                    hlink.Width = new Unit(16);
                                    hlink.Height = new Unit(16);
                                    hlink.BorderWidth = new Unit(0);
                                    hlink.NavigateUrl = "javascript:OpenResourceNotes('" + res.UniqueID + "');";
                                    hlink.RenderControl(tw);
                                    value += res.NotesText;
                                }

                                if ((res.Hyperlink != null) && (res.Hyperlink != String.Empty))
                                {
                                    WHyperLink hlink = new WHyperLink(mpp.mFileName);
                                    hlink.HyperlinkWarning = mpp.Lang.ValueForKey("kHyperlink_WarningMsg");
                                    hlink.Dangerous = res.isHyperlinkHrefDangerous;
                                    hlink.ImageUrl = "../Images/Indicators/hyperlink.gif";
                                    hlink.Width = new Unit(16);
                                    hlink.Height = new Unit(16);
                                    hlink.BorderWidth = new Unit(0);
                                    hlink.NavigateUrl = res.HyperlinkHref;
                                    hlink.Target = "_blank";
                                    hlink.RenderControl(tw);
                                    value += string.Format("Jump to '{0}'", res.Hyperlink);
                                }
                                valueHtmlEncoded = sb2.ToString();
                            }
                            break;
                        default:
                            valueHtmlEncoded = HttpUtility.HtmlEncode(value);
                            break;
                    }

                    // The separators are not escaped, so a field value that contains "%,%" or
                    // "%;%" changes how the string splits.
                    sb.Append(value)
                      .Append("%,%")
                      .Append(valueHtmlEncoded)
                      .Append("%;%");

                    col++;
                }

                //remove last "%;%"
                ncp.InnerHTML = sb.ToString(0, sb.Length - 3);

                // Copies the request's identifiers back so the client can find the row and cell to
                // replace.
                ncp.ItemUniqueID = param.ItemUniqueID;
                ncp.FieldType = param.FieldType;
                ncp.RowIndex = param.RowIndex;
                ncp.ColIndex = param.ColIndex;

                ncp.Accept = true;
            }

            return ncp;
        }





        #endregion









    }

}
