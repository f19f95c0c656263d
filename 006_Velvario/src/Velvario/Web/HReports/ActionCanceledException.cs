/*
 * Defines an exception whose message is always "Action was canceled" and whose constructor takes
 * no arguments.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Web;
using System.Web.SessionState;

using Velvario.PrintEngine;

using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web.HReports
{
    public class ActionCanceledException : Exception
    {
        public ActionCanceledException()
            : base("Action was canceled")
        {
        }
    }
}
