// Stand-in for Mono.Xml.SecurityParser (Unity's small XML reader): parses text into a System.Security.SecurityElement tree, with System.Xml doing the parsing.
using System.Security;
using System.Xml;

namespace Mono.Xml
{
    public class SecurityParser
    {
        SecurityElement root;

        public void LoadXml(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            root = Convert(doc.DocumentElement);
        }

        public SecurityElement ToXml() => root;

        static SecurityElement Convert(XmlElement e)
        {
            var s = new SecurityElement(e.Name);
            foreach (XmlAttribute a in e.Attributes) s.AddAttribute(a.Name, SecurityElement.Escape(a.Value));
            foreach (XmlNode n in e.ChildNodes)
            {
                if (n is XmlElement c) s.AddChild(Convert(c));
                else if (n is XmlText || n is XmlCDataSection) s.Text = SecurityElement.Escape(n.Value);
            }
            return s;
        }
    }
}
