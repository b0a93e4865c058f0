using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ControlCameraStabilization.Model;

namespace ControlCameraStabilization.Skins
{
    public static class TemporaryObject
    {
        /// <summary>
        /// Builds one MetroColor per key in Skins/ColorDictionary.xaml, named by that key, in the
        /// keys' order by name, so that a saved ColorIndex picks the same colour at the next start.
        /// An entry that is not a Brush gets a null brush.
        /// </summary>
        public static List<MetroColor> CreateColorList()
        {
            List<MetroColor> colorList = new List<MetroColor>();
            ResourceDictionary colorDictionary = new ResourceDictionary() { Source = new Uri("Skins/ColorDictionary.xaml", UriKind.RelativeOrAbsolute) };

            foreach (var colorKey in colorDictionary.Keys.Cast<object>().OrderBy(key => key.ToString(), StringComparer.Ordinal))
            {

                Brush colorBrush = colorDictionary[colorKey] as Brush;
                colorList.Add(new MetroColor(colorKey.ToString(), colorBrush));

            }

            return colorList;
        }

    }
}
