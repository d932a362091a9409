using System.ComponentModel;
using Draterio.Windows.Forms.v1.DesignerLib;
using Xunit;

namespace Tests
{
    public class LicensingTests
    {
        /// <summary>
        /// A fresh licence context of the given usage mode, as a host makes one.
        /// </summary>
        private class TestLicenseContext : LicenseContext
        {
            private LicenseUsageMode MyUsageMode;

            internal TestLicenseContext(LicenseUsageMode usageMode)
            {
                MyUsageMode = usageMode;
            }

            public override LicenseUsageMode UsageMode
            {
                get { return MyUsageMode; }
            }
        }

        [Fact]
        public void Runtime_ShowsAboutScreenOncePerContext()
        {
            LicenseContext MyOldContext = LicenseManager.CurrentContext;
            LicenseManager.CurrentContext = new TestLicenseContext(LicenseUsageMode.Runtime);
            try
            {
                int MyClosed = AboutScreen.TimesClosed;
                AboutScreen.CreateClosingAbout(() => new DGLDesigner()).Dispose();
                AboutScreen.CreateClosingAbout(() => new DGLDesigner()).Dispose();
                Assert.Equal(MyClosed + 1, AboutScreen.TimesClosed);
            }
            finally
            {
                LicenseManager.CurrentContext = MyOldContext;
            }
        }
    }
}
