/*
 * Abstract base that parses an XML string once, at construction, and lets subclasses read text
 * from elements by tag name. An optional pre-pass escapes ampersands and closes HTML line breaks
 * so loosely written markup can load. The parsed document is kept in the protected field for
 * subclasses to query.
 */
using System;
using System.Xml;
using System.Text.RegularExpressions;
using System.Collections.Generic;


namespace SolriZo.XML
{
	public abstract class XMLReadings
	{
        public XMLReadings(string reading, bool fixCharacters)
		{
            if (fixCharacters) reading = FixCharacters(reading);

            doc = new XmlDocument();
            // With no resolver, external resources such as DTDs or external entities are not
            // fetched while loading.
            doc.XmlResolver = null;
            // Malformed input makes the constructor throw an XmlException.
            doc.LoadXml(reading);
		}
		
        #region methods
        protected string ExtractDataFromNode(string nodename)
		{
			XmlNodeList nodes = doc.GetElementsByTagName(nodename);
			// Takes the first element with that name anywhere in the document, and its text
			// includes all descendant text. Null means there is no such element.
			if (nodes != null && nodes.Count > 0) return nodes[0].InnerText;
			else return null;
		}

        protected string[] ExtractListData(string parentNodename, string childNodename)
        {
            XmlNodeList nodes = doc.GetElementsByTagName(parentNodename);
            // Returns null when the parent is missing, but an empty array when it exists without
            // matching children.
            if (nodes == null || nodes.Count == 0) return null;

            List<string> result = new List<string>();
            
            // Only direct children of the first matching parent are read, and they are compared by
            // exact name.
            foreach (XmlNode node in nodes[0].ChildNodes)
            {
                if (node.Name == childNodename)
                {
                    result.Add(node.InnerText);
                }
            }
            return result.ToArray();
        }

        private string FixCharacters(string reading)
        {
            // Every '&' is escaped, including one that already starts an entity, so input must not
            // already hold entity references or they come out double-escaped.
            reading = System.Text.RegularExpressions.Regex.Replace(reading, "&", "&amp;");
            // Matches <br> in any letter case and closes it, so HTML line breaks load as empty
            // elements.
            reading = System.Text.RegularExpressions.Regex.Replace(reading, "<br>", "<br />", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return reading;
        }
        #endregion

        #region read-only properties
        public string WholeDocument
        {
            get { return doc.InnerXml; }
        }
        #endregion

        #region fields
        protected XmlDocument doc;
        #endregion
    }
}
