/*
 * Reads and writes a device profile as XML: per-axis joystick trim, end stops and roll set points,
 * plus per-axis notch and low-pass filter settings, all held in members this class inherits.
 * WriteXml emits an optional Header, then a Joystick section and a Filters section, each with
 * Roll, Tilt and Pan children. ReadXml walks the same tree with nested loops, one loop per nesting
 * level, matching element names in any letter case and parsing the text into the members it came
 * from. Tilt values map to the Pitch members and Pan values to the Yaw members in both directions.
 * The explicit IXmlSerializable members forward to the public methods, so XmlSerializer and direct
 * callers run the same code.
 */
using System;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Reflection;

namespace ControlCameraStabilization.Model
{
    /// <summary>
    /// The device profile
    /// </summary>
    [Serializable]
    [XmlRoot("Device")]
    public class DeviceProfileData : ProfileData, IXmlSerializable
    {
        /// <summary>
        /// XmlSerializer needs a parameterless constructor to create the object before it calls
        /// ReadXml.
        /// </summary>
        public DeviceProfileData() { }

        /// <summary>
        /// Passes the profile file name and description to the base constructor unchanged; no XML
        /// is read here.
        /// </summary>
        public DeviceProfileData(string profileFileName, string profileDesctription) : base(profileFileName, profileDesctription) { }

        /// <summary>
        /// Returning null is the expected answer for IXmlSerializable.GetSchema, so no schema
        /// validates a profile and element names are checked only by the string comparisons in
        /// ReadXml.
        /// </summary>
        public System.Xml.Schema.XmlSchema GetSchema() { return null; }

