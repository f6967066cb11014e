/*
 * Contract for a migration step with a single parameterless PerformMigration call; it returns
 * nothing, so it reports only through side effects or exceptions.
 */
using Pridavex.Monitoring.Service.Classifier;
using Pridavex.VSA2.Commons.Entity;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Model.Services;
using Pridavex.VSA2.Model.Targets;
using NHibernate.Util;

namespace Pridavex.NetworkDiscovery.CommandLineUtility.ClassificationMigrator
{
	using Castle.Core.Logging;

	using Pridavex.VSA2.Commons;
	using Pridavex.VSA2.Model;

    public interface IDatabaseMigration
    {
        void PerformMigration();
    }
}
