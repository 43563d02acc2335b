namespace RenbeTo.HFI.Tools.CodeGenerator.Properties
{
    /// <summary>
    /// Application-scoped settings of the Code Generator; the paths are relative to the program
    /// folder (templates, libraries) or to the working folder (CSV settings file).
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("Templates")]
        public string SourcePath_PrjTemplates
        {
            get { return ((string)(this["SourcePath_PrjTemplates"])); }
        }

        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("Libraries")]
        public string DestPath_PrjLibraries
        {
            get { return ((string)(this["DestPath_PrjLibraries"])); }
        }

        /// <summary>
        /// Save_Config writes and Load_Config reads this file, so the CSV settings saved are the ones loaded.
        /// </summary>
        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("settings.ini")]
        public string PathConfigurationFile
        {
            get { return ((string)(this["PathConfigurationFile"])); }
        }
    }
}
