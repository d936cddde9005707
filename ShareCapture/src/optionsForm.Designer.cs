namespace ShareCapture
{
    partial class optionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(optionsForm));
            this.checkStartup = new System.Windows.Forms.CheckBox();
            this.checkDelete = new System.Windows.Forms.CheckBox();
            this.groupFtp = new System.Windows.Forms.GroupBox();
            this.checkPassive = new System.Windows.Forms.CheckBox();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.textUsername = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUsername = new System.Windows.Forms.Label();
            this.textPath = new System.Windows.Forms.TextBox();
            this.labelPath = new System.Windows.Forms.Label();
            this.textPort = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.textHost = new System.Windows.Forms.TextBox();
            this.labelHost = new System.Windows.Forms.Label();
            this.textShareLink = new System.Windows.Forms.TextBox();
            this.labelShareLink = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.checkCustomDir = new System.Windows.Forms.CheckBox();
            this.textCustomPath = new System.Windows.Forms.TextBox();
            this.buttonChooseDir = new System.Windows.Forms.Button();
            this.comboImageFormat = new System.Windows.Forms.ComboBox();
            this.labelImageFormat = new System.Windows.Forms.Label();
            this.checkUser = new System.Windows.Forms.CheckBox();
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.trayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.updatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.picture3Nodes = new System.Windows.Forms.PictureBox();
            this.pictureLogo = new System.Windows.Forms.PictureBox();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.groupFtp.SuspendLayout();
            this.trayMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture3Nodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // checkStartup
            // 
            this.checkStartup.AutoSize = true;
            this.checkStartup.Location = new System.Drawing.Point(20, 133);
            this.checkStartup.Name = "checkStartup";
            this.checkStartup.Size = new System.Drawing.Size(128, 17);
            this.checkStartup.TabIndex = 0;
            this.checkStartup.Text = "Run at system startup";
            this.checkStartup.UseVisualStyleBackColor = true;
            // 
            // checkDelete
            // 
            this.checkDelete.AutoSize = true;
            this.checkDelete.Location = new System.Drawing.Point(20, 156);
            this.checkDelete.Name = "checkDelete";
            this.checkDelete.Size = new System.Drawing.Size(147, 17);
            this.checkDelete.TabIndex = 1;
            this.checkDelete.Text = "Delete image after upload";
            this.checkDelete.UseVisualStyleBackColor = true;
            // 
            // groupFtp
            // 
            this.groupFtp.Controls.Add(this.checkPassive);
            this.groupFtp.Controls.Add(this.textPassword);
            this.groupFtp.Controls.Add(this.textUsername);
            this.groupFtp.Controls.Add(this.labelPassword);
            this.groupFtp.Controls.Add(this.labelUsername);
            this.groupFtp.Controls.Add(this.textPath);
            this.groupFtp.Controls.Add(this.labelPath);
            this.groupFtp.Controls.Add(this.textPort);
            this.groupFtp.Controls.Add(this.labelPort);
            this.groupFtp.Controls.Add(this.textHost);
            this.groupFtp.Controls.Add(this.labelHost);
            this.groupFtp.Location = new System.Drawing.Point(264, 110);
            this.groupFtp.Name = "groupFtp";
            this.groupFtp.Size = new System.Drawing.Size(324, 162);
            this.groupFtp.TabIndex = 3;
            this.groupFtp.TabStop = false;
            this.groupFtp.Text = "User FTP";
            // 
            // checkPassive
            // 
            this.checkPassive.AutoSize = true;
            this.checkPassive.Location = new System.Drawing.Point(205, 55);
            this.checkPassive.Name = "checkPassive";
            this.checkPassive.Size = new System.Drawing.Size(113, 17);
            this.checkPassive.TabIndex = 10;
            this.checkPassive.Text = "Use passive mode";
            this.checkPassive.UseVisualStyleBackColor = true;
            // 
            // textPassword
            // 
            this.textPassword.Location = new System.Drawing.Point(94, 130);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(214, 20);
            this.textPassword.TabIndex = 9;
            // 
            // textUsername
            // 
            this.textUsername.Location = new System.Drawing.Point(94, 104);
            this.textUsername.Name = "textUsername";
            this.textUsername.Size = new System.Drawing.Size(214, 20);
            this.textUsername.TabIndex = 8;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(29, 133);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(59, 13);
            this.labelPassword.TabIndex = 7;
            this.labelPassword.Text = "Password: ";
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new System.Drawing.Point(27, 107);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new System.Drawing.Size(61, 13);
            this.labelUsername.TabIndex = 6;
            this.labelUsername.Text = "Username: ";
            // 
            // textPath
            // 
            this.textPath.Location = new System.Drawing.Point(94, 78);
            this.textPath.Name = "textPath";
            this.textPath.Size = new System.Drawing.Size(214, 20);
            this.textPath.TabIndex = 5;
            // 
            // labelPath
            // 
            this.labelPath.AutoSize = true;
            this.labelPath.Location = new System.Drawing.Point(10, 81);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(78, 13);
            this.labelPath.TabIndex = 4;
            this.labelPath.Text = "Webroot path: ";
            // 
            // textPort
            // 
            this.textPort.Location = new System.Drawing.Point(94, 52);
            this.textPort.Name = "textPort";
            this.textPort.Size = new System.Drawing.Size(90, 20);
            this.textPort.TabIndex = 3;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(53, 56);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(32, 13);
            this.labelPort.TabIndex = 2;
            this.labelPort.Text = "Port: ";
            // 
            // textHost
            // 
            this.textHost.Location = new System.Drawing.Point(94, 26);
            this.textHost.Name = "textHost";
            this.textHost.Size = new System.Drawing.Size(214, 20);
            this.textHost.TabIndex = 1;
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.Location = new System.Drawing.Point(53, 29);
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new System.Drawing.Size(35, 13);
            this.labelHost.TabIndex = 0;
            this.labelHost.Text = "Host: ";
            // 
            // textShareLink
            // 
            this.textShareLink.Location = new System.Drawing.Point(91, 292);
            this.textShareLink.Name = "textShareLink";
            this.textShareLink.ReadOnly = true;
            this.textShareLink.Size = new System.Drawing.Size(497, 20);
            this.textShareLink.TabIndex = 4;
            this.textShareLink.GotFocus += new System.EventHandler(this.textShareLink_GotFocus);
            this.textShareLink.Leave += new System.EventHandler(this.textShareLink_Leave);
            this.textShareLink.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textShareLink_MouseUp);
            // 
            // labelShareLink
            // 
            this.labelShareLink.AutoSize = true;
            this.labelShareLink.Location = new System.Drawing.Point(13, 295);
            this.labelShareLink.Name = "labelShareLink";
            this.labelShareLink.Size = new System.Drawing.Size(72, 13);
            this.labelShareLink.TabIndex = 5;
            this.labelShareLink.Text = "Sharing Link: ";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(395, 329);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(89, 37);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "Save";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(499, 329);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(89, 37);
            this.buttonClose.TabIndex = 7;
            this.buttonClose.Text = "Minimize to tray";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // checkCustomDir
            // 
            this.checkCustomDir.AutoSize = true;
            this.checkCustomDir.Location = new System.Drawing.Point(20, 179);
            this.checkCustomDir.Name = "checkCustomDir";
            this.checkCustomDir.Size = new System.Drawing.Size(189, 17);
            this.checkCustomDir.TabIndex = 8;
            this.checkCustomDir.Text = "Custom directory for saving images";
            this.checkCustomDir.UseVisualStyleBackColor = true;
            this.checkCustomDir.CheckedChanged += new System.EventHandler(this.checkCustomDir_CheckedChanged);
            // 
            // textCustomPath
            // 
            this.textCustomPath.Location = new System.Drawing.Point(40, 202);
            this.textCustomPath.Name = "textCustomPath";
            this.textCustomPath.ReadOnly = true;
            this.textCustomPath.Size = new System.Drawing.Size(145, 20);
            this.textCustomPath.TabIndex = 9;
            // 
            // buttonChooseDir
            // 
            this.buttonChooseDir.Location = new System.Drawing.Point(191, 201);
            this.buttonChooseDir.Name = "buttonChooseDir";
            this.buttonChooseDir.Size = new System.Drawing.Size(53, 20);
            this.buttonChooseDir.TabIndex = 10;
            this.buttonChooseDir.Text = "Choose";
            this.buttonChooseDir.UseVisualStyleBackColor = true;
            this.buttonChooseDir.Click += new System.EventHandler(this.buttonChooseDir_Click);
            // 
            // comboImageFormat
            // 
            this.comboImageFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboImageFormat.FormattingEnabled = true;
            this.comboImageFormat.Location = new System.Drawing.Point(100, 230);
            this.comboImageFormat.Name = "comboImageFormat";
            this.comboImageFormat.Size = new System.Drawing.Size(121, 21);
            this.comboImageFormat.TabIndex = 11;
            // 
            // labelImageFormat
            // 
            this.labelImageFormat.AutoSize = true;
            this.labelImageFormat.Location = new System.Drawing.Point(20, 233);
            this.labelImageFormat.Name = "labelImageFormat";
            this.labelImageFormat.Size = new System.Drawing.Size(77, 13);
            this.labelImageFormat.TabIndex = 12;
            this.labelImageFormat.Text = "Image Format: ";
            // 
            // checkUser
            // 
            this.checkUser.AutoSize = true;
            this.checkUser.Location = new System.Drawing.Point(20, 110);
            this.checkUser.Name = "checkUser";
            this.checkUser.Size = new System.Drawing.Size(91, 17);
            this.checkUser.TabIndex = 13;
            this.checkUser.Text = "Use user FTP";
            this.checkUser.UseVisualStyleBackColor = true;
            this.checkUser.CheckedChanged += new System.EventHandler(this.checkUser_CheckedChanged);
            // 
            // trayIcon
            // 
            this.trayIcon.ContextMenuStrip = this.trayMenu;
            this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("trayIcon.Icon")));
            this.trayIcon.Text = "Share Capture";
            this.trayIcon.Visible = true;
            this.trayIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trayIcon_MouseUp);
            // 
            // trayMenu
            // 
            this.trayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updatesToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.trayMenu.Name = "trayMenu";
            this.trayMenu.Size = new System.Drawing.Size(171, 120);
            // 
            // updatesToolStripMenuItem
            // 
            this.updatesToolStripMenuItem.Image = global::ShareCapture.Properties.Resources.checkupdates;
            this.updatesToolStripMenuItem.Name = "updatesToolStripMenuItem";
            this.updatesToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.updatesToolStripMenuItem.Text = "Check for updates";
            this.updatesToolStripMenuItem.Click += new System.EventHandler(this.updatesToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Image = global::ShareCapture.Properties.Resources.help;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Image = global::ShareCapture.Properties.Resources.options;
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(167, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = global::ShareCapture.Properties.Resources.quit;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // picture3Nodes
            // 
            this.picture3Nodes.Image = global::ShareCapture.Properties.Resources._bravalor_logo;
            this.picture3Nodes.Location = new System.Drawing.Point(16, 329);
            this.picture3Nodes.Name = "picture3Nodes";
            this.picture3Nodes.Size = new System.Drawing.Size(136, 36);
            this.picture3Nodes.TabIndex = 15;
            this.picture3Nodes.TabStop = false;
            this.picture3Nodes.MouseLeave += new System.EventHandler(this.picture3Nodes_MouseLeave);
            this.picture3Nodes.Click += new System.EventHandler(this.picture3Nodes_Click);
            this.picture3Nodes.MouseHover += new System.EventHandler(this.picture3Nodes_MouseHover);
            // 
            // pictureLogo
            // 
            this.pictureLogo.Image = global::ShareCapture.Properties.Resources.sharecapture;
            this.pictureLogo.Location = new System.Drawing.Point(20, 20);
            this.pictureLogo.Name = "pictureLogo";
            this.pictureLogo.Size = new System.Drawing.Size(242, 58);
            this.pictureLogo.TabIndex = 14;
            this.pictureLogo.TabStop = false;
            // 
            // updateTimer
            // 
            this.updateTimer.Enabled = true;
            this.updateTimer.Interval = 1800000;
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // optionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(607, 378);
            this.Controls.Add(this.pictureLogo);
            this.Controls.Add(this.picture3Nodes);
            this.Controls.Add(this.checkUser);
            this.Controls.Add(this.labelImageFormat);
            this.Controls.Add(this.comboImageFormat);
            this.Controls.Add(this.buttonChooseDir);
            this.Controls.Add(this.textCustomPath);
            this.Controls.Add(this.checkCustomDir);
            this.Controls.Add(this.labelShareLink);
            this.Controls.Add(this.textShareLink);
            this.Controls.Add(this.groupFtp);
            this.Controls.Add(this.checkDelete);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.checkStartup);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "optionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ShareCapture Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.optionsForm_FormClosing);
            this.groupFtp.ResumeLayout(false);
            this.groupFtp.PerformLayout();
            this.trayMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picture3Nodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkStartup;
        private System.Windows.Forms.CheckBox checkDelete;
        private System.Windows.Forms.GroupBox groupFtp;
        private System.Windows.Forms.TextBox textPort;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.TextBox textHost;
        private System.Windows.Forms.Label labelHost;
        private System.Windows.Forms.TextBox textShareLink;
        private System.Windows.Forms.Label labelShareLink;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.CheckBox checkCustomDir;
        private System.Windows.Forms.TextBox textCustomPath;
        private System.Windows.Forms.Button buttonChooseDir;
        private System.Windows.Forms.ComboBox comboImageFormat;
        private System.Windows.Forms.Label labelImageFormat;
        private System.Windows.Forms.TextBox textPath;
        private System.Windows.Forms.Label labelPath;
        private System.Windows.Forms.TextBox textPassword;
        private System.Windows.Forms.TextBox textUsername;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelUsername;
        private System.Windows.Forms.CheckBox checkPassive;
        private System.Windows.Forms.CheckBox checkUser;
        private System.Windows.Forms.PictureBox pictureLogo;
        private System.Windows.Forms.ContextMenuStrip trayMenu;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.PictureBox picture3Nodes;
        private System.Windows.Forms.Timer updateTimer;
        public System.Windows.Forms.NotifyIcon trayIcon;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updatesToolStripMenuItem;
    }
}
