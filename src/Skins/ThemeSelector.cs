/*
 * Attached properties that swap resource dictionaries on a FrameworkElement at runtime. Setting
 * MainThemeDictionary, MyThemeDictionary or RibbonWindowThemeDictionary to a Uri loads that
 * dictionary and replaces the matching merged dictionaries, and ColorDictionary sets the
 * MetroMainColor brush. The last loaded MyResourceDictionary and the last colour are kept in
 * static fields shared by all elements, so a colour set before or after the theme ends up in it.
 * Errors are shown in the splash screen's error dialog instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ControlCameraStabilization.Model;

namespace ControlCameraStabilization.Skins
{
    public class ThemeSelector : DependencyObject
    {

        /// <summary>
        /// The most recent dictionary built by ApplyMyTheme; ApplyColor writes the colour brush
        /// into it.
        /// </summary>
        private static MyResourceDictionary themeDictionary = null;
        /// <summary>
        /// The last colour given to ApplyColor. It is copied into every MyResourceDictionary loaded
        /// afterwards.
        /// </summary>
        private static MetroColor DictionaryColor = null;

        #region Themes

        #region MainThemeDictionary
        public static Uri GetMainThemeDictionary(DependencyObject obj)
        {
            return (Uri)obj.GetValue(MainThemeDictionaryProperty);
        }

        public static void SetMainThemeDictionary(DependencyObject obj, Uri value)
        {
            obj.SetValue(MainThemeDictionaryProperty, value);
        }

        public static readonly DependencyProperty MainThemeDictionaryProperty =
            DependencyProperty.RegisterAttached("MainThemeDictionary", typeof(Uri), typeof(ThemeSelector), new UIPropertyMetadata(null, MainThemeDictionaryChanged));


        /// <summary>
        /// Only FrameworkElement has the Resources collection these methods edit; on other objects
        /// the value is stored but has no effect.
        /// </summary>
        private static void MainThemeDictionaryChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (obj is FrameworkElement)
            {
                ApplyMainTheme(obj as FrameworkElement, GetMainThemeDictionary(obj));
            }
        }
        #endregion

        #region MyThemeDictionary
        public static Uri GetMyThemeDictionary(DependencyObject obj)
        {
            return (Uri)obj.GetValue(MyThemeDictionaryProperty);
        }

        public static void SetMyThemeDictionary(DependencyObject obj, Uri value)
        {
            obj.SetValue(MyThemeDictionaryProperty, value);
        }

        public static readonly DependencyProperty MyThemeDictionaryProperty =
            DependencyProperty.RegisterAttached("MyThemeDictionary", typeof(Uri), typeof(ThemeSelector), new UIPropertyMetadata(null, MyThemeDictionaryChanged));


        private static void MyThemeDictionaryChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (obj is FrameworkElement)
            {
                ApplyMyTheme(obj as FrameworkElement, GetMyThemeDictionary(obj));
            }
        }
        #endregion

        #region RibbonWindowThemeDictionary
        public static Uri GetRibbonWindowThemeDictionary(DependencyObject obj)
        {
            return (Uri)obj.GetValue(RibbonWindowThemeDictionaryProperty);
        }

        public static void SetRibbonWindowThemeDictionary(DependencyObject obj, Uri value)
        {
            obj.SetValue(RibbonWindowThemeDictionaryProperty, value);
        }

        public static readonly DependencyProperty RibbonWindowThemeDictionaryProperty =
            DependencyProperty.RegisterAttached("RibbonWindowThemeDictionary", typeof(Uri), typeof(ThemeSelector), new UIPropertyMetadata(null, RibbonWindowThemeDictionaryChanged));


        private static void RibbonWindowThemeDictionaryChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (obj is FrameworkElement)
            {
                ApplyTheme(obj as FrameworkElement, GetRibbonWindowThemeDictionary(obj));
            }
        }
        #endregion

        #region ColorDictionary
        public static MetroColor GetColorDictionary(DependencyObject obj)
        {
            return (MetroColor)obj.GetValue(ColorDictionaryProperty);
        }

        public static void SetColorDictionary(DependencyObject obj, MetroColor value)
        {
            obj.SetValue(ColorDictionaryProperty, value);
        }

        public static readonly DependencyProperty ColorDictionaryProperty =
            DependencyProperty.RegisterAttached("ColorDictionary", typeof(MetroColor), typeof(ThemeSelector), new UIPropertyMetadata(null, ColorDictionaryChanged));


        private static void ColorDictionaryChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (obj is FrameworkElement)
            {
                ApplyColor(obj as FrameworkElement, GetColorDictionary(obj));
            }
        }
        #endregion
        #endregion

        #region Private Queue Logic

        /// <summary>
        /// Inserts the new dictionary at index 0 and then removes every other
        /// ThemeResourceDictionary, so at most one remains. With a null Uri, dictionary stays null,
        /// every ThemeResourceDictionary differs from it, and all are removed.
        /// </summary>
        private static void ApplyMainTheme(FrameworkElement targetElement, Uri dictionaryUri)
        {

            if (targetElement == null)
                return;

            try
            {
                ThemeResourceDictionary dictionary = null;

                if (dictionaryUri != null)
                {
                    dictionary = new ThemeResourceDictionary() { Source = dictionaryUri };
                    targetElement.Resources.MergedDictionaries.Insert(0, dictionary);
                }

                // ToList takes a snapshot, because removing from the live collection while
                // enumerating it would throw.
                foreach (ThemeResourceDictionary res in targetElement.Resources.MergedDictionaries.OfType<ThemeResourceDictionary>().ToList())
                {
                    if (dictionary != res)
                    {
                        targetElement.Resources.MergedDictionaries.Remove(res);
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure while loading or merging is reported with the exception text instead
                // of being propagated into the property system.
                App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, exc.ToString());
            }
        }

        /// <summary>
        /// A null Uri leaves the element untouched here, unlike ApplyMainTheme, which treats it as
        /// a removal.
        /// </summary>
        private static void ApplyMyTheme(FrameworkElement targetElement, Uri dictionaryUri)
        {

            if (targetElement == null)
                return;

            try
            {

                if (dictionaryUri != null)
                {
                    themeDictionary = new MyResourceDictionary() { Source = dictionaryUri };

                    // The stored colour goes in before merging, so a colour chosen before the
                    // theme was loaded still takes effect.
                    if(DictionaryColor!=null)
                        themeDictionary["MetroMainColor"] = DictionaryColor.ColorBrush;


                    // Only dictionaries with an absolute Source are replaced; ones loaded from a
                    // relative Uri stay merged.
                    List<MyResourceDictionary> dictionaryList = targetElement.Resources.MergedDictionaries.OfType<MyResourceDictionary>().Where(dictionary => dictionary.Source.IsAbsoluteUri).ToList();

                    // index ends at the position of the last match after the earlier removals. For
                    // example, matches at 1 and 3 in [a, m1, b, m2] give [a, b], with the second
                    // found at 2, so the new dictionary lands at 2. With no match it is appended.
                    int index = -1;
                    foreach (MyResourceDictionary dictionary in dictionaryList)
                    {
                        index = targetElement.Resources.MergedDictionaries.IndexOf(dictionary);
                        targetElement.Resources.MergedDictionaries.Remove(dictionary);
                    }

                    if (index != -1)
                    {
                        targetElement.Resources.MergedDictionaries.Insert(index, themeDictionary);
                    }
                    else
                    {
                        targetElement.Resources.MergedDictionaries.Add(themeDictionary);
                    }

                }
            }
            catch (Exception exc)
            {
                App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, exc.ToString());
            }
        }

        /// <summary>
        /// Applies the same replace-in-place rule to every merged dictionary with an absolute
        /// Source. This includes subclasses such as ThemeResourceDictionary and
        /// MyResourceDictionary on the same element.
        /// </summary>
        private static void ApplyTheme(FrameworkElement targetElement, Uri dictionaryUri)
        {

            if (targetElement == null)
                return;

            try
            {
                ResourceDictionary dictionary = null;

                if (dictionaryUri != null)
                {
                    dictionary = new ResourceDictionary() { Source = dictionaryUri };

                    List<ResourceDictionary> dictionaryList = targetElement.Resources.MergedDictionaries.OfType<ResourceDictionary>().Where(item => item.Source != null && item.Source.IsAbsoluteUri).ToList();

                    int index = -1;
                    foreach (ResourceDictionary res in dictionaryList)
                    {
                        index = targetElement.Resources.MergedDictionaries.IndexOf(res);
                        targetElement.Resources.MergedDictionaries.Remove(res);
                    }

                    if (index != -1)
                    {
                        targetElement.Resources.MergedDictionaries.Insert(index, dictionary);
                    }
                    else
                    {
                        targetElement.Resources.MergedDictionaries.Add(dictionary);
                    }

                }
            }
            catch (Exception exc)
            {
                App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, exc.ToString());
            }
        }

        /// <summary>
        /// The colour is remembered even when no theme is loaded yet. A null colour clears the
        /// remembered one but leaves the current brush in themeDictionary as it is.
        /// </summary>
        private static void ApplyColor(FrameworkElement targetElement, MetroColor dictionaryColor)
        {

            if (targetElement == null)
                return;

            try
            {

                DictionaryColor = dictionaryColor;
                if(themeDictionary != null && dictionaryColor != null)
                    themeDictionary["MetroMainColor"] = dictionaryColor.ColorBrush;

            }
            catch (Exception exc)
            {
                App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, exc.ToString());
            }
        }


        #endregion


    }


}
