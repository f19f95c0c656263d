/*
 * Picks the image file shown by a zoom page and titles the page with that file's creation time.
 * Page_Load builds a path from the url and folder query values, falling back to the first entry of
 * images. IsInsideFolder keeps a url joined to a folder from resolving outside that folder.
 */
using Software.Components.Server.Application;
using System;
using Velvario.Scheduling.Print;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Views_zoom : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // With no images there is no fallback path, so Version and Title stay unset.
        if (this.images == null || this.images.Length == 0)
            return;

        if (this.Request["url"] != null)
        {
            if (this.Request["folder"] != null)
            {
                FileSystemUrl url = new FileSystemUrl(HttpContext.Current.Server.MapPath(this.Request["folder"] + "/........!!.!!.!!......png"));
                string folderPath = url.DirectoryPath;
                url = new FileSystemUrl(url.DirectoryPath + "/" + this.Request["url"]);
                // A url such as ../x.png resolves outside the folder, fails this check and falls
                // back to the first image.
                if (IsInsideFolder(url.FullFilePath, folderPath))
                    this.Version = url.FullFilePath;
                else
                    this.Version = HttpContext.Current.Server.MapPath(this.images[0].ImageUrl);
            }
            else
            {
                this.Version = HttpContext.Current.Server.MapPath(this.Request["url"]);
            }
            FileSystemUrl imageUrl = new FileSystemUrl(HttpContext.Current.Server.MapPath(this.images[0].ImageUrl));
            // A url that equals the first image's directory or file path is replaced by that
            // image's full file path.
            if (imageUrl.DirectoryPath == this.Version || imageUrl.FilePath == this.Version)
                this.Version = imageUrl.FullFilePath;
        }
        else
        {
            this.Version = HttpContext.Current.Server.MapPath(this.images[0].ImageUrl);
        }

        this.Title ="Project Plan - "+ TimeOfDay.DateTimeToDisplayString(System.IO.File.GetCreationTime(this.Version));
    }

    private static bool IsInsideFolder(string path, string folder)
    {
        // The trailing separator keeps a sibling such as C:\plansOld from matching the base
        // C:\plans.
        string basePath = System.IO.Path.GetFullPath(folder).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
        string fullPath = System.IO.Path.GetFullPath(path);
        return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }

    private ImageCollection images;
    private string Title;
    private string Version;

    private ImageCollection Images
    {
        get
        {
            return images;
        }
        set
        {
            images = value;
        }
    }

}
