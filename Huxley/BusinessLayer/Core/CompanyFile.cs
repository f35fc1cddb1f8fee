/*
 * An immutable holder for an opened company file. The constructor sets the application,
 * connection, service context, settings, file profile, optional id and optional factory manager
 * once. Through ISAPICompanyFile, services see the context, factory manager, application and
 * profile.
 */
using System;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Services.Core;
using VALNEVIK.Huxley.Services.API.Entities;
using VALNEVIK.Huxley.Utilities.ServiceContext;

namespace VALNEVIK.Huxley.BusinessLayer.Core
{
    public class CompanyFile : ISAPICompanyFile
    {
        public CompanyFile(
            IApplication application,
            IConnection connection,
            IServiceContext serviceContext,
            ICompanyFileSettings settings,
            ISAPIFileProfile fileProfile,
            Guid? companyFileId,
            IServiceFactoryManager serviceFactoryManager = null)
        {
            // No argument is checked; nulls are stored as given.
            Application = application;
            Connection = connection;
            ServiceContext = serviceContext;
            Settings = settings;
            FileProfile = fileProfile;
            // The id is nullable, so a file may have no id.
            CompanyFileId = companyFileId;
            ServiceFactoryManager = serviceFactoryManager;
        }

        public IApplication Application { get; }

        public IConnection Connection { get; }

        public IServiceContext ServiceContext { get; }

        public ICompanyFileSettings Settings { get; }

        public ISAPIFileProfile FileProfile { get; }

        public Guid? CompanyFileId { get; }

        public IServiceFactoryManager ServiceFactoryManager { get; }
    }
}
