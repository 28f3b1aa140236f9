using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Text.RegularExpressions;

namespace InternalServiceStuff
{
    /// <summary>
    /// Builds and reads flat XML documents whose root is "UserData", with one child element per
    /// item.
    /// </summary>
    public class XMLHelper
    {
        internal const string xmlMainNode = "UserData";
        private const string xmlComment = "My First UserData";
        /// <summary>
        /// Not referenced in this class; sanitising actually uses the regular expressions below.
        /// </summary>
        internal const string specialCharacters = " %!@#$%^&*()?/><,:;'\\|}]{[~`+=-\"";
        private const string attributeTitle = "title";

        #region public methods

        public static XDocument CreateXML()
        {
            XDocument doc = new XDocument(
                new XComment(xmlComment), 
                new XElement(xmlMainNode));

            return doc;
        }

        public static XDocument LoadXML(string fromString)
        {
            return XDocument.Parse(fromString);
        }

        public static bool AddSubNode(ref XDocument xmldoc, string subNode, string value)
        {
            XElement el = xmldoc.Element(xmlMainNode);
            if (el == null)
            {
                return false;
            }

            AddNode(ref el, subNode, value);
            return true;
        }

        /// <summary>
        /// The XML specification for naming conventions does not allow the use of spaces and special characters in the names
        /// To work around this limitation we create a new node, keep the original name in the title attribute and use it as we fetch the value.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="node"></param>
        /// <param name="value"></param>
        private static void AddNode(ref XElement element, string node, string value)
        {
            if (ContainSpecialCharacter(node))
            {
                string item = RemoveSpecialCharacters(node);
                if (!Regex.IsMatch(item, "^[a-zA-Z_]"))
                {
                    item = "_" + item;
                }

                element.Add(new XElement(item, new XAttribute(attributeTitle, node), value));
                return;
            }
            element.Add(new XElement(node, value));
        }

        private static bool ContainSpecialCharacter(string item)
        {
            Regex capitalsAndLowercaseAndDigits = new Regex("^[a-zA-Z_][a-zA-Z0-9_.]*$");
            return !capitalsAndLowercaseAndDigits.IsMatch(item);
        }

        private static string RemoveSpecialCharacters(string itemWithSpecialCharacter)
        {
            return Regex.Replace(itemWithSpecialCharacter, @"[^a-zA-Z0-9_.]", "");
        }

        public static bool AddSubNode(ref XDocument xmldoc, string subNode, string value, string attribute, string attributeValue)
        {
            XElement el = xmldoc.Element(xmlMainNode);
            if (el == null)
            {
                return false;
            }

            // No sanitising here, so subNode must already be a valid XML name.
            el.Add(new XElement(subNode, new XAttribute(attribute, attributeValue), value));
            return true;
        }

        /// <summary>
        /// GetSubNodes retrieves all the subnodes of a Xml file and returns tuple of <name, value> 
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <param name="Node"></param>
        /// <param name="subnodes"></param>
        /// <returns></returns>
        public static void GetSubNodes(ref XDocument xmldoc, string Node, ref List<Tuple<string, string>> subnodes)
        {
            // Throws if the document has no element with that name. Names come from "title" when
            // it is present, so sanitised names round-trip to their original text.
            foreach (XElement el in xmldoc.Element(Node).Elements())
            {
                string itemName = GetNodeName(el);
                subnodes.Add(new Tuple<string,string>(itemName, el.Value));
            }
        }

        #endregion

        #region private methods

        private static string GetNodeName(XElement xmlElement)
        {
            string xmlAttribute = ((string)xmlElement.Attribute(attributeTitle));
            if(xmlAttribute != null)
            {
                return xmlAttribute;
            }
            return xmlElement.Name.ToString();
        }
        #endregion

    }//end XmlHelper
}//end InternalServiceStuff
