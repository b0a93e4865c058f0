/*
 * Keeps the user's UI and connection preferences and saves them as an XML file in the roaming
 * application data folder. The constructor sets defaults. LoadSetting overwrites them from the
 * file when it exists, and SaveSetting writes the current values back. Any failure in either
 * method is written to the log instead of being thrown.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace ControlCameraStabilization.Model
{
    [Serializable]
    public class Settings
    {
        /// <summary>
        /// The path is fixed by the constructor. XmlSerializer writes only public members, so the
        /// path is never stored in the settings file itself.
        /// </summary>
        [NonSerialized]
        private String path;

        public Settings()
        {
            path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenviTia Systems", "zenvitia.settings");
            StyleIndex = 1;
            ColorIndex = 3;
            TabletWidth = -1.0;
            TabletHeight = -1.0;
            // These defaults stay in effect whenever no settings file exists yet or loading fails.
            MaximaPort = "COM1";
        }

        public Settings(String maximaPort, int styleIndex, int colorIndex)
            : this()
        {
            MaximaPort = maximaPort;
            StyleIndex = styleIndex;
            ColorIndex = colorIndex;
        }

        public String MaximaPort { get; set; }

        public int StyleIndex { get; set; }
        public int ColorIndex { get; set; }

        public double TabletWidth { get; set; }
        public double TabletHeight { get; set; }

        public void SaveSetting()
        {
            try
            {
                String directory = Path.GetDirectoryName(path);
                // The folder is created on first save, so a later LoadSetting finds both the
                // folder and the file.
                if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
                XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                using (StreamWriter writer = new StreamWriter(path))
                {
                    serializer.Serialize(writer, this);
                }
            }
            catch (Exception e)
            {
                // Errors here go to the log, so save_logs.createLog must already have run for the
                // message to be written.
                save_logs.saveLog(e.ToString());
            }
        }

        public void LoadSetting()
        {
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(path))) return;
                // A missing folder or file is not an error. The method returns and the current
                // values stay unchanged.
                if (!File.Exists(path)) return;

                using (StreamReader reader = new StreamReader(path))
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(Settings));
                    // Deserialization builds a separate instance through the default constructor.
                    // Its five properties are then copied onto this object, so existing references
                    // to it see the loaded values.
                    Settings tmpSettings = (Settings)deserializer.Deserialize(reader);
                    if (tmpSettings != null)
                    {
                        MaximaPort = tmpSettings.MaximaPort;
                        StyleIndex = tmpSettings.StyleIndex;
                        ColorIndex = tmpSettings.ColorIndex;
                        TabletWidth = tmpSettings.TabletWidth;
                        TabletHeight = tmpSettings.TabletHeight;
                    }
                }
            }
            catch (Exception e)
            {
                save_logs.saveLog(e.ToString());
            }
        }
    }
}
