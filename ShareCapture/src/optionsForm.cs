/*
 * Runs the options window of a screen capture tool that lives in the tray: it loads and saves user
 * settings, owns the tray icon and its menu, and turns global key events into captures. A capture
 * goes from Hook_KeyDown or Hook_KeyUp to StartCaptureThread, which runs
 * mainForm.CaptureScreenShot on a BackgroundWorker. When that finishes, screenShotTaken hands the
 * resulting bitmap to a second worker, ExtractUpload, which saves it to disk and uploads it over
 * FTP or HTTP. ExtractUploadFinished then puts the returned link in the textbox and on the
 * clipboard. The key handlers and these steps share the capture flags below, and closing the
 * window only hides it; ProgramExit is what ends the program.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.IO;
using System.Windows.Forms;
using ShareCapture.FileTransfer;
using Microsoft.Win32;
using System.Diagnostics;
using ShareCapture.GlobalHooks;
using System.Reflection;
using System.Security.Principal;

namespace ShareCapture
{
    public partial class optionsForm : Form
    {
        /// <summary>
        /// Set by StartCaptureThread and cleared in screenShotTaken, so a second key combination is
        /// ignored while a screenshot is still being taken.
        /// </summary>
        bool isCapturing = false;
        mainForm mainFormInstance;
        bool printScreenDown = false;
        bool ctrlDown = false;
        /// <summary>
        /// Copy of ctrlDown taken when the capture starts. ExtractUpload reads it later, so a held
        /// Ctrl means "save locally, do not upload" even if the key is released before the upload
        /// step.
        /// </summary>
        bool controlDownAtCapture = false;
        /// <summary>
        /// True when a capture started while Print Screen was still held. The next Print Screen
        /// release checks it and then resets it.
        /// </summary>
        bool capturedWhilePrintScreenDown = false;
        /// <summary>
        /// Per-user Run key; checkStartup mirrors whether a value named ShareCapture exists here,
        /// and buttonOK_Click adds or removes that value.
        /// </summary>
        private RegistryKey rkApp = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
        /// <summary>
        /// Static so that the static ProgramExit can find this form again through
        /// Control.FromHandle.
        /// </summary>
        static IntPtr optionsFormHandle = IntPtr.Zero;

        public optionsForm()
        {
            InitializeComponent();

            //Check if the program was restarted after an update
            if (File.Exists("update.log"))
            {
                // Relative path, so the log is looked for in the current working directory.
                string result = File.ReadAllText("update.log");
                // Only the exact content "ok" counts as a successful update; any other text,
                // including an empty file, shows the failure balloon.
                if ("ok" == result)
                    trayIcon.ShowBalloonTip(5000, "ShareCapture", "ShareCapture succesfully updated...", ToolTipIcon.Info);
                else
                    trayIcon.ShowBalloonTip(5000, "ShareCapture", "ShareCapture failed to update...", ToolTipIcon.Error);
                try
                {
                    File.Delete("update.log");
                }
                catch
                {
                }
            }
            else
                trayIcon.ShowBalloonTip(5000, "ShareCapture", "ShareCapture is now running...", ToolTipIcon.Info);

            // Reading Handle creates the window handle now, so the handle stored for ProgramExit
            // is the form's and BeginInvoke has a handle to post to.
            optionsFormHandle = this.Handle;
 
            Control.CheckForIllegalCrossThreadCalls = false;

            // Settings are loaded after the handle exists, so the CheckedChanged handlers fired by
            // setting checkbox states run against a fully created form.
            LoadSettings();

            //Register hooks
            HookManager.KeyDown += new KeyEventHandler(Hook_KeyDown);
            HookManager.KeyUp += new KeyEventHandler(Hook_KeyUp);
            // This instance supplies the CaptureScreenShot handler that StartCaptureThread binds
            // to each capture worker.
            mainFormInstance = new mainForm();

            //Check for new version
            CheckForNewVersion(false);
            
        }

        /// <summary>
        /// Function for loading settings to form
        /// </summary>
        private void LoadSettings()
        {
           
            //FTP settings
            textHost.Text = Properties.Settings.Default.FTPHost;
            textPort.Text = Properties.Settings.Default.FTPPort.ToString();
            checkPassive.Checked = Properties.Settings.Default.FTPPassive;
            textPath.Text = Properties.Settings.Default.FTPPath;
            textUsername.Text = Properties.Settings.Default.FTPUsername;
            textPassword.Text = Properties.Settings.Default.FTPPassword;
            // checkUser.Checked is assigned first and its CheckedChanged handler flips
            // groupFtp.Enabled. The outer assignment then forces groupFtp.Enabled to the stored
            // value, so the two agree even though the handler only toggles.
            groupFtp.Enabled = checkUser.Checked = Properties.Settings.Default.FTPUseUser;

            //Run at startup
            if (rkApp.GetValue("ShareCapture") == null)
                checkStartup.Checked = false;
            else
                checkStartup.Checked = true;

            checkDelete.Checked = Properties.Settings.Default.DeleteAfterUpload;

            // Same pattern as the FTP group: setting Checked fires a toggle handler, and the
            // chained assignments afterwards set both controls to the stored flag.
            buttonChooseDir.Enabled = textCustomPath.Enabled = checkCustomDir.Checked = 
                Properties.Settings.Default.IsPredefinedDir;
            textCustomPath.Text = Properties.Settings.Default.SaveDirectory;

            //Images Format
            if (comboImageFormat.Items.Count == 0)
            {
                // Items are added only once, when the combo is empty, so reopening the window does
                // not duplicate them. Enum.GetNames lists names in value order.
                foreach (string format in Enum.GetNames(typeof(Properties.Settings.ImageFormats)))
                    comboImageFormat.Items.Add(format);
            }
            // The enum value is used directly as the list position, which matches only while the
            // values run 0, 1, 2 in declaration order. buttonOK_Click relies on the same mapping
            // in reverse.
            comboImageFormat.SelectedIndex = (int)Properties.Settings.Default.ImageFormat;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.FTPHost = textHost.Text;
            // Any port text that does not parse, for example "" or "abc", falls back to 21; "2121"
            // is stored as 2121.
            try
            {
                Properties.Settings.Default.FTPPort = Int32.Parse(textPort.Text);
            }
            catch
            {
                Properties.Settings.Default.FTPPort = 21;
            }
            Properties.Settings.Default.FTPPassive = checkPassive.Checked;
            Properties.Settings.Default.FTPPath = textPath.Text;
            Properties.Settings.Default.FTPUsername = textUsername.Text;
            Properties.Settings.Default.FTPPassword = textPassword.Text;
            Properties.Settings.Default.FTPUseUser = checkUser.Checked;

            //Run at startup
            if (checkStartup.Checked)
                rkApp.SetValue("ShareCapture", Application.ExecutablePath);
            else
                rkApp.DeleteValue("ShareCapture", false);

            Properties.Settings.Default.DeleteAfterUpload = checkDelete.Checked;
            Properties.Settings.Default.IsPredefinedDir = checkCustomDir.Checked;

            Properties.Settings.Default.SaveDirectory = textCustomPath.Text;

            Properties.Settings.Default.ImageFormat = (Properties.Settings.ImageFormats)
                comboImageFormat.SelectedIndex;

            // Persists every setting at once; nothing above is saved until this call.
            Properties.Settings.Default.Save();

            // Close is turned into Hide by optionsForm_FormClosing, so the form and tray icon stay
            // alive.
            this.Close();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void checkUser_CheckedChanged(object sender, EventArgs e)
        {
            // Toggles rather than copying checkUser.Checked, so it depends on LoadSettings having
            // put both in the same state first.
            groupFtp.Enabled = !groupFtp.Enabled;
        }

        private void checkCustomDir_CheckedChanged(object sender, EventArgs e)
        {
            buttonChooseDir.Enabled = !buttonChooseDir.Enabled;
            textCustomPath.Enabled = !textCustomPath.Enabled;
        }

        private void buttonChooseDir_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the previous directory text unchanged.
            if (DialogResult.OK == folderBrowserDialog.ShowDialog())
            {
                textCustomPath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Function for selecting text in share link textbox textbox
        /// </summary>
        bool alreadyFocused;
        /// <summary>
        /// Clearing the flag lets the next click after leaving the box select the whole link again.
        /// </summary>
        private void textShareLink_Leave(object sender, EventArgs e)
        {
            alreadyFocused = false;
        }

        private void textShareLink_GotFocus(object sender, EventArgs e)
        {
            // Focus gained by keyboard (no mouse button pressed) selects everything at once. A
            // mouse click is left to MouseUp, because the click itself would otherwise replace the
            // selection.
            if (Control.MouseButtons == MouseButtons.None)
            {
                textShareLink.SelectAll();
                alreadyFocused = true;
            }
        }

        private void textShareLink_MouseUp(object sender, MouseEventArgs e)
        {
            // The first click into the box selects the whole link unless the user dragged a
            // selection. Later clicks while focus stays here only place the caret.
            if (!alreadyFocused && textShareLink.SelectionLength == 0)
            {
                alreadyFocused = true;
                textShareLink.SelectAll();
            }
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Settings are reloaded only when the window is hidden, so edits on a visible window
            // are not overwritten. Edits that were closed without Save are discarded on reopen.
            if (!this.Visible)
            {
                LoadSettings();
                this.Show();
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProgramExit();
        }

        private void optionsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Override closing event of the form
            if (e.CloseReason != CloseReason.ApplicationExitCall)
            {
                this.Hide();
                e.Cancel = true;
            }
        }

        private void trayIcon_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Calls NotifyIcon's non-public ShowContextMenu through reflection, so a left
                // click opens the same tray menu as a right click.
                MethodInfo mi = typeof(NotifyIcon).GetMethod("ShowContextMenu", BindingFlags.Instance | BindingFlags.NonPublic);
                mi.Invoke(trayIcon, null);
            }
        }

        #region GlobalHooks
        public void Hook_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl state is tracked from the hook events because captures are started from hook
            // callbacks, not from focused-window key events.
            if (e.KeyData == Keys.LControlKey || e.KeyData == Keys.RControlKey)
                ctrlDown = false;
            if (e.KeyData == Keys.Snapshot)
            {
                printScreenDown = false;
                // Releasing Print Screen alone also starts a capture of index 0. After a
                // combination has captured, the release is ignored and the capture is not repeated.
                if (!isCapturing && !capturedWhilePrintScreenDown)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;

                    // printScreenDown is already false here, so this capture records
                    // capturedWhilePrintScreenDown = false and the next release is handled
                    // normally.
                    StartCaptureThread(0);
                }
                // Reset on every release so the next plain Print Screen press captures again.
                capturedWhilePrintScreenDown = false;
            }
        }

        public void Hook_KeyDown(object sender, KeyEventArgs e)
        {
            // Holding Print Screen sets printScreenDown, which the number keys below use as a
            // modifier.
            if (e.KeyData == Keys.Snapshot)
                printScreenDown = true;
            if (e.KeyData == Keys.LControlKey || e.KeyData == Keys.RControlKey)
                ctrlDown = true;

            // While Print Screen is held, the keys 1 to 5 pick a monitor index from 0 to 4. Key 1
            // and plain Print Screen both use index 0. isCapturing blocks a new capture until
            // screenShotTaken clears it.
            if (e.KeyCode == Keys.D1 && printScreenDown)
            {
                // Example: Print Screen held, then 3 pressed → StartCaptureThread(2). The capture
                // records capturedWhilePrintScreenDown = true, so releasing Print Screen
                // afterwards does not take a second shot.
                if (!isCapturing)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;

                    StartCaptureThread(0);
                }
            }
            else if (e.KeyCode == Keys.D2 && printScreenDown)
            {
                if (!isCapturing)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;

                    StartCaptureThread(1);
                }
            }
            else if (e.KeyCode == Keys.D3 && printScreenDown)
            {
                if (!isCapturing)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;

                    StartCaptureThread(2);
                }
            }
            else if (e.KeyCode == Keys.D4 && printScreenDown)
            {
                if (!isCapturing)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;

                    StartCaptureThread(3);
                }
            }
            else if (e.KeyCode == Keys.D5 && printScreenDown)
            {
                if (!isCapturing)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;

                    // StartCaptureThread drops indexes from 1 upward that are not below the number
                    // of screens, so key 5 does nothing with fewer than five monitors.
                    StartCaptureThread(4);
                }
            }
        }
        #endregion

        private void screenShotTaken(object sender, RunWorkerCompletedEventArgs e)
        {
            //Handle taken screenshot
            BackgroundWorker workerExtractImage = new BackgroundWorker();
            // The save and upload run on their own worker, separate from the capture worker.
            workerExtractImage.DoWork += new DoWorkEventHandler(ExtractUpload);
            workerExtractImage.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ExtractUploadFinished);
            // e.Result is the bitmap produced by CaptureScreenShot; ExtractUpload takes ownership
            // and disposes it.
            workerExtractImage.RunWorkerAsync(e.Result);

            // A disposed mainForm is replaced so the next StartCaptureThread binds to a live
            // CaptureScreenShot.
            if (mainFormInstance.IsDisposed)
                mainFormInstance = new mainForm();

            // Cleared as soon as the image is handed off, so a new capture may start while the
            // previous upload is still running.
            isCapturing = false;
        }

        private void ExtractUpload(object sender, DoWorkEventArgs en)
        {
            Bitmap buffer = (Bitmap)en.Argument;
            if (buffer == null)
                return;

            //Save image
            string filename = Guid.NewGuid().ToString("N");
            string path = "";
            string serverUri = "";
            if (Properties.Settings.Default.IsPredefinedDir)
            {
                //Predefined directory for storing images
                if (Properties.Settings.Default.SaveDirectory.EndsWith("\\"))
                    path = Properties.Settings.Default.SaveDirectory + filename;
                else
                    path = Properties.Settings.Default.SaveDirectory + "\\" + filename;
            }
            else
            {
                //Standard dir for storing images
                if (!Directory.Exists(".\\images"))
                    Directory.CreateDirectory(".\\images");
                // Relative to the current working directory, like update.log.
                path = ".\\images\\" + filename;
            }

            // GDI+ opens the file itself, so the path gets this system's separator
            path = path.Replace('\\', Path.DirectorySeparatorChar);

            //Save the file in specified image format
            switch (Properties.Settings.Default.ImageFormat)
            {
                case Properties.Settings.ImageFormats.BMP:
                    {
                        path = path + ".bmp";
                        //Save file as bitmap
                        buffer.Save(path, ImageFormat.Bmp);
                        break;
                    }
                case Properties.Settings.ImageFormats.JPEG:
                    {
                        path = path + ".jpeg";
                        //Save file as jpeg
                        EncoderParameter qualityParam =
                            new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 90L); // 0L jako najgorsza jakość, 100L      jako najlepsza

                        // potrzebne do ustawienia encodera
                        ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
                        ImageCodecInfo codec = null;

                        for (int i = 0; i < encoders.Length; ++i)
                        {
                            // The loop keeps the last encoder whose MIME type is image/jpeg.
                            if (encoders[i].MimeType == "image/jpeg")
                                codec = encoders[i];
                        }

                        if (codec == null)
                        {
                            MessageBox.Show("Image format JPEG not supported", "ShareCapture");
                            return;
                        }

                        // One parameter, quality 90 on the 0–100 scale.
                        EncoderParameters encoderParams = new EncoderParameters(1);
                        encoderParams.Param[0] = qualityParam;

                        // zapis w wysokiej jakości
                        buffer.Save(path, codec, encoderParams);
                        break;
                    }
                case Properties.Settings.ImageFormats.PNG:
                    {
                        path = path + ".png";
                        //Save file as png
                        buffer.Save(path, ImageFormat.Png);
                        break;
                    }
            }
            // The bitmap is released once it is on disk; later steps use only the file path.
            buffer.Dispose();
          
            // A capture taken with Ctrl held is only saved locally; en.Result stays null, so
            // ExtractUploadFinished keeps the previous link.
            if (!controlDownAtCapture)
            {
                //Upload to server
                bool blnBaloonError = false;
                string messageInBalloon = "";
                try
                {
                    if (Properties.Settings.Default.FTPUseUser)
                    {
                        string host = Properties.Settings.Default.FTPHost;
                        //Retrieve host without ftp prefix
                        if (host.StartsWith("ftp://"))
                            host = host.Remove(0, 6);
                        if (host.StartsWith("ftp."))
                            host = host.Remove(0, 4);
                        //Use ftp upload
                        FileTransfer.FTP.Upload(host, path, filename);
                        messageInBalloon = "The image is uploaded to your ftp server! Click on this baloon or open program options or just paste it from clipboard...";
                        en.Result = String.Format("http://{0}/{1}", host, filename);
                    }
                    else
                    {
                        // The link points at the server root plus the GUID name, while the upload
                        // goes to the /upload/ path with the same name.
                        serverUri = String.Format("http://{0}/{1}", Properties.Settings.Default.PublicServer, filename);
                        //Use http upload
                        FileTransfer.HTTPUpload.SinglePartUpload(String.Format("http://{0}/upload/{1}", Properties.Settings.Default.PublicServer, filename), path);
                        messageInBalloon = "Your sharing link is ready! Click on this baloon or open program options or just paste it from clipboard...";
                        en.Result = serverUri;
                    }

                }
                catch
                {
                    blnBaloonError = true;
                    messageInBalloon = "An error occured when uploading your screenshot. Please try again...";
                }
                // The local copy goes only after a successful upload.
                if (Properties.Settings.Default.DeleteAfterUpload && !blnBaloonError)
                {
                    try
                    {
                        File.Delete(path);
                    }
                    catch
                    {
                    }
                }

                // The balloons of this worker are shown from the form's thread: Mono shows none
                // that a worker thread asks for.
                if (blnBaloonError)
                    BeginInvoke((MethodInvoker)delegate { trayIcon.ShowBalloonTip(5000, "ShareCapture", messageInBalloon, ToolTipIcon.Error); });
                else
                    BeginInvoke((MethodInvoker)delegate { trayIcon.ShowBalloonTip(5000, "ShareCapture", messageInBalloon, ToolTipIcon.Info); });
            }
            else
            {
                //Baloon for notifying user when capturing with control
                BeginInvoke((MethodInvoker)delegate { trayIcon.ShowBalloonTip(5000, "ShareCapture", "Screenshot saved to your folder...", ToolTipIcon.Info); });
            }
        }

        /// <summary>
        /// Runs on the UI thread, where Clipboard.SetText needs an STA thread. A failed worker or a
        /// null result leaves the previous link in place.
        /// </summary>
        private void ExtractUploadFinished(object sender, RunWorkerCompletedEventArgs e)
        {
            //Copy share link to textbox
            if (e.Error == null && e.Result != null)
            {
                // The same string goes to the read-only textbox and the clipboard.
                textShareLink.Text = (string)(e.Result);
                //Copy share link to clipboard
                Clipboard.SetText((string)(e.Result));
            }
        }

        private void picture3Nodes_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example/");
        }

        private void picture3Nodes_MouseHover(object sender, EventArgs e)
        {
            // Sets the cursor of the whole form, and MouseLeave restores the default.
            this.Cursor = Cursors.Hand;
        }

        private void picture3Nodes_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void StartCaptureThread(int monitorIndex)
        {
            // Index 0 is never checked, so the primary capture always proceeds. Example: with two
            // screens, index 1 passes and index 2 returns without capturing.
            if (monitorIndex > 0)
            {
                if (monitorIndex >= Screen.AllScreens.Length)
                    return;
            }

            // All three flags are set before the worker starts, so key events that arrive during
            // the capture see the new state.
            isCapturing = true;
            capturedWhilePrintScreenDown = printScreenDown;
            controlDownAtCapture = ctrlDown;
            BackgroundWorker worker = new BackgroundWorker();
            // Bound to the current mainFormInstance, which screenShotTaken replaces if it has been
            // disposed.
            worker.DoWork += new DoWorkEventHandler(mainFormInstance.CaptureScreenShot);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(screenShotTaken);
            // The monitor index reaches CaptureScreenShot as its DoWork argument.
            worker.RunWorkerAsync(monitorIndex);
        }

        private void updateTimer_Tick(object sender, EventArgs e)
        {
            // The designer enables this timer with Interval 1800000 ms, so a silent check runs
            // every 30 minutes.
            CheckForNewVersion(false);
        }

        /// <summary>
        /// reportNoUpdates is true only from the menu item. Start-up and timer checks stay silent
        /// unless an update exists.
        /// </summary>
        private void CheckForNewVersion(bool reportNoUpdates)
        {
            //Check for new versions...
            string assemblyVersion = this.GetType().Assembly.GetName().Version.ToString();
            bool updateExists = AutoUpdate.UpdateCheck(assemblyVersion);
            if (updateExists)
            {
                
                trayIcon.ShowBalloonTip(2000, "ShareCapture", "New version available! AutoUpdate in progress...", ToolTipIcon.Info);

                AutoUpdate.GetNewVersion();
            }
            else
            {
                if (reportNoUpdates)
                    trayIcon.ShowBalloonTip(2000, "ShareCapture", "There are no new updates", ToolTipIcon.Info);
            }
        }

        public static void ProgramExit()
        {
            // FromHandle returns null when no control has that handle, for example if the
            // constructor never stored one.
            optionsForm form = (optionsForm)optionsForm.FromHandle(optionsFormHandle);
            if (form != null)
                //Hide icon
                form.trayIcon.Visible = false;

            // Application.Exit closes forms with CloseReason.ApplicationExitCall, which
            // optionsForm_FormClosing lets through.
            Application.Exit();
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only one help window is kept: an open one is brought to the front instead of
            // creating another.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is helpForm)
                {
                    frm.Activate();
                    return;
                }
            }

            helpForm helpFrm = new helpForm();
            helpFrm.Show();

            

        }

        private void updatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckForNewVersion(true);
        }

    }
}
