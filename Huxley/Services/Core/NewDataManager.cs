using System.IO;
using VALNEVIK.Huxley.API.Configuration;

namespace VALNEVIK.Huxley.Services.Core
{
    /// <summary>
    /// Serves the data files embedded in this assembly by name, without their .xml extension. Every
    /// product profile gets the same files.
    /// </summary>
    public class NewDataManager
    {
        public NewDataManager(IProductProfile profile)
        {
        }

        public object GetObject(string name)
        {
            var stream = typeof(NewDataManager).Assembly.GetManifestResourceStream(name + ".xml");
            if (stream == null)
            {
                return null;
            }

            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
