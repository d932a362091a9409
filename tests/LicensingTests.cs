/*
 * Each test changes licence state in three places. These are LicenseManager.CurrentContext, the
 * provider's private static _expired field reached by reflection, and the product's evaluation
 * value under the current user's registry key. The field initialisers save the old values, and
 * SetRecord(null) also deletes the record so each test starts with none; Dispose puts all three
 * back. AnswerInstallDialogs runs code in a fresh design-time context while a timer answers every
 * install dialog and counts the distinct ones.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.DesignerLib;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The licence check as components meet it. Each test restores the licence context, the
    /// evaluation record and the expired state it changes.
    /// </summary>
    public class LicensingTests : IDisposable
    {
        private const string MyProductId = "kwf101ng";
        /// <summary>
        /// GetField returns null if the field is not found, which makes the instance field
        /// initialisers below throw.
        /// </summary>
        private static readonly FieldInfo MyExpiredField = typeof(KWF1LicenseProvider).GetField("_expired", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly LicenseContext MyOldContext = LicenseManager.CurrentContext;
        private readonly object MyOldExpired = MyExpiredField.GetValue(null);
        /// <summary>
        /// SetRecord(null) deletes the value and returns the old one, which Dispose writes back.
        /// </summary>
        private readonly object MyOldRecord = SetRecord(null);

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

        /// <summary>
        /// A licensed component of another product family.
        /// </summary>
        [LicenseProvider(typeof(KWF1LicenseProvider))]
        private class OtherProductComponent
        {
        }

        public void Dispose()
        {
            LicenseManager.CurrentContext = MyOldContext;
            MyExpiredField.SetValue(null, MyOldExpired);
            SetRecord(MyOldRecord);
        }

        /// <summary>
        /// Writes (or, for null, removes) the product's evaluation record and returns the old one.
        /// </summary>
        private static object SetRecord(object record)
        {
            // CreateSubKey opens the key or creates it. DeleteValue with false does not throw when
            // the value is missing.
            using (RegistryKey MyKey = Registry.CurrentUser.CreateSubKey(EvaluationMonitor.RegistryKeyName))
            {
                object MyOld = MyKey.GetValue(MyProductId);
                if (record == null)
                    MyKey.DeleteValue(MyProductId, false);
                else
                    MyKey.SetValue(MyProductId, record);
                return MyOld;
            }
        }

        /// <summary>
        /// Runs create in a new design-time context while a timer answers each install dialog as a
        /// user would; returns how many dialogs opened.
        /// </summary>
        private static int AnswerInstallDialogs(Action<FrmLicenseInstall> answer, Action create)
        {
            // Every call installs a new context, so a dialog shown once per context can show
            // again.
            LicenseManager.CurrentContext = new TestLicenseContext(LicenseUsageMode.Designtime);
            int MyOpened = 0;
            Form MyLast = null;
            using (Timer MyTimer = new Timer())
            {
                MyTimer.Interval = 50;
                MyTimer.Tick += delegate
                {
                    FrmLicenseInstall MyForm = Application.OpenForms.OfType<FrmLicenseInstall>().FirstOrDefault(f => f.Visible);
                    if (MyForm == null)
                        return;
                    // The same dialog stays visible over several ticks until it closes, so it is
                    // counted once; a different instance counts again.
                    if (MyForm != MyLast)
                        MyOpened++;
                    MyLast = MyForm;
                    answer(MyForm);
                };
                MyTimer.Start();
                // The timer only ticks while messages are pumped, such as inside a dialog opened
                // during create.
                create();
            }
            return MyOpened;
        }

        private static void Cancel(FrmLicenseInstall form)
        {
            form.CancelButton.PerformClick();
        }

        [Fact]
        public void Runtime_ShowsAboutScreenOncePerContext()
        {
            LicenseManager.CurrentContext = new TestLicenseContext(LicenseUsageMode.Runtime);
            int MyClosed = AboutScreen.TimesClosed;
            // Two designers built in the same runtime context close the about screen only once
            // between them.
            AboutScreen.CreateClosingAbout(() => new DGLDesigner()).Dispose();
            AboutScreen.CreateClosingAbout(() => new DGLDesigner()).Dispose();
            Assert.Equal(MyClosed + 1, AboutScreen.TimesClosed);
        }

        [Fact]
        public void DesignTime_OpensInstallDialogOncePerProductPerContext_CommonTypesSkip()
        {
            // Six checks open two dialogs. Going by the test's expectation, the three common types
            // open none, the two designers share one, and the other family's component opens the
            // second.
            Assert.Equal(2, AnswerInstallDialogs(Cancel, delegate
            {
                KWF1LicenseProvider.CheckLicense(typeof(KRichToolTip), null);
                KWF1LicenseProvider.CheckLicense(typeof(KStyleManager), null);
                KWF1LicenseProvider.CheckLicense(typeof(KFormManager), null);
                new DGLDesigner().Dispose();
                new DGLDesigner().Dispose();
                KWF1LicenseProvider.CheckLicense(typeof(OtherProductComponent), null);
            }));
            // A new context opens the designer's dialog again.
            Assert.Equal(1, AnswerInstallDialogs(Cancel, () => new DGLDesigner().Dispose()));
        }

        [Fact]
        public void DesignTime_CancelStartsEvaluation_ExpiredAfter30DaysOrWhenInvalid()
        {
            AnswerInstallDialogs(Cancel, () => new DGLDesigner().Dispose());
            // Cancelling writes today's date as yyyy-MM-dd. SetRecord(null) returns that record
            // and clears it.
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), SetRecord(null));
            // A record 30 days old is not expired. One 31 days old, one dated tomorrow or one that
            // is not a date is expired.
            foreach (Tuple<string, bool> MyCase in new[] {
                Tuple.Create(DateTime.Today.AddDays(-30).ToString("yyyy-MM-dd"), false),
                Tuple.Create(DateTime.Today.AddDays(-31).ToString("yyyy-MM-dd"), true),
                Tuple.Create(DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"), true),
                Tuple.Create("not a date", true) })
            {
                // The flag is reset before each case, so the result comes from this case's record
                // alone.
                MyExpiredField.SetValue(null, false);
                SetRecord(MyCase.Item1);
                AnswerInstallDialogs(Cancel, () => new DGLDesigner().Dispose());
                Assert.Equal(MyCase.Item2, MyExpiredField.GetValue(null));
            }
        }

        [Fact]
        public void TypedKeyIsRefused_NoKeyValidates()
        {
            // A base64 string of 130 equal bytes, typed into the dialog's key box.
            string MyKey = Convert.ToBase64String(Enumerable.Repeat((byte)0xFF, 130).ToArray());
            bool MyRefused = false;
            AnswerInstallDialogs(delegate(FrmLicenseInstall MyForm)
            {
                TextBox MyKeyBox = MyForm.Controls.OfType<TextBox>().Single();
                // On the first tick the box is empty, so the key is typed and accepted. A later
                // tick finds the box filled, reads the labels and cancels.
                if (MyKeyBox.Text.Length == 0)
                {
                    MyKeyBox.Text = MyKey;
                    MyForm.AcceptButton.PerformClick();
                    return;
                }
                MyRefused = MyForm.Controls.OfType<Label>().Any(l => l.Text.Contains("not valid"));
                Cancel(MyForm);
            }, () => new DGLDesigner().Dispose());
            Assert.True(MyRefused);

            EncryptedLicenseProvider MyProvider = new EncryptedLicenseProvider();
            // ValidateLicenseKey must give null for each input: the typed key, an empty string,
            // text that is not base64 and a base64 string of 200 bytes.
            foreach (string MyTyped in new[] { MyKey, "", "not base64", Convert.ToBase64String(new byte[200]) })
                Assert.Null(MyProvider.ValidateLicenseKey(MyTyped));
        }
    }
}
