/*
 * Extension methods that read a value from an XmlNode by name. An empty name gives the node's own
 * inner text, a name starting with "@" gives that attribute, and any other name is passed to
 * SelectSingleNode as an XPath relative to the node. A missing attribute or node yields the
 * caller's default; GetIntValue builds on the string reader and also falls back to its default
 * when the text does not parse.
 */
namespace Galdanor
{
    using System;
    using System.Globalization;

    internal static class XmlUtil
    {
        public static string GetStringValue(this System.Xml.XmlNode node, string name)
        {
            return node.GetStringValue(name, null);
        }

        public static string GetStringValue(this System.Xml.XmlNode node, string name, string defaultValue)
        {
            if (node == null)
            {
                // Thrown explicitly because an extension method can be called on a null reference.
                throw new NullReferenceException();
            }

            if (string.IsNullOrEmpty(name))
            {
                return node.InnerText;
            }

            if (name[0] == '@')
            {
                name = name.Substring(1);
                if (string.IsNullOrEmpty(name))
                {
                    throw new ArgumentException(@"""@"" is no valid node name");
                }

                System.Xml.XmlAttribute nodeAttr = node.Attributes[name];
                if (nodeAttr == null)
                {
                    return defaultValue;
                }

                return nodeAttr.Value;
            }

            // The name may be a path such as "Size/Width"; only the first match is used.
            System.Xml.XmlNode nd = node.SelectSingleNode(name);
            if (nd == null)
            {
                return defaultValue;
            }

            return nd.InnerText;
        }

        public static int GetIntValue(this System.Xml.XmlNode node, string name)
        {
            return node.GetIntValue(name, 0);
        }

        public static int GetIntValue(this System.Xml.XmlNode node, string name, int defaultValue)
        {
            // The string overload returns null for a missing value, so a missing value and
            // unparsable text both end in the default.
            string valueAsString = node.GetStringValue(name);
            if (valueAsString == null)
            {
                return defaultValue;
            }

            int value;
            // Parsing uses the invariant culture with NumberStyles.Integer: " -12 " gives -12,
            // while "1.5", "abc" or a value beyond int range give the default.
            if (!int.TryParse(valueAsString, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return defaultValue;
            }

            return value;
        }
    }
}
