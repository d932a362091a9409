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
            FrmAbout.MakeDialog(this, "About", new Size(360, 119));
            this.Controls.Add(this.MyTextLabel);
            this.Controls.Add(this.MyOkButton);
            this.AcceptButton = this.MyOkButton;
        }

        /// <summary>
        /// Gives a form the fixed frame, title and size of a dialog centred on the screen.
        /// </summary>
        internal static void MakeDialog(Form form, string text, Size clientSize)
        {
            form.Text = text;
            form.ClientSize = clientSize;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
