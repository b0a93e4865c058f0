/*
 * Checks that what SaveSetting writes comes back through LoadSetting, using the real per-user
 * settings file under ApplicationData. The test keeps that file's bytes, deletes it so the
 * defaults load, saves with one instance, loads into another and puts the file back as it found
 * it.
 */
using System;
using System.IO;
using ControlCameraStabilization.Model;
using Xunit;

namespace ControlCameraStabilization.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsAreLoadedAgain()
        {
            // The settings file of this user, which the test puts back as it found it.
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenviTia Systems", "zenvitia.settings");
            byte[] before = File.Exists(file) ? File.ReadAllBytes(file) : null;
            try
            {
                if (before != null) File.Delete(file);
                Settings loaded = new Settings();
                loaded.LoadSetting();
                Assert.Equal("COM1", loaded.MaximaPort);
                Assert.Equal(1, loaded.StyleIndex);

                // The constructor takes the port, the style index and the colour index, which the
                // assertions below read back in that order.
                Settings saved = new Settings("/dev/pts/7", 2, 5) { TabletWidth = 800, TabletHeight = 600 };
                saved.SaveSetting();

                loaded.LoadSetting();
                Assert.Equal("/dev/pts/7", loaded.MaximaPort);
                Assert.Equal(2, loaded.StyleIndex);
                Assert.Equal(5, loaded.ColorIndex);
                Assert.Equal(800, loaded.TabletWidth);
                Assert.Equal(600, loaded.TabletHeight);
            }
            finally
            {
                // When no file existed before, the one this test saved is deleted, so the user is
                // left as before.
                if (before != null) File.WriteAllBytes(file, before);
                else File.Delete(file);
            }
        }
    }
}
