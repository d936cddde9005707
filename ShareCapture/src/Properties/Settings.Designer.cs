namespace ShareCapture.Properties
{
    using System.Configuration;

    /// <summary>
    /// The program's settings; PublicServer stands in App.config (ShareCapture.exe.config).
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The formats ExtractUpload saves; the Options combo lists them in this order.
        /// </summary>
        public enum ImageFormats
        {
            BMP,
            JPEG,
            PNG
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string FTPHost
        {
            get { return ((string)(this["FTPHost"])); }
            set { this["FTPHost"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("21")]
        public int FTPPort
        {
            get { return ((int)(this["FTPPort"])); }
            set { this["FTPPort"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("True")]
        public bool FTPPassive
        {
            get { return ((bool)(this["FTPPassive"])); }
            set { this["FTPPassive"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string FTPPath
        {
            get { return ((string)(this["FTPPath"])); }
            set { this["FTPPath"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string FTPUsername
        {
            get { return ((string)(this["FTPUsername"])); }
            set { this["FTPUsername"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string FTPPassword
        {
            get { return ((string)(this["FTPPassword"])); }
            set { this["FTPPassword"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("False")]
        public bool FTPUseUser
        {
            get { return ((bool)(this["FTPUseUser"])); }
            set { this["FTPUseUser"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("False")]
        public bool DeleteAfterUpload
        {
            get { return ((bool)(this["DeleteAfterUpload"])); }
            set { this["DeleteAfterUpload"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("False")]
        public bool IsPredefinedDir
        {
            get { return ((bool)(this["IsPredefinedDir"])); }
            set { this["IsPredefinedDir"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string SaveDirectory
        {
            get { return ((string)(this["SaveDirectory"])); }
            set { this["SaveDirectory"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("PNG")]
        public ImageFormats ImageFormat
        {
            get { return ((ImageFormats)(this["ImageFormat"])); }
            set { this["ImageFormat"] = value; }
        }

        /// <summary>
        /// Host (and port) of the public share and update server.
        /// </summary>
        [ApplicationScopedSetting()]
        [DefaultSettingValue("localhost:8080")]
        public string PublicServer
        {
            get { return ((string)(this["PublicServer"])); }
        }
    }
}
