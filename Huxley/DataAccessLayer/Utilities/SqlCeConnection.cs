/*
 * A direct-file IConnection: IsForInProcOrNetworkMode is false and Server and PortNo return null,
 * unlike LocalDbConnection, which reports a server and port.
 */
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.DataAccessLayer.Utilities
{
    /// <summary>
    /// A company file opened directly from the local disk.
    /// </summary>
    public class SqlCeConnection : IConnection
    {
        public SqlCeConnection(string filePath)
        {
            // The connection string is "Data Source=" followed by the path; for example, a.db
            // gives "Data Source=a.db".
            ConnectionString = "Data Source=" + filePath;
        }

        public bool IsForInProcOrNetworkMode
        {
            get { return false; }
        }

        public string Server
        {
            get { return null; }
        }

        public string PortNo
        {
            get { return null; }
        }

        public string ConnectionString { get; private set; }
    }
}
