/*
 * Drives FAdapterInfo through its named controls, clicking buttons as a user would and reading the
 * result box, to check the text JUSTClientFunction returns for the report, activation and viewer.
 * One test moves the working folder to an empty temporary one and expects every call to return
 * error text instead.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Xunit;

namespace JUSTLicenseClient
{
    // One class, since a test changes the working folder, where the wizard stand-in lies.
    public class JUSTLicenseClientTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own form, which
        /// Dispose frees.
        /// </summary>
        FAdapterInfo form = new FAdapterInfo();

        public void Dispose()
        {
            form.Dispose();
        }

        Control Find(string name)
        {
            // Searches nested controls by Name and takes the first match, so a missing name
            // throws.
            return form.Controls.Find(name, true)[0];
        }

        string Click(string button)
        {
            // The form must be shown first, since PerformClick does nothing on a button that
            // cannot be selected.
            form.Show();
            ((Button)Find(button)).PerformClick();
            return Find("tbResult").Text;
        }

        [Fact]
        public void AdaptersListHasLineForEachAdapter()
        {
            Assert.Equal(NetworkInterface.GetAllNetworkInterfaces().Length, ((ListBox)Find("lbAdapters")).Items.Count);
        }

        [Fact]
        public void ReportShowsDeviceID()
        {
            Assert.Contains("Created For Device : " + Environment.MachineName, Click("btnReport"));
            Assert.Equal(Environment.MachineName, Find("tbDevID").Text);
        }

        [Fact]
        public void AuthPassesKeyAndPasswordWhole()
        {
            // The folder name holds a space and the password holds a quote and a backslash, so a
            // match shows that both reached the call whole.
            string key = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "key " + Path.GetRandomFileName())).FullName, "key.lic");
            File.WriteAllText(key, "");
            Find("tbKeyFile").Text = key;
            Find("tbPassword").Text = "p\"w\\";
            Assert.Contains("Activation refused for " + key + ":", Click("btnAuth"));
            Find("tbKeyFile").Text = "";
            Assert.Contains("Key file not found", Click("btnAuth"));
        }

        [Fact]
        public void ViewerStarts()
        {
            // Presetting the box shows that the empty result really replaced its text.
            Find("tbResult").Text = "-";
            Assert.Equal("", Click("btnViewer"));
        }

        [Fact]
        public void WithoutWizardEachCallGivesError()
        {
            string saved = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName);
            try
            {
                foreach (string result in new string[] { JUSTClientFunction.DoReport(), JUSTClientFunction.DoAuth("key", "pw"), JUSTClientFunction.DoLicenseViewer() })
                {
                    Assert.NotEqual("", result);
                    Assert.DoesNotContain("Created For Device", result);
                }
            }
            finally
            {
                Directory.SetCurrentDirectory(saved);
            }
        }
    }
}
