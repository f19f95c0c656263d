using System;
using System.Threading;
using Xunit;

namespace Velvario.Tests.Print
{
    // Windows Forms tests run one at a time, each on its own STA thread (under xvfb-run).
    [CollectionDefinition("WinForms", DisableParallelization = true)]
    public class WinFormsCollection { }

    internal static class Ui
    {
        public static void Run(Action body)
        {
            Exception failure = null;
            Thread t = new Thread(() =>
            {
                try { body(); }
                catch (Exception e) { failure = e; }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (failure != null) throw new Exception("UI thread: " + failure.Message, failure);
        }
    }
}
