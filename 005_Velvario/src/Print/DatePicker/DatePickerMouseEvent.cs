/*
 * Declares a change-event delegate whose only argument is the sender.
 */
using System;
using System.Windows.Forms;

namespace Velvario.Print.DatePicker
{
    public delegate void ChangedEventHandler(Object sender);
}
