/*
 * Converts typed values to and from XML child elements. The writer appends one element per value
 * under its node, and the reader finds child elements by name and parses their text. Both sides
 * use the same text formats: invariant-culture numbers, "x,y" pairs, 1/0 booleans, ARGB integers,
 * base64 images, round-trip dates and Guid strings. A null value is written as an element carrying
 * null="y", which the reader turns back into null or a type default. AddNode and GetItem give
 * nested writers and readers for nested data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;

namespace Galdanor
{
    /// <summary>
    /// The purpose of these classes are to simplify reading/writing of xml datafiles.
    /// In principle this wraps the low level framework used in .Net for
    /// reading and writing xml files to make the reading and writing code more terse.
    /// </summary>
    internal class XmlElementWriter
    {
        /// <summary>
        /// The node that receives new child elements; it may be the XmlDocument itself, as in Test.
        /// </summary>
        private XmlNode m_Node;

        /// <summary>
        /// Mark the null attribute "null='y'"
        /// </summary>
        private void SetNullAttribute(XmlNode node)
        {
            // An existing null attribute is reused rather than added twice. The value "y" is
            // exactly what IsNullNode checks on read.
            XmlAttribute attrib = node.Attributes["null"];
            if (attrib == null)
            {
                attrib = Document.CreateAttribute("null");
                node.Attributes.Append(attrib);
            }
            attrib.InnerText = "y";
        }

        /// <summary>
        /// The contstructor takes the xml-node that will own all the created data elements.
        /// </summary>
        public XmlElementWriter(XmlNode node)
        {
            // Rejects null at construction, so every method below can use m_Node without a check.
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }
            m_Node = node;
        }

        /// <summary>
        /// Create a data element containing the value.
        /// </summary>
        public void AddValue(string name, string value)
        {
            // The element is appended before the null check, so a null value still leaves a named
            // element. GetString then reads it back as null rather than as an empty string.
            XmlElement element = Document.CreateElement(name);
            m_Node.AppendChild(element);
            if (value==null)
            {
                SetNullAttribute(element);
                return;
            }
            element.InnerText = value;
        }

        /// <summary>
        /// Create a data element contining an integer.
        /// </summary>
        public void AddIntegerValue(string name, int value)
        {
            // Invariant culture matches the Int32.Parse in GetInteger, so files read the same
            // under any locale.
            AddValue(name,value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Create a data element contining the image
        /// </summary>
        public void AddImageValue(string name, Image value, ImageFormat format)
        {
            // A null image is stored as a null-flagged element, which GetImage returns as null.
            if (value==null)
            {
                AddValue(name,null);
                return;
            }
            // The image is encoded in the requested format and stored as base64.
            // MemoryStream.ToArray still returns the bytes after Close.
            using(MemoryStream stream=new MemoryStream())
            {
                value.Save(stream,format);
                stream.Close();
                string s=Convert.ToBase64String(stream.ToArray());
                AddValue(name,s);
            }
        }

        /// <summary>
        /// Create a data element containing the Point in the format x,y
        /// </summary>
        public void AddPointValue(string name, Point point)
        {
            // Example: Point(3, -4) is stored as "3,-4". GetPoint splits on the comma, which no
            // integer text contains.
            string s=point.X.ToString(CultureInfo.InvariantCulture)+","+point.Y.ToString(CultureInfo.InvariantCulture);
            AddValue(name,s);
        }
        
        /// <summary>
        /// Create a data element containing the Size in the format width,height
        /// </summary>
        public void AddSizeValue(string name, Size size)
        {
            string s=size.Width.ToString(CultureInfo.InvariantCulture)+","+size.Height.ToString(CultureInfo.InvariantCulture);
            AddValue(name,s);
        }

        /// <summary>
        /// Create a data element containing the color
        /// </summary>
        public void AddColorValue(string name, Color color)
        {
            // Stored as a signed ARGB integer; opaque red is -65536. GetColor rebuilds it with
            // FromArgb, so a named color comes back as an unnamed color with the same components.
            AddIntegerValue(name, color.ToArgb());
        }

        /// <summary>
        /// Create a data element containing the true/false value
        /// </summary>
        public void AddBoolValue(string name, bool boolvalue)
        {
            // Stored as 1 or 0. GetBool treats any nonzero integer as true.
            AddIntegerValue(name, boolvalue ? 1 : 0);
        }

        /// <summary>
        /// Create a data element containing the datetime
        /// </summary>
        public void AddDateTimeValue(string name,DateTime time)
        {
            // The "o" round-trip format keeps the full precision and the offset or UTC marker, and
            // GetDateTime parses it back with RoundtripKind.
            AddValue(name, time.ToString("o", CultureInfo.InvariantCulture));
        }
        
        /// <summary>
        /// Create a data element containing the guid
        /// </summary>
        public void AddGuidValue(string name,Guid guid)
        {
            // Default Guid text with hyphens, which the Guid string constructor accepts.
            AddValue(name, guid.ToString());
        }

        /// <summary>
        /// Reference to the XmlDocument that did create this XmlElementWriter.
        /// </summary>
        public XmlDocument Document
        {
            get
            {
                // A node has no owner document only when it is the document itself, so the cast
                // below relies on that.
                if (m_Node.OwnerDocument != null)
                {
                    return m_Node.OwnerDocument;
                }
                return (XmlDocument) m_Node;
            }
        }

        /// <summary>
        /// Create a data element that has to contain the nodes.
        /// </summary>
        public XmlElementWriter AddNode(string name)
        {
            // Returns a writer bound to the new element, so values added to it become children of
            // that element.
            XmlElement element = Document.CreateElement(name);
            m_Node.AppendChild(element);
            return new XmlElementWriter(element);
        }

        /// <summary>
        /// Text that represents the node.
        /// </summary>
        public override string ToString()
        {
            // Shows the element name.
            if (m_Node != null)
            {
                return m_Node.Name;
            }
            return base.ToString();
        }
    }

    /// <summary>
    /// Gives read access to one XML node: its name, its child elements and its text, parsed by the
    /// same rules the writer uses. Every lookup by name goes through the cached SubItems list.
    /// </summary>
    internal class XmlElementReader
    {
        private XmlNode m_Node;
        /// <summary>
        /// Built on the first SubItems access and never refreshed, so later changes to the XML are
        /// not seen.
        /// </summary>
        private List<XmlElementReader> m_SubItems;

        public XmlElementReader(XmlNode node)
        {
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }
            m_Node=node;
        }
        public string Name
        {
            get
            {
                return m_Node.Name;
            }
        }
        /// <summary>
        /// Holds only element children; text, comments and whitespace nodes are skipped, in
        /// document order.
        /// </summary>
        public List<XmlElementReader> SubItems
        {
            get
            {
                if (m_SubItems==null)
                {
                    m_SubItems=new List<XmlElementReader>();
                    foreach(XmlNode child in m_Node.ChildNodes)
                    {
                        if (child.NodeType==XmlNodeType.Element)
                        {
                            m_SubItems.Add(new XmlElementReader(child));
                        }
                    }
                }
                return m_SubItems;
            }
        }

        /// <summary>
        /// A missing node counts as null. Otherwise only the exact attribute value "y" counts as
        /// null.
        /// </summary>
        private static bool IsNullNode(XmlNode node)
        {
            if (node == null)
            {
                return true;
            }
            XmlAttribute attrib = node.Attributes["null"];
            if (attrib == null)
            {
                return false;
            }
            string data = attrib.InnerText;
            return data == "y";
        }
        public bool IsNull
        {
            get
            {
                return IsNullNode(m_Node);
            }
        }
        /// <summary>
        /// Uses the cache if it exists, and otherwise counts elements without building it, so
        /// ToString and HasSubItems stay cheap.
        /// </summary>
        public int NumberOfSubItems
        {
            get
            {
                if (m_SubItems != null)
                {
                    return m_SubItems.Count;
                }
                int count = 0;
                if (m_Node != null)
                {
                    foreach (XmlNode child in m_Node.ChildNodes)
                    {
                        if (child.NodeType == XmlNodeType.Element)
                        {
                            count++;
                        }
                    }
                }
                return count;
            }
        }
        public bool HasSubItems
        {
            get
            {
                return NumberOfSubItems>0;            
            }
        }
        /// <summary>
        /// Returns the first child with a matching name. A required item that is missing throws,
        /// and an optional one returns null.
        /// </summary>
        public XmlElementReader GetItem(string name,bool required)
        {
            foreach(XmlElementReader node in SubItems)
            {
                if (node.Name==name)
                {
                    return node;
                }
            }
            if (required)
            {
                throw new Exception("Missing data element "+name+".");
            }
            return null;
        }
        public XmlElementReader GetItem(string name)
        {
            return GetItem(name,true);
        }
        /// <summary>
        /// Collects every child with the name in document order, and returns an empty list when
        /// none match.
        /// </summary>
        public List<XmlElementReader> GetItems(string name)
        {
            List<XmlElementReader> items=new List<XmlElementReader>();
            foreach(XmlElementReader subitem in SubItems)
            {
                if (subitem.Name==name) {items.Add(subitem);}
            }
            return items;
        }
        public string GetString()
        {
            if (IsNull)
            {
                return null;
            }
            // InnerText also joins the text of any nested elements.
            return m_Node.InnerText;
        }
        public string GetString(string name)
        {
            return GetString(name, true);
        }
        public string GetString(string name, bool required)
        {
            return GetString(name,required,null);
        }
        /// <summary>
        /// defaultValue applies only when the element is missing. A present but null-flagged
        /// element returns null, not the default.
        /// </summary>
        public string GetString(string name, bool required, string defaultValue)
        {
            XmlElementReader node = GetItem(name, required);
            if (node == null)
            {
                return defaultValue;
            }
            return node.GetString();
        }
        public int GetInteger()
        {
            string data=GetString();
            if (data==null) {return 0;}
            // A null-flagged element yields 0. Non-numeric text throws FormatException, and text
            // out of Int32 range throws OverflowException.
            return Int32.Parse(data,CultureInfo.InvariantCulture);
        }
        public int GetInteger(string name)
        {
            return GetInteger(name, true);
        }
        public int GetInteger(string name, bool required)
        {
            return GetInteger(name, required, 0);                       
        }
        /// <summary>
        /// Example: GetInteger("Zoom", false, 5) returns 5 when there is no Zoom element, but 0
        /// when Zoom is flagged null.
        /// </summary>
        public int GetInteger(string name, bool required, int defaultValue)
        {
            XmlElementReader node = GetItem(name, required);
            if (node == null)
            {
                return defaultValue;
            }
            return node.GetInteger();
        }
        public bool GetBool()
        {
            return GetInteger() != 0;
        }
        public bool GetBool(string name)
        {
            return GetBool(name, true);
        }
        public bool GetBool(string name, bool required)
        {
            // A missing optional element reads as 0, so the result is false.
            return GetInteger(name, required) != 0;
        }
        public bool GetBool(string name, bool required, bool defaultValue)
        {
            return GetInteger(name, required, defaultValue ? 1 : 0) != 0;
        }
        public Image GetImage()
        {
            string data=GetString();
            if (data==null) {return null;}
            byte[] buffer = Convert.FromBase64String(data);
            // The stream stays open: the image reads from it as long as it lives.
            MemoryStream ms=new MemoryStream(buffer,0,buffer.Length);
            ms.Write(buffer, 0, buffer.Length);
            return Image.FromStream(ms, true);
        }
        public Image GetImage(string name)
        {
            return GetImage(name, true);
        }
        public Image GetImage(string name, bool required)
        {
            XmlElementReader node = GetItem(name, required);
            if (node == null)
            {
                return null;
            }
            return node.GetImage();
        }
        public Color GetColor()
        {
            return Color.FromArgb(GetInteger());
        }
        public Color GetColor(string name)
        {
            return GetColor(name, true);
        }
        /// <summary>
        /// A missing optional color comes back as Color.Transparent; a null-flagged one becomes
        /// FromArgb(0), which is also fully transparent.
        /// </summary>
        public Color GetColor(string name, bool required)
        {
            XmlElementReader node = GetItem(name, required);
            if (node == null)
            {
                return Color.Transparent;
            }
            return node.GetColor();
        }
        public Color GetColor(string name, bool required, Color defaultValue)
        {
            XmlElementReader node = GetItem(name, required);
            if (node == null)
            {
                return defaultValue;
            }
            return node.GetColor();
        }

        public Point GetPoint()
        {
            string data = GetString();
            if (data == null)
            {
                return Point.Empty;
            }
            // Only the first two parts are used. Example: "3,-4,9" gives (3, -4), while "3" throws
            // FormatException.
            string[] parts=data.Split(',');
            if (parts.Length<2)
            {
                throw new FormatException("Invalid point format, expected x,y.");
            }
            int x=Int32.Parse(parts[0],CultureInfo.InvariantCulture);
            int y=Int32.Parse(parts[1],CultureInfo.InvariantCulture);
            return new Point(x,y);
        }

        public Point GetPoint(string name)
        {
            return GetPoint(name, true);
        }
        public Point GetPoint(string name, bool required)
        {
            XmlElementReader node = GetItem(name, required);
            if (node == null)
            {
                return Point.Empty;
            }
            return node.GetPoint();
        }

        public Size GetSize()
        {
            string data = GetString();
            if (data == null)
            {
                return Size.Empty;
            }
            // Same parsing as GetPoint; a missing or null-flagged value gives Size.Empty, which
            // ReadFrom callers can test with IsEmpty.
            string[] parts = data.Split(',');
            if (parts.Length < 2)
            {
                throw new FormatException("Invalid Size format, expected x,y.");
            }
            int width = Int32.Parse(parts[0], CultureInfo.InvariantCulture);
            int height = Int32.Parse(parts[1], CultureInfo.InvariantCulture);
            return new Size(width, height);
        }
        public Size GetSize(string name)
        {
            return GetSize(name, true);
        }
        public Size GetSize(string name, bool required)
        {
            XmlElementReader node = GetItem(name, required);
            if (node == null)
            {
                return Size.Empty;
            }
            return node.GetSize();
        }
        public DateTime GetDateTime()
        {
            string data=GetString();
            // A null-flagged value gives default(DateTime), which equals DateTime.MinValue.
            if (data==null) {return new DateTime();}
            return DateTime.ParseExact(data, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }
        public DateTime GetDateTime(string name)
        {
            return GetDateTime(name, true);
        }
        public DateTime GetDateTime(string name, bool required)
        {
            XmlElementReader node = GetItem(name, required);
            if (node == null)
            {
                return new DateTime();
            }
            return node.GetDateTime();
        }
        public Guid GetGuid()
        {
            string data = GetString();
            if (data == null)
            {
                return Guid.Empty;
            }
            // The Guid string constructor throws FormatException on text it cannot parse.
            return new Guid(data);
        }
        public Guid GetGuid(string name)
        {
            return GetGuid(name, true);
        }
        public Guid GetGuid(string name, bool required)
        {
            XmlElementReader node = GetItem(name, required);
            if (node == null)
            {
                return Guid.Empty;
            }
            return node.GetGuid();
        }

        /// <summary>
        /// Example: an element "Data" with two child elements shows as "Data (2)".
        /// </summary>
        public override string ToString()
        {
            if (m_Node == null)
            {
                return base.ToString();
            }
            if (HasSubItems)
            {
                return Name+" ("+NumberOfSubItems+")";
            }
            return Name;
        }
    }

    internal static class Test_XmlUtil
    {
        /// <summary>
        /// Writes a Data element with one null-flagged child and one text child, then reads both
        /// back through a reader on the same document. GetString("Null") should give null and
        /// GetString("NotNull") "abc"; the results are not checked, so only an exception would show
        /// a failure.
        /// </summary>
        public static void Test()
        {
            XmlDocument document=new XmlDocument();
            XmlElementWriter writer=new XmlElementWriter(document);
            XmlElementWriter data=writer.AddNode("Data");
            data.AddValue("Null",null);
            data.AddValue("NotNull","abc");
	        XmlElementReader reader=new XmlElementReader(document);
	        XmlElementReader datareader=reader.GetItem("Data");
	        datareader.GetString("Null");
	        datareader.GetString("NotNull");
        }
    }
}
