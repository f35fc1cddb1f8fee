using System.Globalization;
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.DataAccessLayer.Utilities
{
    /// <summary>
    /// A company file served by the server at <see cref="Server"/> on <see cref="PortNo"/>.
    /// </summary>
    public class LocalDbConnection : IConnection
    {
        public LocalDbConnection(string filePath, string server, int portNo)
        {
            ConnectionString = "Data Source=" + filePath;
            Server = server;
            PortNo = portNo.ToString(CultureInfo.InvariantCulture);
        }

        public bool IsForInProcOrNetworkMode
        {
            get { return true; }
        }

        public string Server { get; private set; }

        public string PortNo { get; private set; }

        public string ConnectionString { get; private set; }
    }
}
