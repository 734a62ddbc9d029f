// Stand-in for the Proficy License Wizard, another company's program that is not here. It answers only the
// command lines that JUSTClientFunction sends, and refuses every activation: there is no licensing service.
using System;
using System.IO;

namespace JUSTLicenseClient
{
    static class ProficyLicenseWizard
    {
        static int Main(string[] args)
        {
            string text = "License Report\r\nCreated For Device : " + Environment.MachineName + "\r\n";
            // No argument: the licence viewer, which here prints the report and ends.
            if (args.Length == 0)
            {
                Console.Write(text);
                return 0;
            }
            string report = null;
            string key = null;
            foreach (string arg in args)
            {
                if (arg.StartsWith("-LicenseReport="))
                    report = arg.Substring("-LicenseReport=".Length);
                else if (arg.StartsWith("-ActivateNonConfigSWKey="))
                    key = arg.Substring("-ActivateNonConfigSWKey=".Length);
                else if (!arg.StartsWith("-Password=") && !arg.StartsWith("-Format=") && arg != "-Overwrite")
                {
                    Console.Error.WriteLine("Unknown argument: " + arg);
                    return 2;
                }
            }
            if (report != null)
            {
                File.WriteAllText(report, text);
                Console.WriteLine("License report created successfully");
                return 0;
            }
            if (!File.Exists(key))
                Console.Error.WriteLine("Key file not found: " + key);
            else
                Console.Error.WriteLine("Activation refused for " + key + ": no licensing service");
            return 1;
        }
    }
}
