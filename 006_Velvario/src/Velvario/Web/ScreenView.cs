/*
 * Base for ASP.NET view pages that tell the enclosing frame which menu commands to enable. The
 * constructor calls the abstract SetCustomCapabilities so each subclass can fill in Capabilities.
 * OnInit hooks a Load handler, and unless the query string asks for the "lower" view, it registers
 * a startup script built from those flags. The generated scripts act only when window.parent
 * defines PrintFormWindowSize.
 */
using System;
using System.Web.UI;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.util;

namespace Velvario.Web
{
    public abstract class ScreenView : Page
    {
        /// <summary>
        /// The override runs before the derived constructor body but after the field initializers,
        /// so Capabilities already exists when the subclass sets it.
        /// </summary>
        public ScreenView() { SetCustomCapabilities(); }
        public abstract Velvario.ZENBETRO.Mpp.ScreenTypes AssociatedScreenType { get; }

        /// <summary>
        /// The six file and print flags default to true. Every other flag defaults to false until a
        /// subclass sets it.
        /// </summary>
        public class CCapabilities
        {
            public bool CanPageSetup = true;
            public bool CanPrintPreview = true;
            public bool CanPrint = true;
            public bool CanClose = true;
            public bool CanSave = true;
            public bool CanSaveAs = true;

