/*
 * Marker type identifying main-theme dictionaries for ThemeSelector.
 */
using System.Windows;

namespace ControlCameraStabilization.Skins
{
    public class ThemeResourceDictionary : ResourceDictionary
    {
    }
}
