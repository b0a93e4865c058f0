/*
 * Marker type that ThemeSelector uses to find replaceable dictionaries.
 */
using System.Windows;

namespace ControlCameraStabilization.Skins
{
    public class MyResourceDictionary : ResourceDictionary
    {
    }
}
