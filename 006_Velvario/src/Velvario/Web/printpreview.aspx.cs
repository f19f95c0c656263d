/*
 * Splits a rendered image into printable pages, shows them as thumbnails and passes a chosen set
 * of them to print.aspx. The split result lives in Session["SplitResults"] and every handler
 * shares it. Button_Split_Click replaces it with a cached or new split for the chosen paper
 * settings, and ShowThumbs turns it into rows for Repeater1. Button_Print_Click turns "column-row"
 * labels from the Pages box into image indexes. Paper settings are kept in Session so that a first
 * load restores the last choices.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Velvario.Web
{
	public class printpreview : System.Web.UI.Page
	{
		public int xnPages;
		public int ynPages;
	
		protected string strError = "";

		protected System.Web.UI.WebControls.DropDownList DropDownList_Size;
		protected System.Web.UI.WebControls.TextBox TextBox_CustomX;
		protected System.Web.UI.WebControls.TextBox TextBox_CustomY;
		protected System.Web.UI.WebControls.DropDownList DropDownList_Orientation;
		protected System.Web.UI.WebControls.Button Button_Split;
		protected System.Web.UI.WebControls.TextBox Pages;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.Repeater Repeater1;
		protected System.Web.UI.WebControls.Button Button_Print;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		#region " Profile & Application Access "
		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}
		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}
		#endregion

		#region " Generated Code "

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
			this.Button_Split.Click += new System.EventHandler(this.Button_Split_Click);
			this.Button_Print.Click += new System.EventHandler(this.Button_Print_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Only the first load copies saved paper settings into the controls, so a postback
			// keeps what the user just changed.
			if(!IsPostBack)
			{
				if (Session["PaperSize"]!=null)
				{
					DropDownList_Size.SelectedIndex = (int)Session["PaperSize"];
				}
				if (Session["PaperOrientation"]!=null)
				{
					DropDownList_Orientation.SelectedIndex = (int)Session["PaperOrientation"];
				}
				if (Session["CustomWidth"]!=null)
				{
					TextBox_CustomX.Text = ((float)Session["CustomWidth"]).ToString();
				}
				if (Session["CustomHeight"]!=null)
				{
					TextBox_CustomY.Text = ((float)Session["CustomHeight"]).ToString();
				}
			}

			// The "direct" flag is removed at once, so it triggers one print only. It fills Pages
			// with every label, column by column (for 2 by 2 pages, "1-1,1-2,2-1,2-2"), and prints
			// straight away.
			if (Session["direct"]!=null)
			{
				Session.Remove("direct");
				
				if (Session["SplitResults"]!=null)
				{
					CSplitResults cs = (CSplitResults)Session["SplitResults"];
					
					for(int i = 1; i <= cs.xnPages; i++)
					{
						for (int j = 1; j <= cs.ynPages; j++)
						{
							Pages.Text = Pages.Text + (Pages.Text.Length > 0 ? "," : "") + i + "-" + j;
						}
					}
					Button_Print_Click(null, null);
				}
			}


			// Passing null makes ShowThumbs read the result from Session.
			ShowThumbs(null);
		}

		/// <summary>
		/// Builds one Repeater row per image index from Start to End. sep1 and sep2 open and close
		/// an HTML table row every xnPages images, and title holds column g and row h. With Start
		/// 10, End 15 and xnPages 3, index 10 opens a row as 1-1, 12 closes it as 3-1, and 13 opens
		/// the next row as 1-2.
		/// </summary>
		public void ShowThumbs(CSplitResults res)
		{
			if (Session["SplitResults"]!=null || res!=null)
			{
				if (res == null)
				{
					res = (CSplitResults)Session["SplitResults"];
				}
				string u = res.ImageURL;
				// ImageURL must contain a dot. The part before the last dot is the base name and
				// the rest is the extension, so "map.png" at index 10 gives "Files\map10thumb.png"
				// and "Files\map10.png".
				string thumbs = u.Substring(0, u.LastIndexOf('.'));
				string extention = u.Substring(u.LastIndexOf('.'), u.Length - u.LastIndexOf('.'));
				xnPages = res.xnPages;
				ynPages = res.ynPages;

				DataTable dt = new DataTable();
				dt.Columns.Add("imgsrc", System.Type.GetType("System.String"));
				dt.Columns.Add("ahref", System.Type.GetType("System.String"));
				dt.Columns.Add("title", System.Type.GetType("System.String"));
				dt.Columns.Add("sep1", System.Type.GetType("System.String"));
				dt.Columns.Add("sep2", System.Type.GetType("System.String"));

				int g = 1, h = 1;
				for (int i = res.Start; i <= res.End; i++)
				{
					DataRow dr = dt.NewRow();
				    dr["imgsrc"] = "Files\\"+thumbs+i+"thumb"+extention;
					dr["ahref"] = "Files\\"+thumbs+i+extention;
					dr["title"] = g+"-"+h;
					dr["sep1"] = (((i-res.Start) % res.xnPages)==0 ? "<tr>" : "");
					dr["sep2"] = (((i-res.Start+1) % res.xnPages)==0 ? "</tr>" : "");
  
					if ((i-res.Start+1) % res.xnPages==0)
					{
						h++;
						g=1;
					}
					else
					{
						g++;
					}


					dt.Rows.Add(dr);
				}

				Repeater1.DataSource = dt.DefaultView;
				Repeater1.DataBind();
			}
			else
			{
				ShowError();
			}
		}

		private void ShowError()
		{
			strError = "<font color=red align=center>No images to display. Please close this window and press PrintPreview again.</font><br>";
		}

		private void Button_Print_Click(object sender, System.EventArgs e)
		{
			if (Pages.Text.Length==0 || Session["SplitResults"]==null)
				return;
			
			string pages = Pages.Text;
			string[] splitted = pages.Split(new Char [] {','});

			if (splitted.Length==0)
				return;

			CSplitResults res = (CSplitResults)Session["SplitResults"];
			string url = "print.aspx?ImageURL="+res.ImageURL+"&Start="+res.Start;

			int ii = 0;
			// Each "x-y" label maps to index Start + (y-1)*xnPages + x-1, so Start 10, xnPages 3
			// and "2-3" give 17. Tokens that do not parse are skipped and use no number, so the
			// parameters stay n0, n1, n2 in order.
			foreach(string p in splitted)
			{
				string[] ip = p.Split(new Char [] {'-'});
				int xn, yn;
				if (ip.Length < 2 || !int.TryParse(ip[0].Trim(), out xn) || !int.TryParse(ip[1].Trim(), out yn))
					continue;
				
				url = url + "&n" + ii++ + "=" + (res.Start+(yn-1)*res.xnPages+xn-1);
			}

			// Server.Transfer hands the request to print.aspx on the server, with no round trip to
			// the browser.
			Server.Transfer(url);
		}

		private void Button_Split_Click(object sender, System.EventArgs e)
		{
			Session["PaperSize"] = DropDownList_Size.SelectedIndex;
			Session["PaperOrientation"] = DropDownList_Orientation.SelectedIndex;
			// float.Parse throws if either custom size box does not hold a number.
			Session["CustomWidth"] = float.Parse(TextBox_CustomX.Text);
			Session["CustomHeight"] = float.Parse(TextBox_CustomY.Text);


			CSplitResults res = (CSplitResults)Session["SplitResults"];
			if (res!=null) // Session["SplitResults"] - active!
			{
				string dirpath = Server.MapPath(".\\Files\\");

				if (Session["PaperOrientation"]!=null && 
					Session["PaperSize"]!=null && 
					Session["CustomWidth"]!=null && 
					Session["CustomHeight"]!=null)
				{
					// A split already recorded under Files for the same view and page setup is
					// reused rather than split again.
					CSplitResults cachedResults = CSplitResults.IsTheSameViewAndPageSetup( dirpath, 
                        res.ViewAndQuery,
                        (int)Session["PaperSize"],
                        (int)Session["PaperOrientation"],
                        (float)Session["CustomWidth"],
                        (float)Session["CustomHeight"]);
					if (cachedResults != null)
					{
						Session["SplitResults"] = cachedResults;
						ShowThumbs(null);
						return; // nothing to do!
					}


					// Orientation index 1 is passed as true. The new result keeps the old
					// ViewAndQuery so that later cache lookups match it.
					CSplitResults r = print.SplitImage(Server.MapPath("Files\\"), res.ImageURL, 
						null, (int)Session["PaperSize"], 
						(int)Session["PaperOrientation"] == 1, 
						(float)Session["CustomWidth"], 
						(float)Session["CustomHeight"],
						res.ViewAndQuery);

					if (r==null)
					{
						strError = "r NULL";
						ShowThumbs(null);
						return;
					}

					r.ViewAndQuery = res.ViewAndQuery;

					Session["SplitResults"] = r;

					// Records the result in Files so that IsTheSameViewAndPageSetup can find it
					// next time.
					CSplitResults.AddResultToFile(Server.MapPath(".\\Files\\"), r);
					Session["SplitResults"] = r;



					if (r==null)
						strError = "r NULL";
						

					ShowThumbs(null);
				}
				else
				{
					strError = "Session[\"PaperOrientation\"]==null<br>";
				}
			}
			else
			{
				ShowError();
				ShowThumbs(null);
			}
		}
	}

}
