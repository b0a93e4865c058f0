using System;
using System.ComponentModel;
using System.Reflection;

namespace ControlCameraStabilization.Model.COMConnection
{
    public static class GlobalEnum
    {
        /// <summary>
        /// Stored as an int in the user settings (Standard = 0, Advanced = 1). The Description is
        /// the mode's caption, which TransparentGrid matches against its SelectedMode text.
        /// </summary>
        public enum ApplicationMode : int
        {
            [Description("Standard")]Standard = 0,
            [Description("Advanced")]Advanced = 1,
        }

        /// <summary>
        /// What a firmware update reports: every value but OK comes with an exception whose
        /// message is shown.
        /// </summary>
        public enum MUA_TYPE : int
        {
            [Description("The update was a success")]OK = 0,
            [Description("The file is not a firmware file")]NOT_CORRECT_FILE = 1,
            [Description("The device refused the firmware")]NOT_CORRECT_FIRMWARE = 2,
            [Description("The update did not complete")]UPDATE_FAILED = 3,
        }

        /// <summary>
        /// The Description attribute of an enum value, or its name where it has none.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }
    }
}
