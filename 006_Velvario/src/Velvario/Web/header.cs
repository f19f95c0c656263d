/*
 * Abstract ASP.NET page base giving each derived page a Lang instance.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Velvario.ZENBETRO.Mpp;


namespace Velvario.Web
{
    public abstract class header : System.Web.UI.Page
    {
        public  Lang lang = new Lang();   
    }
}
