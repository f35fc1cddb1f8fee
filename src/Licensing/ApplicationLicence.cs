/*
 * Holds a licence serial number and turns the object into XML text with XmlSerializer.
 */
using System.IO;
using System.Xml.Serialization;
using VALNEVIK.Huxley.API.Security.Licensing;

namespace VALNEVIK.Huxley.Context.Licensing
{
    public class ApplicationLicence : IApplicationLicence
    {
        public string SerialNumber { get; set; }

        public string ToXml()
        {
            // A StringWriter reports UTF-16, so the XML declaration names that encoding.
            var writer = new StringWriter();
            new XmlSerializer(typeof(ApplicationLicence)).Serialize(writer, this);
            return writer.ToString();
        }
    }
}
