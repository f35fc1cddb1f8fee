/*
 * Converts new company file settings to and from XML text with an XmlSerializer bound to the
 * concrete NewCompanyFileSettings type.
 */
using System.IO;
using System.Xml.Serialization;
using VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService;

namespace VALNEVIK.Huxley.Context.CompanyFile
{
    public class NewCompanyFileSettingsHelper : INewCompanyFileSettingsHelper
    {
        public string SerializeToString(INewCompanyFileSettings settings)
        {            
            // Serialize throws InvalidOperationException when settings is not a
            // NewCompanyFileSettings, because the serializer knows only that type.
            var xmlSerializer = new XmlSerializer(typeof(NewCompanyFileSettings));
            var sw = new StringWriter();
            xmlSerializer.Serialize(sw, settings);
            return sw.ToString();
        }

        public INewCompanyFileSettings DeserializeFromString(string settings)
        {            
            var sr = new StringReader(settings);
            var xmlSerializer = new XmlSerializer(typeof(NewCompanyFileSettings));
            // Malformed or mismatched XML makes Deserialize throw InvalidOperationException.
            return xmlSerializer.Deserialize(sr) as INewCompanyFileSettings;
        }
    }
}