            // Properties 
            public bool CanSort;
            /// <summary>
            /// Like CanSort above, this field is false unless SetCustomCapabilities turns it on.
            /// </summary>
            public bool CanFilter;
            public bool CanFind;
            public bool CanZoom;
            public bool CanShowOutline;
            public bool CanInsertGridColumn;
            public bool CanTimescale;
            public bool CanPagination;
            public bool CanLayout;
            public bool CanIndent;
            public bool CanOutdent;
            public bool CanLink;
            public bool CanUnlink;
            public bool CanAssignRessources;

        }
        /// <summary>
        /// Both script properties read these flags when they are called, so any change made before
        /// the Load handler runs is reflected in the output.
        /// </summary>
        public CCapabilities Capabilities = new CCapabilities();
        public abstract void SetCustomCapabilities();
        public string JavascriptToEnableCapabilitiesInPage
        {
            get
            {
                // Text is accumulated with StringBuilder2's += and turned into the result by the
                // explicit string cast at the end.
                StringBuilder2 jscriptCode = new StringBuilder2();

                jscriptCode += "<SCRIPT type=\"text/javascript\" language=\"JavaScript\">\r\n";

                jscriptCode += "var views=window.parent;";
                // When the parent window lacks PrintFormWindowSize, views becomes null and the
                // whole script does nothing.
                jscriptCode += "if( null == views.PrintFormWindowSize ) views = null; \r\n";
                jscriptCode += "if( null != views )\r\n{ \r\n";
                // The reset call comes before the individual settings, and ChangeMenu comes after
                // them.
                jscriptCode += "views.MenuAllow_reset(); \r\n";

                // Each line passes one capability to a menu command id as a JavaScript true/false
                // literal.
                jscriptCode += "views.MenuAllow_set( 'kView_Zoom', " + BoolJS( Capabilities.CanZoom ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kEdit_Find', " + BoolJS( Capabilities.CanFind ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kProject_Filter_More', " + BoolJS( Capabilities.CanFilter ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kProject_Sort_SortBy', " + BoolJS( Capabilities.CanSort ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kProject_Show', " + BoolJS( Capabilities.CanShowOutline ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kFormat_Timescale', " + BoolJS( Capabilities.CanTimescale ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kFormat_Layout', " + BoolJS( Capabilities.CanLayout ) + " );\r\n";
                // The GoTo command is driven by CanPagination.
                jscriptCode += "views.MenuAllow_set( 'kEdit_GoTo', " + BoolJS( Capabilities.CanPagination ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kInsert_Column', " + BoolJS( Capabilities.CanInsertGridColumn ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kFile_PageSetup', " + BoolJS( Capabilities.CanPageSetup ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kFile_PrintPreview', " + BoolJS( Capabilities.CanPrintPreview ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kFile_Print', " + BoolJS( Capabilities.CanPrint ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kProject_Outline_Outdent', " + BoolJS( Capabilities.CanOutdent ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kProject_Outline_Indent', " + BoolJS( Capabilities.CanIndent ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kFile_Save', " + BoolJS( Capabilities.CanSave ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kFile_SaveAs', " + BoolJS( Capabilities.CanSaveAs ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kFile_Close', " + BoolJS( Capabilities.CanClose ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kEdit_Link', " + BoolJS( Capabilities.CanLink ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kEdit_Unlink', " + BoolJS( Capabilities.CanUnlink ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kTools_AssignResources', " + BoolJS( Capabilities.CanAssignRessources ) + " );\r\n";


                jscriptCode += "views.ChangeMenu( views.LastViewName );\r\n";


                jscriptCode += "}\r\n";
                jscriptCode += "</SCRIPT>\r\n";

                return (string)jscriptCode;
            }
        }

        /// <summary>
        /// Wraps a subset of the same calls in a function named applyCapabilities. Only eight
        /// capabilities are sent, so the file, layout, outline, link and resource commands are not
        /// set. The script only defines the function, so page code must call it.
        /// </summary>
        public string JavascriptToEnableOnDemandCapabilitiesInPage
        {
            get
            {
                StringBuilder2 jscriptCode = new StringBuilder2();

                jscriptCode += "<SCRIPT type=\"text/javascript\" language=\"JavaScript\">\r\n";

                jscriptCode += "function applyCapabilities()\r\n{";

                jscriptCode += "var views=window.parent;";
                jscriptCode += "if( null == views.PrintFormWindowSize ) views = null; \r\n";
                jscriptCode += "if( null != views )\r\n{ \r\n";
                jscriptCode += "views.MenuAllow_reset(); \r\n";

                jscriptCode += "views.MenuAllow_set( 'kView_Zoom', " + BoolJS( Capabilities.CanZoom ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kEdit_Find', " + BoolJS( Capabilities.CanFind ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kProject_Filter_More', " + BoolJS( Capabilities.CanFilter ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kProject_Sort_SortBy', " + BoolJS( Capabilities.CanSort ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kProject_Show', " + BoolJS( Capabilities.CanShowOutline ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kFormat_Timescale', " + BoolJS( Capabilities.CanTimescale ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kEdit_GoTo', " + BoolJS( Capabilities.CanPagination ) + " );\r\n";
                jscriptCode += "views.MenuAllow_set( 'kInsert_Column', " + BoolJS( Capabilities.CanInsertGridColumn ) + " );\r\n";


                jscriptCode += "views.ChangeMenu( views.LastViewName );\r\n";

                jscriptCode += "}\r\n";
                jscriptCode += "}\r\r";
                jscriptCode += "</SCRIPT>\r\n";

                return (string)jscriptCode;
            }
        }

        public void ApplyCapabilitiesToTheInterface()
        {
            // ASP.NET emits a startup script once per key, so a repeated call with this key adds
            // nothing.
            RegisterStartupScript( "ApplyCapabilitiesToTheInterface", JavascriptToEnableCapabilitiesInPage );
        }

        /// <summary>
        /// bool.ToString yields "True" or "False"; lowercasing gives the JavaScript literals true
        /// and false.
        /// </summary>
        protected string BoolJS( bool value ) { return ( value.ToString() ).ToLower(); }

        protected override void OnInit( EventArgs e )
        {
            base.OnInit( e );
            // The handler is attached after base.OnInit, so it runs on this page's Load event.
            this.Load += new EventHandler( ScreenView_Load );
        }

        private void ScreenView_Load( object sender, EventArgs e )
        {
            // The comparison is case-sensitive. A missing ViewType, or any value other than
            // exactly "lower" (including "Lower"), applies the capabilities.
            if ( ( Request.QueryString[ "ViewType" ] == null ) || ( !( Request.QueryString[ "ViewType" ] == "lower" ) ) )
                ApplyCapabilitiesToTheInterface();
        }
    }
}