        /// <summary>
        /// Reads the XML document
        /// </summary>
        /// <param name="reader"></param>
        public void ReadXml(XmlReader reader)
        {
            // Skips the XML declaration, comments and whitespace so that LocalName refers to the
            // first element, which is the Device root when XmlSerializer calls this method.
            reader.MoveToContent(); // get into start element
            // Nothing is read unless the current element is named device in any letter case; for
            // any other element the method returns at once.
            if (reader.LocalName.ToLower() == "device" && reader.MoveToContent() == XmlNodeType.Element)
            {
                // Read Loop
                while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                {
                    // Every loop below follows one pattern: Read steps to the next node,
                    // MoveToContent skips whitespace, and the loop goes on only while that node is
                    // a start element, so reaching the parent's closing tag ends that level.
                    // ToLower makes the matches case-insensitive, so Roll as written by WriteXml
                    // matches roll.
                    string strName = reader.LocalName.ToLower();
                    #region Header
                    // The Header children are read only to move the reader past them; their text
                    // is not stored in any member.
                    if (strName == "header")
                    {
                        // An element name other than the three listed ends the header loop.
                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                        {
                            strName = reader.LocalName.ToLower();
                            // ReadString leaves the reader on the closing tag of the leaf element,
                            // so the next Read in the loop condition lands on the following
                            // sibling or on the parent's closing tag.
                            if (strName == "productname")
                                reader.ReadString();
                            else if (strName == "version")
                                reader.ReadString();
                            else if (strName == "checksum")
                                reader.ReadString();
                            else
                                break;
                        }
                    }
                    #endregion

                    #region Joystick
                    else if (strName == "joystick")
                    {
                        // Joystick holds one child per axis, named Roll, Tilt or Pan; any other
                        // name ends this loop.
                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                        {
                            strName = reader.LocalName.ToLower();
                            // Under Roll, Trim is a leaf value, while Limit, Endstop and Setpoint
                            // each hold a further pair of leaves.
                            if (strName == "roll")
                            {
                                while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                {
                                    strName = reader.LocalName.ToLower();
                                    if (strName == "trim")
                                    {
                                        // int.Parse throws FormatException for empty or
                                        // non-numeric text and OverflowException outside the Int32
                                        // range; nothing in this method catches either, so the
                                        // exception leaves ReadXml and any members already
                                        // assigned keep their new values.
                                        RC_Roll_Trim = int.Parse(reader.ReadString());
                                    }
                                    else if (strName == "limit")
                                    {
                                        // Limit stores Left into ENCODE_LIMIT_MIN_ROLL_CALC and
                                        // Right into ENCODE_LIMIT_MAX_ROLL_CALC, the same two
                                        // members that Endstop sets, so when a profile holds both
                                        // elements the one later in the file decides the values.
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            strName = reader.LocalName.ToLower();
                                            if (strName == "left")
                                                ENCODE_LIMIT_MIN_ROLL_CALC = int.Parse(reader.ReadString());
                                            else if (strName == "right")
                                                ENCODE_LIMIT_MAX_ROLL_CALC = int.Parse(reader.ReadString());
                                            else
                                                break;
                                        }
                                    }
                                    else if (strName == "endstop")
                                    {
                                        // Endstop is the form WriteXml produces; its Min and Max
                                        // feed the same members as Limit's Left and Right.
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            strName = reader.LocalName.ToLower();
                                            if (strName == "min")
                                                ENCODE_LIMIT_MIN_ROLL_CALC = int.Parse(reader.ReadString());
                                            else if (strName == "max")
                                                ENCODE_LIMIT_MAX_ROLL_CALC = int.Parse(reader.ReadString());
                                            else
                                                break;
                                        }
                                    }
                                    else if (strName == "setpoint")
                                    {
                                        // Set points are read only under Roll, as WriteXml writes
                                        // them only there; Min goes to RC_Roll_Min_Angle and Max
                                        // to RC_Roll_Max_Angle.
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            strName = reader.LocalName.ToLower();
                                            if (strName == "min")
                                                RC_Roll_Min_Angle = int.Parse(reader.ReadString());
                                            else if (strName == "max")
                                                RC_Roll_Max_Angle = int.Parse(reader.ReadString());
                                            else
                                                break;
                                        }
                                    }
                                    else
                                        break;
                                }
                            }
                            else if (strName == "tilt")
                            {
                                // Tilt follows the Roll layout with no Setpoint branch, and its
                                // values go to the Pitch members.
                                while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                {
                                    strName = reader.LocalName.ToLower();
                                    if (strName == "trim")
                                    {
                                        RC_Pitch_Trim = int.Parse(reader.ReadString());
                                    }
                                    else if (strName == "limit")
                                    {
                                        // For tilt the Limit children are named Top and Bottom
                                        // instead of Left and Right.
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            strName = reader.LocalName.ToLower();
                                            // Top sets ENCODE_LIMIT_MIN_PITCH_CALC and Bottom sets
                                            // ENCODE_LIMIT_MAX_PITCH_CALC, the same members that
                                            // Endstop's Min and Max set below.
                                            if (strName == "top")
                                                ENCODE_LIMIT_MIN_PITCH_CALC = int.Parse(reader.ReadString());
                                            else if (strName == "bottom")
                                                ENCODE_LIMIT_MAX_PITCH_CALC = int.Parse(reader.ReadString());
                                            else
                                                break;
                                        }
                                    }
                                    else if (strName == "endstop")
                                    {
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            strName = reader.LocalName.ToLower();
                                            if (strName == "min")
                                                ENCODE_LIMIT_MIN_PITCH_CALC = int.Parse(reader.ReadString());
                                            else if (strName == "max")
                                                ENCODE_LIMIT_MAX_PITCH_CALC = int.Parse(reader.ReadString());
                                            else
                                                break;
                                        }
                                    }
                                    else
                                        break;
                                }
                            }
                            else if (strName == "pan")
                            {
                                // Pan has the same layout as Tilt and stores into the Yaw members.
                                while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                {
                                    strName = reader.LocalName.ToLower();
                                    if (strName == "trim")
                                    {
                                        RC_Yaw_Trim = int.Parse(reader.ReadString());
                                    }
                                    else if (strName == "limit")
                                    {
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            strName = reader.LocalName.ToLower();
                                            // Left and Right set the Yaw minimum and maximum, the
                                            // same pair that Endstop sets.
                                            if (strName == "left")
                                                ENCODE_LIMIT_MIN_YAW_CALC = int.Parse(reader.ReadString());
                                            else if (strName == "right")
                                                ENCODE_LIMIT_MAX_YAW_CALC = int.Parse(reader.ReadString());
                                            else
                                                break;
                                        }
                                    }
                                    else if (strName == "endstop")
                                    {
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            strName = reader.LocalName.ToLower();
                                            if (strName == "min")
                                                ENCODE_LIMIT_MIN_YAW_CALC = int.Parse(reader.ReadString());
                                            else if (strName == "max")
                                                ENCODE_LIMIT_MAX_YAW_CALC = int.Parse(reader.ReadString());
                                            else
                                                break;
                                        }
                                    }
                                    else
                                        break;
                                }
                            }
                            else
                                break;
                        }
                    }
                    #endregion

                    #region Filters
                    else if (strName == "filters")
                    {
                        // Each axis under Filters may hold a Notch element with Mode, Frequency
                        // and Width and a Lowpass element with Mode and Frequency.
                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                        {
                            strName = reader.LocalName.ToLower();
                            if (strName == "roll")
                            {
                                while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                {
                                    strName = reader.LocalName.ToLower();
                                    if (strName == "notch")
                                    {
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            strName = reader.LocalName.ToLower();
                                            // Mode becomes true only when its text is on in any
                                            // letter case; Off, empty text or any other word gives
                                            // false, so unlike the numeric leaves a bad mode never
                                            // throws.
                                            if (strName == "mode")
                                                Filter_Roll_Enabled1 = reader.ReadString().ToLower() == "on";
                                            else if (strName == "frequency")
                                                Filter_Roll_Freq1 = int.Parse(reader.ReadString());
                                            else if (strName == "width")
                                                Filter_Roll_Width1 = int.Parse(reader.ReadString());
                                            else
                                                break;
                                        }
                                    }
                                    else if (strName == "lowpass")
                                    {
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            strName = reader.LocalName.ToLower();
                                            // The low-pass branch has no Width; an unexpected
                                            // child such as Width ends this loop.
                                            if (strName == "mode")
                                                Filter_Low_pass_Roll_Enabled = reader.ReadString().ToLower() == "on";
                                            else if (strName == "frequency")
                                                Filter_Low_pass_Roll_Freq = int.Parse(reader.ReadString());
                                            else
                                                break;
                                        }
                                    }
                                    else
                                        break;
                                }
                            }
                            else if (strName == "tilt")
                            {
                                while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                {
                                    strName = reader.LocalName.ToLower();
                                    // Tilt filter values go to the Pitch notch members, suffixed 1
                                    // like their roll counterparts.
                                    if (strName == "notch")
                                    {
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            strName = reader.LocalName.ToLower();
                                            if (strName == "mode")
                                                Filter_Pitch_Enabled1 = reader.ReadString().ToLower() == "on";
                                            else if (strName == "frequency")
                                                Filter_Pitch_Freq1 = int.Parse(reader.ReadString());
                                            else if (strName == "width")
                                                Filter_Pitch_Width1 = int.Parse(reader.ReadString());
                                            else
                                                break;
                                        }
                                    }
                                    else if (strName == "lowpass")
                                    {
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            strName = reader.LocalName.ToLower();
                                            // Same on rule as the other modes: only on, in any
                                            // case, enables the tilt low-pass filter.
                                            if (strName == "mode")
                                                Filter_Low_pass_Pitch_Enabled = reader.ReadString().ToLower() == "on";
                                            else if (strName == "frequency")
                                                Filter_Low_pass_Pitch_Freq = int.Parse(reader.ReadString());
                                            else
                                                break;
                                        }
                                    }
                                    else
                                        break;
                                }
                            }
                            else if (strName == "pan")
                            {
                                while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                {
                                    strName = reader.LocalName.ToLower();
                                    // Pan filter values go to the Yaw members.
                                    if (strName == "notch")
                                    {
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            strName = reader.LocalName.ToLower();
                                            if (strName == "mode")
                                                Filter_Yaw_Enabled1 = reader.ReadString().ToLower() == "on";
                                            else if (strName == "frequency")
                                                Filter_Yaw_Freq1 = int.Parse(reader.ReadString());
                                            else if (strName == "width")
                                                Filter_Yaw_Width1 = int.Parse(reader.ReadString());
                                            else
                                                break;
                                        }
                                    }
                                    else if (strName == "lowpass")
                                    {
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            strName = reader.LocalName.ToLower();
                                            if (strName == "mode")
                                                Filter_Low_pass_Yaw_Enabled = reader.ReadString().ToLower() == "on";
                                            else if (strName == "frequency")
                                                Filter_Low_pass_Yaw_Freq = int.Parse(reader.ReadString());
                                            else
                                                break;
                                        }
                                    }
                                    else
                                        break;
                                }
                            }
                            else
                                break;
                        }
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Write the device profile
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            // The Header block is written only when the base WriteChecksum flag is set; ReadXml
            // accepts profiles with or without it.
            if (base.WriteChecksum)
            {
                writer.WriteStartElement("Header");
                // ProductName comes from the executing assembly's title attribute through
                // GetExecutingAssemblyAttribute, and Version from that assembly's version, so both
                // describe the program that saved the file.
                writer.WriteElementString("ProductName", GetExecutingAssemblyAttribute<AssemblyTitleAttribute>(a => a.Title));
                writer.WriteElementString("Version", Assembly.GetExecutingAssembly().GetName().Version.ToString());
                writer.WriteElementString("Checksum", string.Empty);
                writer.WriteEndElement();
            }

            // XmlSerializer writes the Device start tag named by XmlRoot before calling this
            // method and closes it afterwards, so only the child sections are written here.
            writer.WriteStartElement("Joystick");
                writer.WriteStartElement("Roll");
                writer.WriteElementString("Trim", RC_Roll_Trim.ToString());
                    // Limits are always written in Endstop form; the Limit element that ReadXml
                    // also accepts is never produced by this method.
                    writer.WriteStartElement("Endstop");
                    writer.WriteElementString("Min", ENCODE_LIMIT_MIN_ROLL_CALC.ToString());
                    writer.WriteElementString("Max", ENCODE_LIMIT_MAX_ROLL_CALC.ToString());
                    writer.WriteEndElement();
                    // Roll is the only axis given a Setpoint section, matching the single Setpoint
                    // branch in ReadXml.
                    writer.WriteStartElement("Setpoint");
                    writer.WriteElementString("Min", RC_Roll_Min_Angle.ToString());
                    writer.WriteElementString("Max", RC_Roll_Max_Angle.ToString());
                    writer.WriteEndElement();
                writer.WriteEndElement();
                // Tilt is written from the Pitch members and has only Trim and Endstop.
                writer.WriteStartElement("Tilt");
                writer.WriteElementString("Trim", RC_Pitch_Trim.ToString());
                    writer.WriteStartElement("Endstop");
                    writer.WriteElementString("Min", ENCODE_LIMIT_MIN_PITCH_CALC.ToString());
                    writer.WriteElementString("Max", ENCODE_LIMIT_MAX_PITCH_CALC.ToString());
                    writer.WriteEndElement();                  
                writer.WriteEndElement();
                // Pan is written from the Yaw members, in the same shape as Tilt.
                writer.WriteStartElement("Pan");
                writer.WriteElementString("Trim", RC_Yaw_Trim.ToString());
                    writer.WriteStartElement("Endstop");
                    writer.WriteElementString("Min", ENCODE_LIMIT_MIN_YAW_CALC.ToString());
                    writer.WriteElementString("Max", ENCODE_LIMIT_MAX_YAW_CALC.ToString());
                    writer.WriteEndElement();      
                writer.WriteEndElement();
            writer.WriteEndElement();

            // Filters are written in the order Roll, Tilt, Pan, each with Notch before Lowpass,
            // the order ReadXml also handles.
            writer.WriteStartElement("Filters");
                writer.WriteStartElement("Roll");
                    writer.WriteStartElement("Notch");
                    // Mode is written as On or Off; ReadXml turns On back into true and Off into
                    // false.
                    writer.WriteElementString("Mode", Filter_Roll_Enabled1.Value ? "On" : "Off");
                    writer.WriteElementString("Frequency", Filter_Roll_Freq1.ToString());
                    writer.WriteElementString("Width", Filter_Roll_Width1.ToString());
                    writer.WriteEndElement();
                    writer.WriteStartElement("Lowpass");
                    writer.WriteElementString("Mode", Filter_Low_pass_Roll_Enabled.Value ? "On" : "Off");
                    writer.WriteElementString("Frequency", Filter_Low_pass_Roll_Freq.ToString());
                    writer.WriteEndElement();              
                writer.WriteEndElement();
                writer.WriteStartElement("Tilt");
                    writer.WriteStartElement("Notch");
                    // Tilt filter values come from the Pitch members.
                    writer.WriteElementString("Mode", Filter_Pitch_Enabled1.Value ? "On" : "Off");
                    writer.WriteElementString("Frequency", Filter_Pitch_Freq1.ToString());
                    writer.WriteElementString("Width", Filter_Pitch_Width1.ToString());
                    writer.WriteEndElement();
                    writer.WriteStartElement("Lowpass");
                    writer.WriteElementString("Mode", Filter_Low_pass_Pitch_Enabled.Value ? "On" : "Off");
                    writer.WriteElementString("Frequency", Filter_Low_pass_Pitch_Freq.ToString());
                    writer.WriteEndElement();              
                writer.WriteEndElement();
                writer.WriteStartElement("Pan");
                    writer.WriteStartElement("Notch");
                    // Pan filter values come from the Yaw members.
                    writer.WriteElementString("Mode", Filter_Yaw_Enabled1.Value ? "On" : "Off");
                    writer.WriteElementString("Frequency", Filter_Yaw_Freq1.ToString());
                    writer.WriteElementString("Width", Filter_Yaw_Width1.ToString());
                    writer.WriteEndElement();
                    writer.WriteStartElement("Lowpass");
                    writer.WriteElementString("Mode", Filter_Low_pass_Yaw_Enabled.Value ? "On" : "Off");
                    writer.WriteElementString("Frequency", Filter_Low_pass_Yaw_Freq.ToString());
                    writer.WriteEndElement();              
                writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Each explicit interface member forwards to the public method of the same name, so calls
        /// through IXmlSerializable and direct calls behave the same.
        /// </summary>
        XmlSchema IXmlSerializable.GetSchema() { return GetSchema(); }

        /// <summary>
        /// XmlSerializer reaches ReadXml through this member when it deserializes a Device element.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader) { ReadXml(reader); }

        /// <summary>
        /// XmlSerializer reaches WriteXml through this member when it serializes the object.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer) { WriteXml(writer); }
    }
}
