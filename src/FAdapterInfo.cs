/*
 * Shows a window listing each network adapter by name and physical address. Its three buttons send
 * their work to JUSTClientFunction and put the returned text in the read-only result box. The
 * report button also fills the device ID box from GetDevID, or with the exception's message when
 * that call throws. The activate button passes the key file path and password exactly as typed.
 */
using System;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace JUSTLicenseClient
{
    public class FAdapterInfo : Form
    {
        private Label lblAdapters, lblDevID, lblKeyFile, lblPassword, lblResult;
        private ListBox lbAdapters;
        private TextBox tbDevID, tbKeyFile, tbPassword, tbResult;
        private Button btnReport, btnAuth, btnViewer;

        public FAdapterInfo()
        {
            InitializeComponent();
            // The list is filled once, when the form is built, and is not refreshed later.
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                lbAdapters.Items.Add(adapter.Name + "  " + adapter.GetPhysicalAddress());
        }

        private void InitializeComponent()
        {
            this.lblAdapters = new Label();
            this.lbAdapters = new ListBox();
            this.lblDevID = new Label();
            this.tbDevID = new TextBox();
            this.btnReport = new Button();
            this.lblKeyFile = new Label();
            this.tbKeyFile = new TextBox();
            this.lblPassword = new Label();
            this.tbPassword = new TextBox();
            this.btnAuth = new Button();
            this.lblResult = new Label();
            this.btnViewer = new Button();
            this.tbResult = new TextBox();
            this.SuspendLayout();
            this.lblAdapters.Location = new Point(12, 9);
            this.lblAdapters.Text = "Адаптеры:";
            this.lbAdapters.Location = new Point(12, 32);
            this.lbAdapters.Name = "lbAdapters";
            this.lbAdapters.Size = new Size(456, 82);
            this.lblDevID.Location = new Point(12, 133);
            this.lblDevID.Text = "ID устройства:";
            this.tbDevID.Location = new Point(110, 130);
            this.tbDevID.Name = "tbDevID";
            this.tbDevID.ReadOnly = true;
            this.tbDevID.Size = new Size(240, 20);
            this.btnReport.Location = new Point(358, 128);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new Size(110, 23);
            this.btnReport.Text = "Отчёт";
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            this.lblKeyFile.Location = new Point(12, 159);
            this.lblKeyFile.Text = "Файл ключа:";
            this.tbKeyFile.Location = new Point(110, 156);
            this.tbKeyFile.Name = "tbKeyFile";
            this.tbKeyFile.Size = new Size(358, 20);
            this.lblPassword.Location = new Point(12, 185);
            this.lblPassword.Text = "Пароль:";
            this.tbPassword.Location = new Point(110, 182);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new Size(240, 20);
            this.btnAuth.Location = new Point(358, 180);
            this.btnAuth.Name = "btnAuth";
            this.btnAuth.Size = new Size(110, 23);
            this.btnAuth.Text = "Активировать";
            this.btnAuth.Click += new System.EventHandler(this.btnAuth_Click);
            this.lblResult.Location = new Point(12, 214);
            this.lblResult.Text = "Результат:";
            this.btnViewer.Location = new Point(358, 209);
            this.btnViewer.Name = "btnViewer";
            this.btnViewer.Size = new Size(110, 23);
            this.btnViewer.Text = "Лицензии";
            this.btnViewer.Click += new System.EventHandler(this.btnViewer_Click);
            this.tbResult.Location = new Point(12, 238);
            this.tbResult.Multiline = true;
            this.tbResult.Name = "tbResult";
            this.tbResult.ReadOnly = true;
            this.tbResult.ScrollBars = ScrollBars.Both;
            this.tbResult.Size = new Size(456, 150);
            this.ClientSize = new Size(480, 400);
            this.Controls.AddRange(new Control[]
            {
                this.lblAdapters, this.lbAdapters, this.lblDevID, this.tbDevID, this.btnReport,
                this.lblKeyFile, this.tbKeyFile, this.lblPassword, this.tbPassword, this.btnAuth,
                this.lblResult, this.btnViewer, this.tbResult
            });
            this.Text = "JUST License Client";
            this.ResumeLayout(false);
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            tbResult.Text = JUSTClientFunction.DoReport();
            // GetDevID throws when no report has been read.
            try
            {
                tbDevID.Text = JUSTClientFunction.GetDevID();
            }
            catch (Exception ex)
            {
                tbDevID.Text = ex.Message;
            }
        }

        private void btnAuth_Click(object sender, EventArgs e)
        {
            tbResult.Text = JUSTClientFunction.DoAuth(tbKeyFile.Text, tbPassword.Text);
        }

        private void btnViewer_Click(object sender, EventArgs e)
        {
            tbResult.Text = JUSTClientFunction.DoLicenseViewer();
        }
    }
}
