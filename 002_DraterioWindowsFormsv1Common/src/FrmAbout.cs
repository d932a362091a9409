using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// About screen of the runtime licence check: names the product, says that this copy is an
    /// evaluation copy and closes with its OK button, which is also the AcceptButton.
    /// </summary>
    internal class FrmAbout : Form
    {
        private Label MyTextLabel = new Label();
        private Button MyOkButton = new Button();

        public FrmAbout()
        {
            AssemblyProductAttribute MyProduct = (AssemblyProductAttribute)Attribute.GetCustomAttribute(
                typeof(FrmAbout).Assembly, typeof(AssemblyProductAttribute));
            this.MyTextLabel.Text = MyProduct.Product + Environment.NewLine + Environment.NewLine +
                "This is an evaluation copy.";
            this.MyTextLabel.SetBounds(12, 12, 336, 64);
            this.MyOkButton.Text = "OK";
            this.MyOkButton.DialogResult = DialogResult.OK;
            this.MyOkButton.SetBounds(273, 84, 75, 23);
            this.Text = "About";
            this.ClientSize = new Size(360, 119);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.Add(this.MyTextLabel);
            this.Controls.Add(this.MyOkButton);
            this.AcceptButton = this.MyOkButton;
        }
    }
}
