/*
 * Reads FeatureSetMask from the FileProfile table with one scalar query on the caller's
 * connection. The command is disposed, but the connection stays open.
 */
using System;
using VALNEVIK.Huxley.BusinessLayer.API.Repositories;
using VALNEVIK.Huxley.BusinessLayer.Entities;
using VALNEVIK.Huxley.DataAccessLayer.Utilities;
using VALNEVIK.Huxley.Services.API.Entities;

namespace VALNEVIK.Huxley.BusinessLayer.Repositories
{
    public class FileProfileRepository : IFileProfileRepository
    {
        public ISAPIFileProfile GetCompanyFileProfile(IUnitOfWork unitOfWork)
        {
            using (var command = unitOfWork.Connection.CreateCommand())
            {
                command.CommandText = "SELECT FeatureSetMask FROM FileProfile";
                // ExecuteScalar gives the first column of the first row. With no rows it returns
                // null, and Convert.ToInt32(null) gives 0, while a DBNull value throws.
                return new FileProfile { FeatureSetMask = Convert.ToInt32(command.ExecuteScalar()) };
            }
        }
    }
}
