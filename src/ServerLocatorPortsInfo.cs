/*
 * Pairs a server port and a library port, both fixed at construction in readonly fields; any int,
 * including zero or a negative value, is stored as given.
 */
namespace VALNEVIK.Huxley.Context
{
    /// <summary>
    /// Contains Port Information for the servers in the platform
    /// </summary>
    internal class ServerLocatorPortsInfo
    {
        private readonly int _serverPort;
        private readonly int _libraryPort;

        public ServerLocatorPortsInfo(int serverPort, int libraryPort)
        {
            _serverPort = serverPort;
            _libraryPort = libraryPort;
        }

        public int ServerPort
        {
            get { return _serverPort; }
        }

        public int LibraryPort
        {
            get { return _libraryPort; }
        }
    }
}
