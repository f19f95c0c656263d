/*
 * Code-behind for a page that builds the JavaScript for a menu from the open project file and the
 * loaded language strings. Page_Load sets the theme, the language and the `mpp` file, and the
 * markup then reads the properties and helpers that turn views, labels and config switches into
 * script literals.
 */
namespace Velvario.Web
{
	using System;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.IO;
	using System.Web;
	using Velvario.ZENBETRO.Mpp;

	/// <summary>
	/// Summary description for jsmenu.
	/// </summary>
	public partial class jsmenu : System.Web.UI.Page
	{
		public Lang lang = new Lang();
		public string Folder = "";
		public int index = -1;
		public string mError = "";
		public string LanguageName = "";
		public string sTheme = "XPSilver";


		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// The "XPSilver" initializer is always overwritten here, so "XPBlue" is the
				// effective default.
				sTheme = ( Session["sXPTheme"] != null ) ? Session["sXPTheme"].ToString() : "XPBlue";
				Velvario.Web.Utils.LoadLanguage( ref lang, this );
				this.LanguageName = lang.Language;

				mppfile = Request.QueryString["mppfile"];
				// The query-string value read above is replaced by the `out` argument.
				mpp = Utils.OpenMppFile( this, ref this.mError, true, false, out mppfile );
			}
			catch( Exception ex )
			{
				// Any failure ends the response with one generic message, so later properties
				// never run against a null `mpp`.
				Response.Write( "An error occurred while loading the page." );
				Response.End();
			}
		}

		public string Value( string key )
		{
			object v = lang.HPVDictionary[key];
			// A missing key yields a visible message naming the language file rather than
			// throwing.
			string r = ( v == null ) ? ( "The key " + key + " was not found (" + lang.PathToLangFile.Replace( "\\", "/" ) + ")" ) : v.ToString();
			string rr = r;
			int i = rr.IndexOf( "&amp;" );
			if ( i > -1 )
				rr = rr.Insert( i + 6, "</u>" ).Replace( "&amp;", "<u>" );	
			// Escapes apostrophes so the text fits inside single-quoted script strings.
			return rr.Replace( "'", "\\'" );
		}

		public string Value( string key, int amperstand, bool javascript )
		{
			return Utils.LangValue( this.lang, key, amperstand, javascript );
		}

		public string StringForViewsToShow
		{
			get
			{
				string svts = "";
				// Task views and all other views are sorted by name separately; names the comparer
				// treats as equal make SortedList.Add throw.
				System.Collections.SortedList slV = new System.Collections.SortedList( new NamesComparer() );
				System.Collections.SortedList slO = new System.Collections.SortedList( new NamesComparer() );
				foreach( ViewData vd in mpp.Views.Values )
				{
					if ( vd.ShowInMenu )
					{
						if ( vd.ItemsType == ClassType.Task )
							slV.Add( vd.Name, vd.ScreenType );
						else
							slO.Add( vd.Name, vd.ScreenType );
					}
				}
				foreach( string vn in slV.Keys )
				{
					// The name is encoded twice inside the link because it sits in a quoted string
					// within the quoted `javascript:` URL.
					svts += "[null, '" + HttpUtility.JavaScriptStringEncode(vn) + "','javascript:SwitchView(\\'" + MoreViews.PageName((ScreenTypes)slV[vn]) + "\\',mppf, \\'" + HttpUtility.JavaScriptStringEncode(HttpUtility.JavaScriptStringEncode(vn)) + "\\');',null,null],\n";
				}
				// Separator between task views and the other views in the menu.
				svts += "_cmSplit,\n";
				foreach( string vn in slO.Keys )
				{
					svts += "[null, '" + HttpUtility.JavaScriptStringEncode(vn) + "','javascript:SwitchView(\\'" + MoreViews.PageName((ScreenTypes)slO[vn]) + "\\',mppf, \\'" + HttpUtility.JavaScriptStringEncode(HttpUtility.JavaScriptStringEncode(vn)) + "\\');',null,null],\n";
				}
				return svts;
			}
		}

		public string ViewNames
		{
			get
			{
				// Eight localized view labels in a fixed order, as a script array literal.
				return "[ '" + Value( "kView_GanttChart" ) + "' , '" + Value( "kView_TrackingGantt" ) + "' , '" + Value( "kView_ResourceSheet" ) + "' , '" + Value( "kView_ResourceGraph" ) + "' , '" + Value( "kView_NetworkDiagram" ) + "' , '" + Value( "kView_Calendar" ) + "' , '" + Value( "kView_TaskUsage" ) + "' , '" + Value( "kView_ResourceUsage" ) + "' ]";
			}
		}

		public static string GetState( string _key )
		{
			string b = System.Configuration.ConfigurationSettings.AppSettings[_key];
			// An app setting of "false", in any case, gives "0"; anything else gives "null".
			if ( b.ToLower() == "false" )
				return "0";
			else 
				return "null";
		}

		public static string isHidden( string _key )
		{
			return isHidden( _key, null );
		}

		public static string isHidden( string _key, string _pkey )
		{
			string b = System.Configuration.ConfigurationSettings.AppSettings[_key];
			// Hidden when either this setting or the optional parent setting is "false".
			if ( b.ToLower() == "false" )
				return "hidden_";
			if ( _pkey != null )
			{
				b = System.Configuration.ConfigurationSettings.AppSettings[_pkey];
				if ( b.ToLower() == "false" )
					return "hidden_";
			}
			return "";
		}

		public System.IO.FileInfo[] fi;
		public MPPFile mpp;
		public string mppfile;

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Base init runs after the designer setup.
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

		}
		#endregion
	}
}
