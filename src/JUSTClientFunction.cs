/*
 * Runs an external licensing wizard executable as a child process. It first finds the executable
 * in one of several fixed install folders. It can then activate a key file with a password, open
 * the wizard's viewer, or write a text license report. DoReport caches the report text in the
 * static field, and GetDevID parses the device name from that cache, so a successful DoReport must
 * come before GetDevID. Failures come back as message strings instead of exceptions.
 */
using System;

using System.Net.NetworkInformation;
using System.Windows.Forms;

using System.IO;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace JUSTLicenseClient
{
    public class JUSTClientFunction
    {
        /// <summary>
        /// Holds the report text from the last DoReport whose output matched; it stays null until
        /// then, and GetDevID reads only this field.
        /// </summary>
        static string sReport;

        /// <summary>
        /// An empty relativePath means the wizard executable. Returns the path in the first install folder holding the
        /// file, or an empty string if none does.
        /// </summary>
        public static string PathProficyLicense(String relativePath)
        {
            if (relativePath == "")
                relativePath = "ProficyLicenseViewer\\ProficyLicenseWizard.exe";

            // Folders are checked in this order, so an x86 folder wins over its non-x86
            // counterpart when both hold the file.
            string[] paths = { @"c:\Program Files (x86)\Proficy\Proficy Common\Proficy Common Licensing\",
                                @"c:\Program Files\Proficy\Proficy Common\Proficy Common Licensing\",
                                @"c:\Program Files (x86)\Proficy\Proficy Common\M4 Common Licensing\",
                                @"c:\Program Files\Proficy\Proficy Common\M4 Common Licensing\"
                               };
            foreach (string p in paths)
            {
                if (File.Exists(p + relativePath))
                    return p + relativePath;
            }
            return "";

        }

        public static string GetDevID()
        {
            string sIdxStr = "Created For Device : ";

            int idxA = sReport.IndexOf(sIdxStr);

            // The value runs up to the carriage return after the label, e.g. label at 10 and \r at
            // 40 gives the 9 characters starting at 31, since the label is 21 long.
            int idxZ = sReport.IndexOf("\r", idxA);

            return sReport.Substring(idxA + sIdxStr.Length, idxZ - idxA - sIdxStr.Length);
        }

        static string QuoteArgument(string value)
        {
            // A null value becomes an empty quoted argument.
            if (value == null)
                value = "";
            // Doubles the backslashes right before each quote and escapes the quote, so a\"b
            // becomes a\\\"b and standard Windows argument parsing reads back the original text.
            value = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled so they do not escape the closing quote added next:
            // dir\ becomes "dir\\".
            value = Regex.Replace(value, @"(\\+)$", @"$1$1");
            return "\"" + value + "\"";
        }

        public static string DoAuth(string FileName, String pw)
        {
            try
            {
                Process proc = new Process();
                proc.StartInfo.UseShellExecute = false;

                proc.StartInfo.FileName = PathProficyLicense("ProficyLicenseViewer\\ProficyLicenseWizard.exe");
                proc.StartInfo.Arguments = String.Format(" -ActivateNonConfigSWKey={0} -Password={1}", QuoteArgument(FileName), QuoteArgument(pw));

                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.RedirectStandardError = true;
                proc.Start();

                // Waits at most two minutes; on timeout a fixed message is returned and the child
                // is not stopped.
                if (!proc.WaitForExit(120000))
                {
                    return "Нет ответа от службы лицензирования";
                }

                string output = proc.StandardOutput.ReadToEnd();
                string error = proc.StandardError.ReadToEnd();
                proc.Close();
                // Output and error text are joined with a colon whatever the exit code, so callers
                // must read the text to judge the result.
                return output + ":" + error;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        public static string DoLicenseViewer()
        {
            try
            {
                Process proc = new Process();
                // The viewer is started through the shell without waiting or redirecting, and an
                // empty return means it launched.
                proc.StartInfo.UseShellExecute = true;

                proc.StartInfo.FileName = PathProficyLicense("ProficyLicenseViewer\\ProficyLicenseWizard.exe");
                proc.Start();

                return "";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        public static string DoReport()
        {
            try
            {
                Process proc = new Process();
                proc.StartInfo.UseShellExecute = false;

                proc.StartInfo.FileName = PathProficyLicense("ProficyLicenseViewer\\ProficyLicenseWizard.exe");
                // The report file name is relative, so it is written to the working directory and
                // later read from there.
                proc.StartInfo.Arguments = String.Format("-LicenseReport=\"JUSTClientLicReport.txt\" -Format=TXT -Overwrite");

                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.RedirectStandardError = true;
                proc.Start();

                if (!proc.WaitForExit(120000))
                {
                    return "Нет ответа от службы лицензирования";
                }

                string output = proc.StandardOutput.ReadToEnd();
                string error = proc.StandardError.ReadToEnd();
                proc.Close();

                // Only output containing "success" past its first character loads the report into
                // the cache; otherwise the raw text is returned and the older cache is kept.
                if (output.IndexOf("success") > 0)
                {
                    sReport = File.ReadAllText("JUSTClientLicReport.txt");
                    return sReport;
                }

                return output + ":" + error;

            }
            catch (Exception e)
            {
                return e.Message;
            }
        }


    }
}
