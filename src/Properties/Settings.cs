using System.Configuration;

namespace ControlCameraStabilization.Properties
{
    /// <summary>
    /// The user settings, kept per user by the .NET settings provider.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The application mode as GlobalEnum.ApplicationMode stores it: 0 Standard, 1 Advanced.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int SelectedApplicationMode
        {
            get { return (int)this["SelectedApplicationMode"]; }
            set { this["SelectedApplicationMode"] = value; }
        }
    }
}
