using System.Linq;
using System.Xml.Linq;

namespace VALNEVIK.Huxley.Core.Configuration
{
    /// <summary>
    /// The business rule limits of BRVPolicy.xml: one Property element a property, one attribute a
    /// setting.
    /// </summary>
    public class BRVPolicy
    {
        private readonly XDocument _document;

        public BRVPolicy(string xml)
        {
            _document = XDocument.Parse(xml);
        }

        public string GetSetting(string propertyName, string settingName)
        {
            var property = _document.Root.Elements("Property")
                .FirstOrDefault(element => (string)element.Attribute("Name") == propertyName);
            return property == null ? null : (string)property.Attribute(settingName);
        }
    }
}
