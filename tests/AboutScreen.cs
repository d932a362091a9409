using System;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;

namespace Tests
{
    /// <summary>
    /// Creates a licensed component the way a user meets it: the licence check may show the about
    /// screen, and a timer presses its OK button, as a user would.
    /// </summary>
    internal static class AboutScreen
    {
        internal static int TimesClosed;

        internal static T CreateClosingAbout<T>(Func<T> create)
        {
            Timer MyTimer = new Timer();
            MyTimer.Interval = 50;
            MyTimer.Tick += delegate
            {
                foreach (Form MyForm in Application.OpenForms)
                    if (MyForm is FrmAbout && MyForm.Visible)
                    {
                        TimesClosed++;
                        ((Button)MyForm.AcceptButton).PerformClick();
                        break;
                    }
            };
            MyTimer.Start();
            try
            {
                return create();
            }
            finally
            {
                MyTimer.Dispose();
            }
        }
    }
}
