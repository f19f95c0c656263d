/*
 * Sends a JPEG preview of a print header or footer in response to a web request. Page_Load picks
 * header or footer from the "part" query value and reads the left, center and right texts from
 * URL-encoded cookies. It turns each text into RTF through a RichTextBox and passes them to DrawHF
 * on the page settings of the object stored in Session["PrinterSettingsWeb"]. Without that session
 * object it sends a plain white image.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using Velvario.Web.Print;
using Velvario.PrintEngine;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Implements IRequiresSessionState so that Session is available, since the drawing settings come
/// from session state.
/// </summary>
public class Print_headerpreview : System.Web.UI.Page , System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;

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

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.ContentType = "image/jpeg";
        Response.Clear(); 
        PrinterSettingsWeb settings = Session["PrinterSettingsWeb"] as PrinterSettingsWeb; 
        string left = "";
        string center = "";
        string right = "";
        // These sizes set both the bitmap and the area passed to DrawHF, so the drawing fills the
        // image.
        int _Height = 70;
        int _Width = 466;
        // Header is the default; any other "part" value, not only "footer", selects the footer
        // cookies.
        string part = "header"; 

        if (Request.QueryString["part"] != null)
        {
            part = Request.QueryString["part"].ToString();
        } 
        Font font = new Font("Arial", 16); 
        SolidBrush brush = new SolidBrush(Color.Black); 
        HttpCookie cookie;
         
        if (part == "header")
        {
            cookie = Request.Cookies["HPVRtfHeader_Left"];
        }
        else
        {
            cookie = Request.Cookies["HPVRtfFooter_Left"];
        } 

        // A missing cookie leaves that slot as an empty string, which is still converted and
        // drawn.
        if (cookie != null)
        {
            left = Server.UrlDecode(cookie.Value);
        } 

        if (part == "header")
        {
            cookie = Request.Cookies["HPVRtfHeader_Center"];
        }
        else
        {
            cookie = Request.Cookies["HPVRtfFooter_Center"];
        }

        if (cookie != null)
        {
            center = Server.UrlDecode(cookie.Value);
        } 

        if (part == "header")
        {
            cookie = Request.Cookies["HPVRtfHeader_Right"];
        }
        else
        {
            cookie = Request.Cookies["HPVRtfFooter_Right"];
        }

        if (cookie != null)
        {
            right = Server.UrlDecode(cookie.Value);
        } 


        using (Bitmap _bmp = new Bitmap(_Width, _Height))
        {
            // Assigning plain text and reading Rtf back wraps each string in RTF markup, so DrawHF
            // gets RTF rather than raw text.
            using (RichTextBox tRB = new RichTextBox())
            {
                tRB.Text = left;
                left = tRB.Rtf;
                tRB.Text = center;
                center = tRB.Rtf;
                tRB.Text = right;
                right = tRB.Rtf;
            }

            // This using covers the whole if/else chain, so g is disposed after drawing and before
            // the bitmap is saved.
            using (Graphics g = Graphics.FromImage(_bmp))
            if (settings == null)
            {
                g.Clear(Color.White);
            }
            else if (settings.isReport)
            {
                settings.rb.PageSettings.DrawHF(g, settings.rb.PageSettings.mFile, left, center, right, _Width, _Height, true);
            }
            else
            {
                settings.sc.PageSettings.DrawHF(g, settings.sc.PageSettings.mFile, left, center, right, _Width, _Height, true);
            }

            // Writes the encoded image straight into the response body.
            _bmp.Save(Response.OutputStream, System.Drawing.Imaging.ImageFormat.Jpeg);
        }
    }



}
