/*
 * Wraps an open database connection, which disposing the unit releases.
 */
using System;
using System.Data;

namespace VALNEVIK.Huxley.DataAccessLayer.Utilities
{
    public interface IUnitOfWork : IDisposable
    {
        IDbConnection Connection { get; }
    }
}
