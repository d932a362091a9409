// Stand-in for the outside licensing library's EvaluationMonitor (not available here).
// It keeps the first day of use of each product for the current user in the registry: key
// HKEY_CURRENT_USER\Software\EvaluationMonitor, one string value per product id, as yyyy-MM-dd.
// Mono keeps this registry in files under ~/.mono/registry.
using System;
using System.Globalization;
using System.IO;
using System.Security;
using Microsoft.Win32;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Records the first day of use of a product and tells how long the evaluation has run.
    /// </summary>
    internal class EvaluationMonitor
    {
        internal const string RegistryKeyName = @"Software\EvaluationMonitor";
        private const string MyDateFormat = "yyyy-MM-dd";
        private DateTime MyFirstDay;
        private bool MyInvalid;

        /// <summary>
        /// Reads the product's record, writing today's date when there is none yet.
        /// </summary>
        public EvaluationMonitor(string productId)
        {
            try
            {
                using (RegistryKey MyKey = Registry.CurrentUser.CreateSubKey(RegistryKeyName))
                {
                    object MyRecord = MyKey.GetValue(productId);
                    if (MyRecord == null)
                    {
                        MyFirstDay = DateTime.Today;
                        MyKey.SetValue(productId, MyFirstDay.ToString(MyDateFormat, CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        MyInvalid = !DateTime.TryParseExact(MyRecord as string, MyDateFormat, CultureInfo.InvariantCulture,
                            DateTimeStyles.None, out MyFirstDay) || MyFirstDay > DateTime.Today;
                    }
                }
            }
            catch (Exception MyException) when (MyException is IOException || MyException is UnauthorizedAccessException ||
                MyException is SecurityException)
            {
                MyInvalid = true;
            }
        }

        /// <summary>
        /// Days since the first day of use.
        /// </summary>
        public int DaysInUse
        {
            get { return (DateTime.Today - MyFirstDay).Days; }
        }

        /// <summary>
        /// True when the record cannot be read or lies in the future.
        /// </summary>
        public bool Invalid
        {
            get { return MyInvalid; }
        }
    }
}
