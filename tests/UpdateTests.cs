/*
 * Tests the update path: the version check against a test server's "version" file, a failed
 * download, and a real Updater.exe run in a temporary folder. The first test compares local
 * versions with the server's file before and after writing it. The other two tests call RunUpdater
 * and then read update.log and the resulting files.
 */
using System.Diagnostics;
using System.IO;
using System.Net;
using ShareCapture;
using ShareCapture.FileTransfer;
using Xunit;

namespace Tests
{
    public class UpdateTests
    {
        [Fact]
        public void UpdateCheck_is_true_only_for_a_greater_version_on_the_server_and_a_failed_download_throws()
        {
            using (Server server = new Server())
            {
                Helpers.NewForm(server.Address);
                Assert.False(AutoUpdate.UpdateCheck("1.2.0.0"));

                File.WriteAllText(Path.Combine(server.Folder, "version"), "1.2.0.1\n");
                Assert.True(AutoUpdate.UpdateCheck("1.2.0.0"));
                Assert.False(AutoUpdate.UpdateCheck("1.2.0.1"));

                // A failed download throws, so GetNewVersion starts no Updater
                Assert.Throws<WebException>(() => HTTPDownload.Download("http://" + server.Address + "/ShareCapture.exe", Path.Combine(server.Folder, "new.bin")));
            }
        }

        /// <summary>
        /// Runs Updater.exe in a folder holding an old version and, unless left out, the update
        /// file pair; the new "ShareCapture.exe" is a copy of Updater.exe, which ends at once.
        /// </summary>
        static string RunUpdater(bool withUpdateFiles)
        {
            string folder = Server.TempFolder();
            File.Copy("Updater.exe", Path.Combine(folder, "Updater.exe"));
            File.WriteAllText(Path.Combine(folder, "ShareCapture.exe"), "old");
            File.WriteAllText(Path.Combine(folder, "ShareCapture.exe.config"), "old config");
            if (withUpdateFiles)
            {
                File.Copy("Updater.exe", Path.Combine(folder, "new.bin"));
                File.WriteAllText(Path.Combine(folder, "new.bin.conf"), "new config");
            }
            // Starts a process that exits at once and waits for it, so the updater is handed the
            // id of a process that has already ended.
            Process gone = Process.Start(new ProcessStartInfo("true") { UseShellExecute = false });
            gone.WaitForExit();

            // The arguments are, in order, the downloaded file, the process id and the target
            // executable; the working directory makes these relative names resolve in the
            // temporary folder.
            Process updater = Process.Start(new ProcessStartInfo("mono", "Updater.exe new.bin " + gone.Id + " ShareCapture.exe")
                { UseShellExecute = false, WorkingDirectory = folder });
            updater.WaitForExit();
            return folder;
        }

        [Fact]
        public void Updater_swaps_in_the_new_version_and_logs_ok()
        {
            string folder = RunUpdater(true);
            Assert.Equal("ok", File.ReadAllText(Path.Combine(folder, "update.log")));
            Assert.Equal(File.ReadAllBytes("Updater.exe"), File.ReadAllBytes(Path.Combine(folder, "ShareCapture.exe")));
            Assert.Equal("new config", File.ReadAllText(Path.Combine(folder, "ShareCapture.exe.config")));
        }

        [Fact]
        public void Updater_without_update_files_logs_the_failure_and_keeps_the_old_version()
        {
            string folder = RunUpdater(false);
            Assert.Contains("Update files does not exist", File.ReadAllText(Path.Combine(folder, "update.log")));
            // The failed run must leave the old executable's content untouched.
            Assert.Equal("old", File.ReadAllText(Path.Combine(folder, "ShareCapture.exe")));
        }
    }
}
