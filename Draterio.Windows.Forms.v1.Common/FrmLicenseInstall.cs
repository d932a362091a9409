using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Design-time dialog that asks for a product's licence key. Install (the AcceptButton) keeps
    /// the dialog open with a message until the key validates, then writes it to the licence file;
    /// Cancel (the CancelButton) closes it without a licence.
    /// </summary>
    internal class FrmLicenseInstall : Form
    {
        private Label MyProductLabel = new Label();
        private TextBox MyKeyTextBox = new TextBox();
        private Label MyMessageLabel = new Label();
        private Button MyInstallButton = new Button();
        private Button MyCancelButton = new Button();
        private Type MyControlType;
        private License MyLicense;

        public FrmLicenseInstall()
        {
            this.MyProductLabel.SetBounds(12, 12, 376, 36);
            this.MyKeyTextBox.SetBounds(12, 52, 376, 20);
            this.MyMessageLabel.ForeColor = Color.Red;
            this.MyMessageLabel.SetBounds(12, 80, 376, 20);
            this.MyInstallButton.Text = "Install";
            this.MyInstallButton.SetBounds(232, 108, 75, 23);
            this.MyInstallButton.Click += new EventHandler(MyInstallButton_Click);
            this.MyCancelButton.Text = "Cancel";
            this.MyCancelButton.DialogResult = DialogResult.Cancel;
            this.MyCancelButton.SetBounds(313, 108, 75, 23);
            FrmAbout.MakeDialog(this, "Install licence", new Size(400, 143));
            this.Controls.AddRange(new Control[] { MyProductLabel, MyKeyTextBox, MyMessageLabel, MyInstallButton, MyCancelButton });
            this.AcceptButton = this.MyInstallButton;
            this.CancelButton = this.MyCancelButton;
        }

        /// <summary>
        /// Shows the dialog for one product and disposes it when it closes. Returns the installed
        /// licence, or null when the dialog is cancelled.
        /// </summary>
        public License ShowDialog(string productName, Type controlType)
        {
            this.MyControlType = controlType;
            this.MyProductLabel.Text = "Enter your licence key for " + productName + ".";
            this.ShowDialog();
            this.Dispose();
            return this.MyLicense;
        }

        private void MyInstallButton_Click(object sender, EventArgs e)
        {
            this.MyLicense = new KWF1LicenseProvider().InstallLicenseKey(this.MyControlType, this.MyKeyTextBox.Text.Trim());
            if (this.MyLicense == null)
            {
                this.MyMessageLabel.Text = "The key is empty or not valid.";
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
