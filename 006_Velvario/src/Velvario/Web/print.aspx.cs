/*
 * Shows a set of images for printing and opens the browser's print dialog. During Page_Load,
 * Migrated_print writes one img tag for each query value after the first two, using the stem and
 * extension of ImageURL, and builds a PageSetup message from the paper settings in the session.
 * Because these tags go to the response before the page renders, they come before the page markup.
 * ASP.print_aspx writes the markup from its string resource and then renders the form through
 * __RenderForm1. That method places PageSetup in a script, which shows an alert only when settings
 * were added and then calls window.print().
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Velvario.Web
{
	/// <summary>
	/// Summary description for print.
	/// </summary>
    public partial class Migrated_print : print, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected void Page_Load(object sender, System.EventArgs e)
		{
			// The doubled backslash puts a literal backslash-n into the text. It becomes a newline
			// only inside the script string, and __RenderForm1 compares against this exact text to
			// detect that no settings were added.
			PageSetup = "Page Setup settings:\\n";

			// The loop skips the values at positions 0 and 1, so at least three query entries are
			// needed before any image is written.
			if ( Request.QueryString.Count > 2 )
			{
				string imageUrl = Request.QueryString["ImageURL"];
				// Splits at the last dot: for ImageURL "scan.png", strName is "scan" and extension
				// is ".png". A value of "1" at position 2 then gives Files\scan1.png.
				string strName  = imageUrl.Substring(0, imageUrl.LastIndexOf('.'));
				string extension = imageUrl.Substring(imageUrl.LastIndexOf('.'), imageUrl.Length - imageUrl.LastIndexOf('.'));

                int start = Int32.Parse(Request.QueryString["Start"]);

				for ( int i = 2; i < Request.QueryString.Count; i++ )
					Response.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode("Files\\" + strName + Request.QueryString[i] + extension) + "\"><br>");

				// Paper size names indexed by the session value from 0 to 6; index 6 is the custom
				// size.
				String[] list = {"A2","A3","A4","A5","Letter","11 x 17 inches","Custom"};

				if ( Session["PaperSize"] != null )
				{
					// For example, a session PaperSize of 2 adds "A4".
					PageSetup += "\\t- Paper size: " + list[(int)Session["PaperSize"]] + "\\n";

					// Custom width and height are added only when the size is the custom entry and
					// both dimensions are in the session.
					if ( ((int)Session["PaperSize"] == 6) && (Session["CustomWidth"] != null) &&
						(Session["CustomHeight"] != null) )
					{
						PageSetup += "\\t- Width=" + ((float)Session["CustomWidth"]).ToString();
						PageSetup += ", Height=" + ((float)Session["CustomHeight"]).ToString() + " inches";
					}
				}

				if ( Session["PaperOrientation"] != null )
				{
					// A value of 1 gives Landscape; any other value gives Portrait.
					PageSetup += "\\t- Paper orientation: " + ((int)Session["PaperOrientation"] == 1 ?
						"Landscape\\n" : "Portrait\\n");
				}
			}
			else
			Response.Write("No images to display");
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
    }
}

namespace ASP {
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class print_aspx : global::Velvario.Web.Migrated_print, global::System.Web.IHttpHandler {
        
        private static bool @__initialized;

        private static object @__stringResource;

        private static object @__fileDependencies;
        
        /// <summary>
        /// The file dependencies include the PageSetup files, so changes to them are tracked for
        /// this page as well.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public print_aspx() {
            this.AppRelativeVirtualPath = "~/print.aspx";
            if ((global::ASP.print_aspx.@__initialized == false)) {
                global::ASP.print_aspx.@__stringResource = this.ReadStringResource();
                global::ASP.print_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/print.aspx",
                            "~/PageSetup.aspx",
                            "~/PageSetup.aspx.cs",
                            "~/print.aspx.cs"});
                global::ASP.print_aspx.@__initialized = true;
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
            // The form has no parsed children; its content comes entirely from __RenderForm1.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderForm1));
            return @__ctrl;
        }
        
        private void @__RenderForm1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n\t\t\t<SCRIPT language=\"javascript\">\r\n\t\t\t\tmessage = \"");
            // PageSetup is written inside a double-quoted script string. For paper size 2 and
            // orientation 1, the alert shows the header line, then "- Paper size: A4" and "- Paper
            // orientation: Landscape" on tab-indented lines.
            @__w.Write(this.PageSetup);
            @__w.Write("\";\r\n\t\t\t\t//alert(message);\r\n\t\t\t\tif( message != \"Page Setup settings:\\n\" )\r\n\t\t\t\t\talert( message );\r\n\t\t\t\twindow.print();\r\n\t\t\t</SCRIPT>\r\n\t\t");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.print_aspx @__ctrl) {
            this.InitializeCulture();
            global::System.Web.UI.IParserAccessor @__parser = @__ctrl;
            // This opening markup comes from the string resource, so SetStringResourcePointer must
            // run before this tree is built.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(289171, 393, true));
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlForm1();
            @__parser.AddParsedSubObject(@__ctrl1);
            // Closes the body and html after the form.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n\t</BODY>\r\n</HTML>\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Points the page at the shared resource before __BuildControlTree reads the literal
            // from it.
            this.SetStringResourcePointer(global::ASP.print_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.print_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant for this page type.
            return 1490216222;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
