/*
 * Tests of the options window: settings saved and shown again, the Run-at-startup registry value,
 * a single help window, the update log read at start, and exit hiding the tray icon. Each test
 * starts from Helpers.NewForm with default settings, and private controls are reached through
 * reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using ShareCapture;
using ShareCapture.Properties;
using Xunit;

namespace Tests
{
    public class OptionsTests
    {
        [Fact]
        public void Save_stores_the_settings_that_LoadSettings_shows_and_a_bad_port_becomes_21()
        {
            optionsForm form = Helpers.NewForm("127.0.0.1:1");
            // Every control is set away from its default, so each round trip can be seen.
            Helpers.Get<TextBox>(form, "textHost").Text = "ftp.example.test";
            // A port that is not a number is saved as 21.
            Helpers.Get<TextBox>(form, "textPort").Text = "abc";
            Helpers.Get<CheckBox>(form, "checkPassive").Checked = false;
            Helpers.Get<TextBox>(form, "textPath").Text = "www";
            Helpers.Get<TextBox>(form, "textUsername").Text = "user";
            Helpers.Get<TextBox>(form, "textPassword").Text = "secret";
            Helpers.Get<CheckBox>(form, "checkUser").Checked = true;
            Helpers.Get<CheckBox>(form, "checkDelete").Checked = true;
            Helpers.Get<CheckBox>(form, "checkCustomDir").Checked = true;
            Helpers.Get<TextBox>(form, "textCustomPath").Text = "/tmp/shots";
            // Index 1 is JPEG, following the enum order BMP, JPEG, PNG.
            Helpers.Get<ComboBox>(form, "comboImageFormat").SelectedIndex = 1;
            Helpers.Call(form, "buttonOK_Click");

            // Mono keeps the settings file read in memory: what is saved is read from the file
            string saved = File.ReadAllText(new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData))
                .GetFiles("user.config", SearchOption.AllDirectories).OrderBy(file => file.LastWriteTimeUtc).Last().FullName);
            Assert.Contains("<value>ftp.example.test</value>", saved);
            Assert.Contains("<value>JPEG</value>", saved);
            // Reloading and then building a new form checks that the constructor fills the
            // controls from the saved values.
            Settings.Default.Reload();
            optionsForm shown = new optionsForm();
            Assert.Equal("ftp.example.test", Helpers.Get<TextBox>(shown, "textHost").Text);
            Assert.Equal("21", Helpers.Get<TextBox>(shown, "textPort").Text);
            Assert.False(Helpers.Get<CheckBox>(shown, "checkPassive").Checked);
            Assert.Equal("www", Helpers.Get<TextBox>(shown, "textPath").Text);
            Assert.Equal("user", Helpers.Get<TextBox>(shown, "textUsername").Text);
            Assert.Equal("secret", Helpers.Get<TextBox>(shown, "textPassword").Text);
            Assert.True(Helpers.Get<CheckBox>(shown, "checkUser").Checked);
            // The FTP group's enabled state follows checkUser, and buttonChooseDir follows
            // checkCustomDir.
            Assert.True(Helpers.Get<GroupBox>(shown, "groupFtp").Enabled);
            Assert.True(Helpers.Get<CheckBox>(shown, "checkDelete").Checked);
            Assert.True(Helpers.Get<CheckBox>(shown, "checkCustomDir").Checked);
            Assert.True(Helpers.Get<Button>(shown, "buttonChooseDir").Enabled);
            Assert.Equal("/tmp/shots", Helpers.Get<TextBox>(shown, "textCustomPath").Text);
            Assert.Equal("JPEG", Helpers.Get<ComboBox>(shown, "comboImageFormat").Text);
        }

        [Fact]
        public void Run_at_startup_sets_and_removes_the_Run_value()
        {
            // The key is opened once and read again after each OK.
            RegistryKey run = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
            optionsForm form = Helpers.NewForm("127.0.0.1:1");

            Helpers.Get<CheckBox>(form, "checkStartup").Checked = true;
            Helpers.Call(form, "buttonOK_Click");
            // The value named ShareCapture holds this executable's path; unchecking the box
            // removes the value.
            Assert.Equal(Application.ExecutablePath, run.GetValue("ShareCapture"));

            Helpers.Get<CheckBox>(form, "checkStartup").Checked = false;
            Helpers.Call(form, "buttonOK_Click");
            Assert.Null(run.GetValue("ShareCapture"));
        }

        [Fact]
        public void Help_opens_one_window_however_often_it_is_clicked()
        {
            optionsForm form = Helpers.NewForm("127.0.0.1:1");
            Helpers.Call(form, "helpToolStripMenuItem_Click");
            Helpers.Call(form, "helpToolStripMenuItem_Click");
            // A second click must not open another helpForm; the open one is closed so it does not
            // outlive the test.
            Assert.Single(Application.OpenForms.OfType<helpForm>());
            Application.OpenForms.OfType<helpForm>().Single().Close();
        }

        [Fact]
        public void Start_after_an_update_reads_and_deletes_update_log()
        {
            // The update.log file sits in the current directory, and building the form must read
            // it and delete it.
            File.WriteAllText("update.log", "ok");
            Helpers.NewForm("127.0.0.1:1");
            Assert.False(File.Exists("update.log"));
        }

        [Fact]
        public void Exit_hides_the_tray_icon()
        {
            optionsForm form = Helpers.NewForm("127.0.0.1:1");
            // ProgramExit is static, yet it must hide the tray icon of this form instance.
            optionsForm.ProgramExit();
            Assert.False(form.trayIcon.Visible);
        }
    }
}
