/*
 * Reads and writes the encoder calibration profile as XML, using custom IXmlSerializable code in
 * place of the serializer's reflection over members. ReadXml walks the document by hand, nesting
 * one loop per level: root, then section, then axis, then value. It stores only the integer
 * encoder values and skips past the header text. WriteXml emits the same element names that
 * ReadXml compares against in lowercase, so a written profile reads back into the same Roll, Tilt
 * and Pan fields. The root "Sensors" element comes from the XmlRoot attribute, which XmlSerializer
 * applies around WriteXml output.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows;

namespace ControlCameraStabilization.Model
{
    /// <summary>
    /// Wide class for sensors profile file serialization/deserialization. 
    /// XML device configuration file format looks as follows:
    /// 
    /// <Sensors>
    /// 
    ///   <Header>
    ///     <ProductName>ZenviTia Control</ProductName>
    ///     <Version>2.5.73.0</Version>
    ///     <Checksum>891BC62D745F2E2A29DE28EB3FAE94EA8A8125F9F527C1202E14789130C071C4</Checksum>
    ///   </Header>
    /// 
    ///   <Encoders>
    ///     <Roll>
    ///       <EFO>710</EFO>
    ///       <Zero>83</Zero>
    ///     </Roll>
    ///     <Tilt>
    ///       <EFO>710</EFO>
    ///       <Zero>83</Zero>
    ///     </Tilt>
    ///     <Pan>
    ///       <EFO>710</EFO>
    ///       <Zero>83</Zero>
    ///     </Pan>
    ///   </Encoders>
    /// </Sensors>
    /// </summary>

    [Serializable]
    [XmlRoot(ElementName = "Sensors")]
    public class SensorsProfileData : ProfileData, IXmlSerializable
    {
        /// <summary>
        /// Empty default constructor is required by XmlSerializer class.
        /// </summary>
        public SensorsProfileData()
            : base()
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="profileFileName">This is an output parameter with the name of a profile file.</param>
        /// <param name="profileDesctription">This is an output parameter with the description of a profile file.</param>
        public SensorsProfileData(string profileFileName, string profileDesctription)
            : base(profileFileName, profileDesctription)
        {}

        // ================= Serialization/Deserialization Section =================

        #region IXmlSerializable Members

        /// <summary>
        /// Required for IXmlSerializable interface implementation.
        /// Should return null if an object implements only its own schema without relying on any external knowledge except XmlSchemaProvider attribute.
        /// </summary>
        public XmlSchema GetSchema()
        {
            // Returning null is the IXmlSerializable convention, so XmlSerializer builds no schema
            // for this type.
            return null;
        }

        /// <summary>
        /// Deserializes an object from data in 'reader' stream.
        /// </summary>
        /// <param name="reader">With the input data.</param>
        public void ReadXml(XmlReader reader)
        {
            // Element names are lowercased before comparison, so "Sensors", "SENSORS" and
            // "sensors" are all accepted. A root element with any other name makes the whole
            // method a no-op, and the current encoder values are kept.
            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName.ToLower() == "sensors")
            {
                // Each pass advances one node and skips whitespace and comments. The loop ends as
                // soon as the next content node is not an element, for example the closing tag of
                // the parent.
                while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                {
                    string elementName = reader.LocalName.ToLower();

                    // Header values are read only to move past them. Product name, version and
                    // checksum are not stored or checked here.
                    if (elementName == "header")
                    {
                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                        {
                            elementName = reader.LocalName.ToLower();

                            if (elementName == "productname")
                            {
                                reader.ReadString();
                            }
                            else if (elementName == "version")
                            {
                                reader.ReadString();
                            }
                            else if (elementName == "checksum")
                            {
                                reader.ReadString();
                            }
                            else break;
                        }
                    }
                    else if (elementName == "encoders")
                    {
                        // Axis order inside Encoders does not matter, and a missing axis or value
                        // leaves that field unchanged. Tilt maps to the PITCH fields and Pan to
                        // the YAW fields.
                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                        {
                            elementName = reader.LocalName.ToLower();

                            if (elementName == "roll")
                            {
                                while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                {
                                    elementName = reader.LocalName.ToLower();

                                    if (elementName == "efo")
                                    {
                                        // int.Parse throws FormatException on non-integer text and
                                        // OverflowException on values outside Int32. Neither is
                                        // caught here, so the exception reaches the caller of the
                                        // deserializer.
                                        ENCODER_FLD_OFFSET_ROLL = int.Parse(reader.ReadString());
                                    }
                                    else if (elementName == "zero")
                                    {
                                        ENCODER_OFFSET_ROLL = int.Parse(reader.ReadString());
                                    }
                                    else break;
                                }
                            }
                            else if (elementName == "tilt")
                            {
                                while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                {
                                    elementName = reader.LocalName.ToLower();

                                    if (elementName == "efo")
                                    {
                                        ENCODER_FLD_OFFSET_PITCH = int.Parse(reader.ReadString());
                                    }
                                    else if (elementName == "zero")
                                    {
                                        ENCODER_OFFSET_PITCH = int.Parse(reader.ReadString());
                                    }
                                    else break;
                                }
                            }
                            else if (elementName == "pan")
                            {
                                while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                {
                                    elementName = reader.LocalName.ToLower();

                                    if (elementName == "efo")
                                    {
                                        ENCODER_FLD_OFFSET_YAW = int.Parse(reader.ReadString());
                                    }
                                    else if (elementName == "zero")
                                    {
                                        ENCODER_OFFSET_YAW = int.Parse(reader.ReadString());
                                    }
                                    else break;
                                }
                            }
                            else break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Serializes an object into the 'writer' stream..
        /// </summary>
        /// <param name="writer">With the output parameters.</param>
        public void WriteXml(XmlWriter writer)
        {
            // Header section
            if (WriteChecksum)
            {
                writer.WriteStartElement("Header");
                    // The product name comes from the executing assembly's title attribute and the
                    // version from its assembly version. Both describe the program that wrote the
                    // file, not the device.
                    writer.WriteElementString("ProductName", GetExecutingAssemblyAttribute<AssemblyTitleAttribute>(a => a.Title));
                    writer.WriteElementString("Version", Assembly.GetExecutingAssembly().GetName().Version.ToString());
                    writer.WriteElementString("Checksum", "");
                writer.WriteEndElement();
            }

            // Encoders section
            writer.WriteStartElement("Encoders");
                writer.WriteStartElement("Roll");
                    writer.WriteElementString("EFO", ENCODER_FLD_OFFSET_ROLL.ToString());
                    writer.WriteElementString("Zero", ENCODER_OFFSET_ROLL.ToString());
                writer.WriteEndElement();
                writer.WriteStartElement("Tilt");
                    writer.WriteElementString("EFO", ENCODER_FLD_OFFSET_PITCH.ToString());
                    writer.WriteElementString("Zero", ENCODER_OFFSET_PITCH.ToString());
                writer.WriteEndElement();
                writer.WriteStartElement("Pan");
                    writer.WriteElementString("EFO", ENCODER_FLD_OFFSET_YAW.ToString());
                    writer.WriteElementString("Zero", ENCODER_OFFSET_YAW.ToString());
                writer.WriteEndElement();
            writer.WriteEndElement();
        }

        #endregion
    }
}
