/*
 * Holds program-wide settings in static fields: Pmin and Pmax bounds per axis, encoder and frame
 * camera angle limits, accepted firmware version ranges, diagnostic switches and folder name
 * constants. LoadPIDSetting and LoadSystemSetting each read the same XML file from the
 * application's base directory and overwrite some of these fields in place. Any field the loaders
 * do not set keeps the default written here.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows;

namespace ControlCameraStabilization.Model
{
    public static class GlobalSettings
    {
        public static int RollPmin = 4;
        public static int RollPmax = 6;
        public static int TiltPmin = 20;
        public static int TiltPmax = 110;
        public static int PanPmin = 20;
        public static int PanPmax = 110;
        public static int MinEncoderLimit = -381;
        public static int MaxEncoderLimit = 381;

        /// <summary>
        /// These bounds are the full Int16 range, -32768 to 32767.
        /// </summary>
        public static int MinFrameCamAngle = -32768;
        public static int MaxFrameCamAngle = 32767;

        public static int OldestAllowedCoreFirmwareVersion = 20000;
        public static int NewestAllowedCoreFirmwareVersion = 20069;
        public static int FrameCamAngleStartVersion = 20064;
        public static int NewCalibEFOVersion = 20068;

        public static int OldestAllowedControlFirmwareVersion = 200;
        public static int NewestAllowedControlFirmwareVersion = 220;
        public static bool IsFrameCamAngleCoreVersion = false;

        public static bool DisableVersionChecks = false;
        public static bool ShowCmdInLog = false;
        public static bool EnableFirmwareDowngrade = false;
        /// <summary>
        /// Both fields are private, so outside code can only read them through the properties
        /// below; in this class only LoadSystemSetting assigns them.
        /// </summary>
        static bool _EnableFollowModeMix = false;
        static bool _DisableBatteryLevelCheck = false;

        public const string ZENVITIA_Div = "ZenviTia Systems";
        public const string ZENVITIA_Eeprom = "EEPROM";
        public const string ZENVITIA_Firmware = "Firmware";
        public const string ZENVITIA_Log = "Log Files";
        public const string ZENVITIA_Profiles = "Profiles";
        public static bool PanAvailable = false;

        /// <summary>
        /// The mode starts as Control, and EnableFollowModeMix depends on it.
        /// </summary>
        public static ZenviTiaMode CurrentZenviTiaMode = ZenviTiaMode.Control;
        public enum ZenviTiaMode { Control, Config };

        public static bool DisableBatteryLevelCheck
        {
            get { return _DisableBatteryLevelCheck; }
        }
        public static bool EnableFollowModeMix
        {
            // True only when the settings file enabled the mix and the mode is Config; in Control
            // mode it reads false whatever the file says.
            get { return _EnableFollowModeMix && CurrentZenviTiaMode == ZenviTiaMode.Config; }
        }

        /// <summary>
        /// Reads Pmin and Pmax for Roll, Pan and Tilt from the value element. int.TryParse writes 0
        /// when the text is not an integer, so a malformed entry replaces the default with 0
        /// instead of keeping it.
        /// </summary>
        public static void LoadPIDSetting()
        {
            try
            {
                string settingsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZenviTia Control.xml");
                // A missing file is not treated as an error: the method returns and the defaults
                // stay.
                if (File.Exists(settingsPath))
                {
                    XmlDocument Xml = new XmlDocument();
                    Xml.Load(settingsPath);
                    // An absolute path can match only the document element, so this loop runs once
                    // or not at all.
                    XmlNodeList xmlSettingsList = Xml.SelectNodes("/MaximaSettings");
                    foreach (XmlNode xmlNode in xmlSettingsList)
                    {
                        // The XmlNode indexer returns null for a missing child element, so the
                        // next member access throws and the catch below reports it; fields
                        // assigned before that point keep their new values.
                        XmlElement xPid = xmlNode["value"];
                        XmlElement xRoll = xPid["Roll"];
                        int.TryParse(xRoll["Pmin"].InnerText, out GlobalSettings.RollPmin);
                        int.TryParse(xRoll["Pmax"].InnerText, out GlobalSettings.RollPmax);

                        XmlElement xPan = xPid["Pan"];
                        int.TryParse(xPan["Pmin"].InnerText, out GlobalSettings.PanPmin);
                        int.TryParse(xPan["Pmax"].InnerText, out GlobalSettings.PanPmax);

                        XmlElement xTilt = xPid["Tilt"];
                        int.TryParse(xTilt["Pmin"].InnerText, out GlobalSettings.TiltPmin);
                        int.TryParse(xTilt["Pmax"].InnerText, out GlobalSettings.TiltPmax);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, from an unreadable file to a missing element, ends in the same
                // generic error dialog, with the full exception text passed along.
                App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
            }
        }

        /// <summary>
        /// Reads the boolean flags from SystemSettings in the same file; bool.TryParse accepts True
        /// or False in any case and sets false for anything else.
        /// </summary>
        public static void LoadSystemSetting()
        {
            try
            {
                string settingsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZenviTia Control.xml");
                if (File.Exists(settingsPath))
                {
                    XmlDocument Xml = new XmlDocument();
                    Xml.Load(settingsPath);
                    XmlNodeList xmlSettingsList = Xml.SelectNodes("/MaximaSettings");
                    foreach (XmlNode xmlNode in xmlSettingsList)
                    {
                        XmlElement xSystem = xmlNode["SystemSettings"];
                        bool.TryParse(xSystem["DisableVersionChecks"].InnerText, out GlobalSettings.DisableVersionChecks);
                        bool.TryParse(xSystem["ShowCmdInLog"].InnerText, out GlobalSettings.ShowCmdInLog);
                        bool.TryParse(xSystem["EnableFirmwareDowngrade"].InnerText, out GlobalSettings.EnableFirmwareDowngrade);
                        // The private fields can be written here because this code is inside the
                        // class.
                        bool.TryParse(xSystem["EnableFollowModeMix"].InnerText, out GlobalSettings._EnableFollowModeMix);
                        bool.TryParse(xSystem["DisableBatteryLevelCheck"].InnerText, out GlobalSettings._DisableBatteryLevelCheck);
                    }
                }
            }
            catch (Exception ex)
            {
                App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
            }
        }
    }
}
