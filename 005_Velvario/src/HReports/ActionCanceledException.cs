/*
 * Exception for a canceled action, always carrying the message "Action was canceled".
 */
using System;

namespace Velvario.HReports
{
    public class ActionCanceledException : Exception
    {
        public ActionCanceledException()
            : base("Action was canceled")
        {
        
        }

    }
}
