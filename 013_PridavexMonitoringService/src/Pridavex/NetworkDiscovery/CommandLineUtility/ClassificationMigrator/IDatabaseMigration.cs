using Pridavex.Monitoring.Service.Classifier;
using Pridavex.VSA2.Commons.Entity;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Model.Discovery;
using Pridavex.VSA2.Model.Services;
using Pridavex.VSA2.Model.Targets;
using NHibernate.Util;

namespace Pridavex.NetworkDiscovery.CommandLineUtility.ClassificationMigrator
{
	using Castle.Core.Logging;

	using Pridavex.Utilities.NHibernate;
	using Pridavex.VSA2.Commons;
	using Pridavex.VSA2.Model;
	using Pridavex.VSA2.Model.Interfaces;
	using Service = Pridavex.VSA2.Model.Services.Service;

    public interface IDatabaseMigration
    {
        void PerformMigration();
    }
}
