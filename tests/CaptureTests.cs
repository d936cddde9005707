/*
 * End-to-end capture tests that press keys through optionsForm's hook handlers, wait until a link,
 * file or upload appears, and then check the saved image, the upload, the link and the clipboard.
 * Each test starts from Helpers.NewForm, which resets the settings and points PublicServer at a
 * local server process whose Folder receives the uploads.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ShareCapture;
using ShareCapture.Properties;
using Xunit;

namespace Tests
{
    public class CaptureTests
    {
        /// <summary>
        /// With default settings, saves land in this folder under the current directory.
        /// </summary>
        static string Images
        {
            get { return Path.Combine(Directory.GetCurrentDirectory(), "images"); }
        }

        /// <summary>
        /// The private Sharing Link box stays empty until a share has finished.
        /// </summary>
        static string Link(optionsForm form)
        {
            return Helpers.Get<TextBox>(form, "textShareLink").Text;
        }

        [Fact]
        public void PrintScreen_saves_the_screen_and_shares_it_over_HTTP()
        {
            using (Server server = new Server())
            {
                // Clearing the folder first lets Single() see only this capture.
                if (Directory.Exists(Images))
                    Directory.Delete(Images, true);
                optionsForm form = Helpers.NewForm(server.Address);

                Helpers.Press(form, Keys.Snapshot);
                Helpers.WaitFor(() => Link(form) != "");

                string saved = Directory.GetFiles(Images).Single();
                string name = Path.GetFileNameWithoutExtension(saved);
                // The saved name must be exactly 32 lowercase hex characters, and the default
                // format gives a .png extension.
                Assert.Matches("^[0-9a-f]{32}$", name);
                Assert.Equal(".png", Path.GetExtension(saved));
                // A plain Print Screen captures monitor 0 at its full bounds.
                using (Image image = Image.FromFile(saved))
                    Assert.Equal(Screen.AllScreens[0].Bounds.Size, image.Size);
                // The server stores the upload under the name without its extension.
                Assert.Equal(File.ReadAllBytes(saved), File.ReadAllBytes(Path.Combine(server.Folder, name)));
                Assert.Equal("http://" + server.Address + "/" + name, Link(form));
                Assert.Equal(Link(form), Clipboard.GetText());
            }
        }

        [Fact]
        public void Ctrl_PrintScreen_only_saves_in_the_custom_directory_and_PrintScreen_with_a_digit_captures_that_monitor_once()
        {
            using (Server server = new Server())
            {
                optionsForm form = Helpers.NewForm(server.Address);
                // These settings are changed after the form exists, so the capture must read them
                // when it runs.
                Settings.Default.IsPredefinedDir = true;
                Settings.Default.SaveDirectory = Server.TempFolder();
                Settings.Default.ImageFormat = Settings.ImageFormats.JPEG;

                // Press sends Ctrl down, then Print Screen down, then releases them in reverse
                // order; with Ctrl held the image is only saved.
                Helpers.Press(form, Keys.LControlKey, Keys.Snapshot);
                Helpers.WaitFor(() => Directory.GetFiles(Settings.Default.SaveDirectory).Length == 1);
                Assert.EndsWith(".jpeg", Directory.GetFiles(Settings.Default.SaveDirectory)[0]);

                // Print Screen held with 5 picks monitor 4, which is not there
                form.Hook_KeyDown(null, new KeyEventArgs(Keys.Snapshot));
                // The digit is the monitor number plus one, so D5 asks for index 4; the test
                // expects no capture for it.
                form.Hook_KeyDown(null, new KeyEventArgs(Keys.D5));
                // Nothing appears when no capture happens, so Settle waits a fixed time instead of
                // waiting for a condition.
                Helpers.Settle();

                Assert.Single(Directory.GetFiles(Settings.Default.SaveDirectory));
                Assert.Empty(Directory.GetFiles(server.Folder));
                Assert.Equal("", Link(form));

                // With 1 it picks monitor 0, and releasing Print Screen after that capture adds none
                form.Hook_KeyDown(null, new KeyEventArgs(Keys.D1));
                Helpers.WaitFor(() => Link(form) != "");
                form.Hook_KeyUp(null, new KeyEventArgs(Keys.Snapshot));
                Helpers.Settle();
                // Two files: one from Ctrl+Print Screen and one from Print Screen with 1.
                Assert.Equal(2, Directory.GetFiles(Settings.Default.SaveDirectory).Length);
            }
        }

        [Fact]
        public void Delete_after_upload_removes_the_file_only_when_the_upload_worked_and_a_failed_save_copies_nothing()
        {
            // This is not a using block because the server is stopped partway through to make the
            // second upload fail.
            Server server = new Server();
            optionsForm form = Helpers.NewForm(server.Address);
            Settings.Default.IsPredefinedDir = true;
            Settings.Default.SaveDirectory = Server.TempFolder();
            Settings.Default.DeleteAfterUpload = true;
            Settings.Default.ImageFormat = Settings.ImageFormats.BMP;

            Helpers.Press(form, Keys.Snapshot);
            Helpers.WaitFor(() => Link(form) != "");
            Assert.Single(Directory.GetFiles(server.Folder));
            // A successful upload with DeleteAfterUpload set leaves the save folder empty.
            Assert.Empty(Directory.GetFiles(Settings.Default.SaveDirectory));

            server.Dispose();
            // The clipboard is seeded so that any copy of a link after a failed upload would show.
            Clipboard.SetText("before");
            Helpers.Press(form, Keys.Snapshot);
            Helpers.WaitFor(() => Directory.GetFiles(Settings.Default.SaveDirectory).Length == 1);
            Helpers.Settle();
            // The failed upload leaves the .bmp file in place and leaves the clipboard as it was.
            Assert.EndsWith(".bmp", Directory.GetFiles(Settings.Default.SaveDirectory)[0]);
            Assert.Equal("before", Clipboard.GetText());

            // A worker that failed, as ExtractUpload does when the save folder is gone, copies nothing
            Helpers.Call(form, "ExtractUploadFinished", new RunWorkerCompletedEventArgs(null, new ExternalException(), false));
            Assert.Equal("before", Clipboard.GetText());
        }

        [Fact]
        public void PrintScreen_uploads_to_the_users_FTP_and_a_wrong_password_fails()
        {
            // An FTP server on a free port accepts user and secret, serves Folder as its root, and
            // allows writing.
            using (Server ftp = new Server("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p {0} -u user -P secret -d {1} -w"))
            {
                // The www subfolder must exist because it is the FTPPath target.
                Directory.CreateDirectory(Path.Combine(ftp.Folder, "www"));
                optionsForm form = Helpers.NewForm("127.0.0.1:1");
                Settings.Default.FTPUseUser = true;
                Settings.Default.FTPHost = "ftp://127.0.0.1";
                Settings.Default.FTPPort = ftp.Port;
                Settings.Default.FTPPath = "www";
                Settings.Default.FTPUsername = "user";
                Settings.Default.FTPPassword = "secret";
                Settings.Default.IsPredefinedDir = true;
                Settings.Default.SaveDirectory = Server.TempFolder();

                Helpers.Press(form, Keys.Snapshot);
                Helpers.WaitFor(() => Link(form) != "");
                string saved = Directory.GetFiles(Settings.Default.SaveDirectory).Single();
                string name = Path.GetFileNameWithoutExtension(saved);
                Assert.Equal("http://127.0.0.1/" + name, Link(form));
                // The file lands in www under the name without its extension.
                Assert.Equal(File.ReadAllBytes(saved), File.ReadAllBytes(Path.Combine(ftp.Folder, "www", name)));

                Settings.Default.FTPPassword = "wrong";
                Helpers.Press(form, Keys.Snapshot);
                Helpers.WaitFor(() => Directory.GetFiles(Settings.Default.SaveDirectory).Length == 2);
                Helpers.Settle();
                // With the wrong password, the image is still saved locally, nothing new reaches
                // the server, and the link keeps its earlier value.
                Assert.Single(Directory.GetFiles(Path.Combine(ftp.Folder, "www")));
                Assert.Equal("http://127.0.0.1/" + name, Link(form));
            }
        }
    }
}
