/*
 * A fixed message window telling the user the program needs administrator rights; OK only closes
 * it, and nothing here checks those rights.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JUSTLicenseClient
{
    public class FAdapterInfoErr : Form
    {
        private Label lblMessage;
        private Button btnOK;

        public FAdapterInfoErr()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            this.lblMessage.Location = new Point(12, 9);
            this.lblMessage.Size = new Size(360, 40);
            this.lblMessage.Text = "Для работы программы нужны права администратора.";
            this.btnOK.Location = new Point(297, 55);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.ClientSize = new Size(384, 90);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOK);
            this.Text = "JUST License Client";
            this.ResumeLayout(false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
