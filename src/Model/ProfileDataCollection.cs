/*
 * Holds an observable list of ProfileData and serializes it to and from XML by hand. WriteXml
 * writes a Header element with the assembly title, the assembly version and an empty Checksum. It
 * then wraps each item's own XML in a Profile element. ReadXml acts on whichever element the
 * reader is on. On Header it reads past the header children and drops their text. On Profiles it
 * builds one ProfileData per Profile child, fills it through that item's ReadXml and adds it.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using ControlCameraStabilization.Model;

namespace ControlCameraStabilization.Model
{
    [Serializable]
    [XmlRoot("Profiles")]
    public class ProfileDataCollection : ObservableCollection<ProfileData>, IXmlSerializable
    {
        public ProfileDataCollection() : base()
        {

        }

        public ProfileDataCollection(System.Collections.Generic.List<ProfileData> list) : base(list)
        {
        }

        public ProfileDataCollection(System.Collections.Generic.IEnumerable<ProfileData> collection) : base(collection)
        {
        }

        #region IXmlSerializable

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Only this switch ignores case; the Profiles and Profile checks below must match case
            // exactly.
            switch (reader.LocalName.ToLower())
            {
                case "header":
                    // MoveToContent skips whitespace, so the loop runs while the next real node is
                    // an element.
                    while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                    {
                        switch (reader.LocalName.ToLower())
                        {
                            case "productname":
                                reader.ReadString();
                                break;
                            case "version":
                                reader.ReadString();
                                break;
                            case "checksum":
                                reader.ReadString();
                                break;
                            default:
                                // An unrecognised child ends header reading, and the reader stays
                                // on that element.
                                goto EndHeader;//прерываем цикл
                        }
                    }
                EndHeader://метка
                    break;
                default:
                    if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "Profiles")
                    {
                        // A Profiles element with no Profile descendant adds nothing to the list.
                        if (reader.ReadToDescendant("Profile"))
                        {
                            //не пустой
                            while (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "Profile")
                            {
                                ProfileData item = new ProfileData();
                                item.ReadXml(reader);
                                Add(item);

                                // Steps past the node the item's ReadXml stopped on, so the loop
                                // condition sees the next sibling.
                                reader.Read();//move from end element
                            }
                        }

                        reader.Read();//move from end element
                    }

                    break;
            }
        }

        protected static String GetExecutingAssemblyAttribute<T>(Func<T, String> value) where T : Attribute
        {
            // If the assembly lacks attribute T, the cast yields null and value is invoked with
            // null.
            T attribute = (T)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(T));
            return value.Invoke(attribute);
        }
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Header");
            writer.WriteElementString("ProductName", GetExecutingAssemblyAttribute<AssemblyTitleAttribute>(a => a.Title));
            writer.WriteElementString("Version", Assembly.GetExecutingAssembly().GetName().Version.ToString());
            writer.WriteElementString("Checksum", "");
            writer.WriteEndElement();
            foreach (var item in Items)
            {
                writer.WriteStartElement("Profile");
                // Changes the item itself, so the flag stays false after saving.
                item.WriteChecksum = false;
                item.WriteXml(writer);
                writer.WriteEndElement();
            }
        }
        #endregion
    }
}
