using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Licence provider for the library's controls. Its static state is shared by every control
    /// type in the process.
    /// </summary>
    internal class KWF1LicenseProvider : EncryptedLicenseProvider
    {
        private const string _licenseParameters = "<LicenseParameters><RSAKeyValue><Modulus>tezXPr/mdA8DY6LQeu5YGrT0iytZueMjle2Gh4zSDOiauzikrJN2O+a4k3Jf1rMFF3xFCdMEoYB9pwscxde7cWC3sUDA5xpyp46Ozkx2XHc/uXe8aTwl1SOOiOwuJqvlw52IgvfM16jvBYAwasolddVQOO/AIrvstyY0M/9n2b0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue><DesignSignature>EgR+GlKMiuzyQlzb6umLtQAHMTLIxa33UOs4Z+c0uor31GFW0y3tgM5tpgBI74LJZFvycZ3djhU5XXTyxSyBjmAtY4tvluPLMDId94e0aRCZUXr0treY7vlORP7ez28IXvbDhqE0s0NqXqqrHOnczVY3sJ9DAMqJF3EMGi3uMeI=</DesignSignature><RuntimeSignature>BFJ1cm6+81nn5BRlCTGVU1BzAnJvqebbN60yvmhp9mIb4zm9Z3YSDiyqFVI9aU5rjC1TIqdCQZ7EAO4U1vlrjdEbNwGUqtAPHwNbgKJw+BsanT/37sBR1/Y1ZyAb7iN6+9ALOtgnAiwY03/kN7Hc8ryjai2wv/17Fk5hp6KlQ6E=</RuntimeSignature></LicenseParameters>";
        /// <summary>
        /// The LicenseContext seen on the previous check. A new context clears the list of products
        /// already prompted for, and it decides whether the runtime about screen is shown.
        /// </summary>
        private static LicenseContext _licenseContext;
        private static bool _expired = false;        
        internal static string AssemblyPath = string.Empty;
        /// <summary>
        /// When true, every check counts as valid whatever LicenseManager reports.
        /// </summary>
        internal static bool Status = false;
        /// <summary>
        /// Product names whose install dialog has already been shown in the current design-time
        /// context, so each product prompts only once.
        /// </summary>
        internal static List<string> MyProductTypes = new List<string>();       

        /// <summary>
        /// Checks one control's licence. At design time an invalid licence opens the install dialog
        /// once per product per context. At runtime it opens the about screen once per new context.
        /// It always records the current context before returning.
        /// </summary>
        public static void CheckLicense(Type controlType, object control)
        {
            License license = null;
            bool valid = false;

            //If we are in design mode check to see if it is a common type first.
            //In common types, we don't need licensing so just continue.
            if (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime &&
                KWF1LicenseProvider.IsCommonType(controlType))
            {
                // These types skip licensing only at design time; at runtime they are checked like
                // any other type.
                return;
            }

            //Set our Parameters... 
            EncryptedLicenseProvider.SetParameters(_licenseParameters);

            //Now lets get the valid status of the component...
            valid = LicenseManager.IsValid(controlType, control, out license);
            // A key that LicenseManager accepts must still name this control's product family, or
            // the check fails.
            if (valid == true)
            {
                //Ok we have a valid, now let's check the licensed status...
                EncryptedLicenseProvider elp = new EncryptedLicenseProvider();
                // license is used here only when IsValid returned true.
                EncryptedLicense key = elp.ValidateLicenseKey(license.LicenseKey);

                //Now check the validity of the license kind...
                valid = KWF1LicenseProvider.ContainsLicenseKind(controlType, key.ProductInfo);
            }

            //If we failed the check for a valid and the Status flag is
            //set, let's load it as a valid...
            if (KWF1LicenseProvider.Status == true)
            {
                // Applied after the key check, so Status true overrides a failed key.
                valid = KWF1LicenseProvider.Status;
            }

            //Now let's get the product name...
            string ProductName = KWF1LicenseProvider.GetProductNameFromTypeInfo(controlType);

            //Lets check the status of the license...
            if (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime)
            {
                //Ok we are in design mode, let's check the validity...
                if (valid == false)
                {
                    //Now check to see if we have already popped this screen up
                    //for the current license context...
                    if (KWF1LicenseProvider._licenseContext != LicenseManager.CurrentContext)
                    {
                        // A different context means a new designer session, so every product may
                        // prompt again.
                        KWF1LicenseProvider.MyProductTypes.Clear();
                    }

                    if (KWF1LicenseProvider.MyProductTypes.Contains(ProductName) == false)
                    {
                        //Ok the license is invalid, let us display and add the
                        //license screen for assigning...
                        FrmLicenseInstall LI = new FrmLicenseInstall();
                        // Returns null when the dialog is cancelled or no key is installed.
                        license = LI.ShowDialog(ProductName, controlType);

                        //Ok now we are either in you are expired state or you
                        //clicked cancel in the license screen...
                        if (license == null)
                        {
                            //Ok, either...
                            //Evaluation state or 
                            //Expired state.
                            EvaluationMonitor EM = new EvaluationMonitor("kwf101ng");
                            // Beyond 30 days of use, or when the monitor reports Invalid, the
                            // expired flag is set.
                            if (EM.DaysInUse > 30 || EM.Invalid) { KWF1LicenseProvider._expired = true; }
                        }

                        //Add the Current Product Info to our list...
                        KWF1LicenseProvider.MyProductTypes.Add(ProductName);
                    }
                }
            }
            else
            {
                //Ok if we are in runtime mode...
                if (KWF1LicenseProvider._licenseContext != LicenseManager.CurrentContext)
                {
                    // Reached only once per context, so the about screen does not repeat for every
                    // control in the same context.
                    if (valid == false)
                    {
                        //Ok we got one or more invalid components, lets pop up our
                        //about screen. It will display if there is an evaluation
                        //or expired state...
                        FrmAbout fa = new FrmAbout();
                        fa.ShowDialog();
                        fa.Dispose();
                    }
                }
            }

            //Reset our licensed context
            KWF1LicenseProvider._licenseContext = LicenseManager.CurrentContext;
        }

        /// <summary>
        /// Records the directory in AssemblyPath as a side effect, so AssemblyPath holds the last
        /// path looked up.
        /// </summary>
        protected override string GetLicenseFilePath(LicenseContext context, Type type)
        {
            string LicenseDir = GetLicenseDirectory(context, type);
            KWF1LicenseProvider.AssemblyPath = LicenseDir;
            return LicenseDir + "\\" + "Draterio.Windows.Forms.v1.lic";
        }

        /// <summary>
        /// Matches by substring on both sides. For example, a DockLib type passes when ProductInfo
        /// contains "1" anywhere. Branches are tried in order, and an unmatched namespace fails.
        /// </summary>
        private static bool ContainsLicenseKind(Type MyObjectType, string MyProductInfo)
        {
            if (MyObjectType.FullName.Contains("Common") && MyProductInfo.Contains("0")) { return true; }
            else if (MyObjectType.FullName.Contains("DockLib") && MyProductInfo.Contains("1")) { return true; }
            else if (MyObjectType.FullName.Contains("DesignerLib") && MyProductInfo.Contains("2")) { return true; }
            else if (MyObjectType.FullName.Contains("StylerLib") && MyProductInfo.Contains("3")) { return true; }
            else { return false; }
        }

        /// <summary>
        /// These manager and tooltip types can be placed in the designer without a licence.
        /// </summary>
        private static bool IsCommonType(Type MyObjectType)
        {
            if (MyObjectType == typeof(KFormManager) || MyObjectType == typeof(KStyleManager) || MyObjectType == typeof(KRichToolTip)) { return true; }
            return false;
        }

        /// <summary>
        /// The first match wins. Any type outside the three named namespaces gets the general
        /// library name.
        /// </summary>
        private static string GetProductNameFromTypeInfo(Type MyObjectType)
        {
            if (MyObjectType.FullName.Contains("v1.DockLib")) { return "Draterio! DockLib.Net for Windows Forms v1"; }
            else if (MyObjectType.FullName.Contains("v1.DesignerLib")) { return "Draterio! DesignerLib.Net for Windows Forms v1"; }
            else if (MyObjectType.FullName.Contains("v1.StylerLib")) { return "Draterio! StylerLib.Net for Windows Forms v1"; }
            else { return "Draterio! Windows Forms Libray v1"; }
        }
    }
}
