/*
 * Abstract ASP.NET page base that holds a Lang instance and a jsTimescale string that starts out
 * empty.
 */
using System.Web.UI;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.util;

namespace Velvario.Web
{
    public abstract class Zoom : Page
    {
        protected Zoom() { }

        public Velvario.ZENBETRO.Mpp.Lang lang = new Lang();
        public string jsTimescale = "";

    }
}
