/*
 * Builds and renders the tracking Gantt HTML page on top of TrackingGanttView1, which supplies the
 * text values written into it. On first construction, the page's string resource and its list of
 * file dependencies are loaded into static fields that later instances reuse. FrameworkInitialize
 * points the page at that resource, builds a form that holds a ScriptManager, and registers the
 * dependencies. At render time, the page delegate writes the head, title, stylesheet link and
 * bar-height scripts. It then renders the form, whose own delegate writes the error message and
 * task table, and ends with a frame-width script.
 */
namespace ASP {
    #line 14 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
    
    #line default
    using System.Web.SessionState;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    #line 15 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
    
    #line default
    
    #line 12 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
    using System.Data.Linq;
    
    #line default
    
    #line 16 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
    
    #line default
    
    #line 18 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
    
    #line default
    
    #line 19 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
    
    #line default
    
    #line 17 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
    
    #line default
    
    #line 21 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
    using Velvario.Web;
    
    #line default
    
    #line 13 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
    using System.Data.Linq.Mapping;
    
    #line default
    
    #line 20 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
    
    #line default
    /// <summary>
    /// Handles requests for ~/Views/trackingganttview1.aspx, producing its HTML through two render
    /// delegates.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class views_trackingganttview1_aspx : Velvario.Web.TrackingGanttView1, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time filling of the two statics below, which all instances share; once it
        /// is true, constructors skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's static markup; the WriteUTF8ResourceString calls copy slices of it out
        /// by offset and length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the files below; a change to any of them makes ASP.NET rebuild the page.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public views_trackingganttview1_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Views/trackingganttview1.aspx";
            if ((global::ASP.views_trackingganttview1_aspx.@__initialized == false)) {
                global::ASP.views_trackingganttview1_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[6];
                dependencies[0] = "~/Views/trackingganttview1.aspx";
                dependencies[1] = "~/Views/tasksview.aspx";
                dependencies[2] = "~/Views/TasksView.aspx.cs";
                dependencies[3] = "~/Views/zoom.aspx";
                dependencies[4] = "~/Views/Zoom.aspx.cs";
                dependencies[5] = "~/Views/TrackingGanttView1.aspx.cs";
                global::ASP.views_trackingganttview1_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.views_trackingganttview1_aspx.@__initialized = true;
            }
            // Runs on every construction, not only the first; ScriptTimeout is measured in
            // seconds.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.ScriptManager @__BuildControlPageScriptManager() {
            System.Web.UI.ScriptManager @__ctrl;
            @__ctrl = new System.Web.UI.ScriptManager();
            this.PageScriptManager = @__ctrl;
            @__ctrl.ID = "PageScriptManager";
            @__ctrl.EnablePageMethods = true;
            @__ctrl.EnablePartialRendering = true;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmTrackingGanttView() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmTrackingGanttView = @__ctrl;
            @__ctrl.ID = "frmTrackingGanttView";
            @__ctrl.Method = "post";
            System.Web.UI.ScriptManager @__ctrl1;
            @__ctrl1 = this.@__BuildControlPageScriptManager();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The script manager is the form's only parsed child, so the form's render delegate
            // reaches it as Controls[0].
            @__parser.AddParsedSubObject(@__ctrl1);
            // With this delegate set, the form writes its inner content through
            // __RenderfrmTrackingGanttView instead of its default child rendering.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderfrmTrackingGanttView));
            return @__ctrl;
        }
        
        private void @__RenderfrmTrackingGanttView(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n    ");
            parameterContainer.Controls[0].RenderControl(@__w);
            // The absolutely positioned "loading" div is emitted on every render, before the task
            // table.
            @__w.Write("\r\n\t<div style=\"z-index:100;position:absolute;left:20;top:6;background-color:Maroon\" id=\"load" +
                    "ing\" ><font color=white>Loading...</font></div>\r\n\t<div align=\"center\">\r\n\t<span" +
                    " id=\"tasks\">\r\n\t");
            
            #line 103 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
             // The red message block appears only when mError differs from the empty string, and
             // its text is HTML-encoded before writing.
             if (mError != "") { 
            
            #line default
            @__w.Write("\r\n\t<font color=\"red\" face=\"Verdana\" size=\"-1\">\r\n\t\t");
            
            #line 105 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
             @__w.Write(HttpUtility.HtmlEncode(mError)); 
            
            #line default
            @__w.Write("\r\n\t</font>\r\n\t");
            
            #line 107 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
             } 
            
            #line default
            #line hidden
            @__w.Write("\r\n\t<table width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\" id=\"TasksHolder" +
                    "\" class=\"NormalText\">\r\n\t");
            
            #line 110 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
     // int.Parse throws on a non-numeric sHeaderHeight; for "30" the outer cell gets height 32
     // while the inner header table keeps 30.
     int iHeaderHeight = int.Parse(sHeaderHeight) + 2;
            
            #line default
            #line hidden
            @__w.Write("\r\n\t<tr>\r\n\t\t<td bgcolor=\"#ECE9D8\" width=\"100%\" \r\n\t\t\t\t\theight=\"");
            
            #line 114 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
                  @__w.Write(iHeaderHeight);
            
            #line default
            #line hidden
            @__w.Write("\" valign=\"top\" colspan=\"2\" align=\"left\">\r\n\t\t\t\t\t");
            
            #line 115 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
              // sSpacer, sHeader, GCBack and sDisplay are written as they are, without encoding,
              // so they must already hold ready HTML or attribute text.
              @__w.Write(sSpacer);
            
            #line default
            #line hidden
            @__w.Write("\r\n\t\t\t\t\t<div id=\"divheader\" style=\"z-index: 99; position: absolute; top:0; bac" +
                    "kground-color: #ece9d8\">\r\n\t\t\t<table border=\"0\" width=\"100%\" height=\"");
            
            #line 117 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
                                                  @__w.Write(sHeaderHeight);
            
            #line default
            #line hidden
            @__w.Write("\" cellpadding=\"0\" cellspacing=\"0\" class=\"GCHeaderText\" id=\"GCHeader\">\r\n\t\t\t<tr" +
                    ">\r\n\t\t\t\t");
            
            #line 118 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
                 @__w.Write(sHeader);
            
            #line default
            #line hidden
            // Writes a slice of static markup that leaves an attribute value open; GCBack is
            // written into it, and the quote in the next write closes it.
            this.WriteUTF8ResourceString(@__w, 53415, 372, true);
            
            #line 119 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
             @__w.Write(GCBack);
            
            #line default
            #line hidden
            @__w.Write("\" style=\'background-position: left top;\'>\r\n        \t\r\n\t        <tbody id=\"TasksHolderBody\">\r\n\t        ");
            
            #line 125 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
            // Fills the TasksHolderBody tbody with the task rows prepared in sDisplay.
            @__w.Write(sDisplay);
            
            #line default
            #line hidden
            @__w.Write("\r\n\t        </tbody>\r\n\t        </table>\r\n\t    </td>\r\n\t</tr>\r\n\t\r\n\t</ta" +
                    "ble>\t\t\t\r\n\r\n\t</span>\r\n\t</div>\r\n\t\r\n    ");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(views_trackingganttview1_aspx @__ctrl) {
            @__ctrl.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlfrmTrackingGanttView();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 53787, 424, true);
            
            #line 136 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
    // The project name is HTML-encoded into the title element.
    @__w.Write(HttpUtility.HtmlEncode(strProjectName)); 
            
            #line default
            #line hidden
            @__w.Write("</title>\r\n\t\t<link rel=\"stylesheet\" type=\"text/css\" href=\"");
            
            #line 137 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
                                             // strLocation is written raw and followed directly by
                                             // the theme path, so together they form one
                                             // stylesheet href.
                                             @__w.Write(strLocation);
            
            #line default
            #line hidden
            
            #line 137 "x:\projects\Gantt\2010\Velvario.NET\Velvario.Web\Views\trackingganttview1.aspx"
                                                                             // Convert.ToString turns a missing sThemePath
                                                                             // session entry into an empty string, leaving the
                                                                             // href as strLocation alone.
                                                                             @__w.Write(HttpUtility.HtmlAttributeEncode(System.Convert.ToString(Session["sThemePath"])));
            
            #line default
            #line hidden
            // The preceding resource slice opens a script block, so both bar-height builders are
            // emitted as raw script text inside it.
            this.WriteUTF8ResourceString(@__w, 54211, 287, true);
            @__w.Write(sbJSBarHeight.ToString());
            @__w.Write("\r\n\t\t");
            @__w.Write(sbJSBarHeightProgressive.ToString());
            @__w.Write("\r\n\t</script>\r\n</head>\r\n\r\n<body onclick=\"ActivateView();\" topmargin=\"0\" leftm" +
                    "argin=\"0\" style=\"OVERFLOW: scroll\" onload=\"startup();\">\r\n\t\r\n    ");
            // Renders the form, whose delegate produces the loading banner, error message and task
            // table.
            parameterContainer.Controls[0].RenderControl(@__w);
            // After load, when the body is narrower than 64 pixels (for example 40), the script
            // sets the parent's frmGantt columns to '*,64', giving the second column a fixed 64
            // pixels.
            @__w.Write("\r\n\t\r\n\t<script type=\"text/javascript\" language=\"javascript\">\r\n\tif (document.body" +
                    ".clientWidth < 64)\r\n\t{\r\n\t    parent.document.getElementById(\'frmGantt\').cols = " +
                    "\'*,64\';\r\n\t} \r\n\t</script>\r\n  </body>\r\n</html>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.views_trackingganttview1_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.views_trackingganttview1_aspx.@__fileDependencies);
            // Turns on request validation, so a later read of form, query-string or cookie values
            // containing markup-like input throws an HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1528853811;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
