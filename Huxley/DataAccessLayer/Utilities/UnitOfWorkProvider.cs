using System.Data;
using Mono.Data.Sqlite;
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.DataAccessLayer.Utilities
{
    /// <summary>
    /// A company file is a SQLite file: a unit of work is an open connection to it. It joins no
    /// ambient transaction: under Mono a WCF proxy call leaves one open on the calling thread, and
    /// what a connection enlisted in it wrote would never be committed.
    /// </summary>
    public class UnitOfWorkProvider
    {
        public IUnitOfWork GetUnitOfWork(IConnection connection, bool readOnly)
        {
            var builder = new SqliteConnectionStringBuilder(connection.ConnectionString) { ReadOnly = readOnly, Enlist = false };
            var sqliteConnection = new SqliteConnection(builder.ConnectionString);
            sqliteConnection.Open();
            return new UnitOfWork(sqliteConnection);
        }

        private class UnitOfWork : IUnitOfWork
        {
            public UnitOfWork(IDbConnection connection)
            {
                Connection = connection;
            }

            public IDbConnection Connection { get; private set; }

            public void Dispose()
            {
                Connection.Dispose();
            }
        }
    }
}
