using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace Updater
{
    static class Program
    {
        /// <summary>
        /// Name of update binary file (new version)
        /// </summary>
        private const String  updateBin = ".\\ShareCapture.exe";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Get command line parameters
            String[] args = Environment.GetCommandLineArgs();
            String   log = "";
            String startApp;

            // GetCommandLineArgs puts the executable path at index 0, so the three expected
            // parameters are the update file name, the parent PID and the program to start.
            if (args.Length != 4)
            {
                // Wrong number of parameters
                return;
            }

            // Extract arguments
            String file = String.Format(".\\{0}", args[1]);
            int ppid = 0;
            startApp = args[3];

            try
            {
                // A bad PID leaves ppid at 0; the wait below then fails inside its own try and is
                // skipped.
                ppid = Int32.Parse(args[2]);
            }
            catch
            {
                // Wrong process pid number
                log += String.Format("Process with PID {0} does not exist", args[2]) + Environment.NewLine;
            }

            if (!File.Exists(file) || !File.Exists(file + ".conf"))
            {
                // update files do not exist
                log += "Update files does not exist" + Environment.NewLine;
                File.WriteAllText("update.log", log);
                return;
            }

            // Wait for the parent process to exit, so files can be updated
            Process p = null;
            try
            {
                p = Process.GetProcessById(ppid);
                // The wait is capped at two seconds; if the parent is still running, the delete
                // and move below can fail and are only logged.
                p.WaitForExit(2000);
            }
            catch
            {
            }

            // Try to delete older version
            try
            {
                File.Delete(updateBin);
                File.Delete(updateBin + ".config");
            }
            catch
            {
                log += "Failed deleting older version" + Environment.NewLine;
            }

            // Move new version
            try
            {
                
                // Relative names resolve against the current working directory, not the updater's
                // location.
                File.Move(file, "ShareCapture.exe");
                File.Move(file + ".conf", "ShareCapture.exe.config");
            }
            catch
            {
                log += "Failed moving new program files" + Environment.NewLine;
            }

            // An start new version!
            try
            {
                Process.Start(startApp, "");
            }
            catch
            {
                log += "Failed starting program" + Environment.NewLine;
            }

            // An empty log means every step passed, recorded as the single word "ok".
            if (log != "")
            {
                File.WriteAllText("update.log", log);
            }
            else
            {
                File.WriteAllText("update.log", "ok");
            }
        }
    }
}
