/*
 * Assigns a networked device to a Classification chosen by an IDeviceClassifier. Classifications
 * are read once from the current NHibernate session into a dictionary keyed by FullPath, and later
 * lookups use that dictionary instead of querying. Classify wraps the device in a
 * DeviceInfoReceived event and passes it to HandleNotCached. That method leaves devices with a
 * locked classification unchanged and otherwise moves the device to the matching classification,
 * or to "Unclassified" when no match exists.
 */
namespace Pridavex.Monitoring.Service.Classifier
{
    using System.Collections.Generic;
    using System.Linq;

    using Castle.Core.Logging;
    using Pridavex.VSA2.Commons;
    using Pridavex.VSA2.Commons.NHibernate;
    using Pridavex.VSA2.Model.DomainEvents;
    using Pridavex.VSA2.Model.Targets;

    using NHibernate;
    using NHibernate.Linq;

    public class AutoClassifier : IAutoClassifier, IService
    {
        /// <summary>
        /// Null until the first LoadCacheIfNeeded call; after that it is never rebuilt, so
        /// classifications added later are not seen by this instance.
        /// </summary>
        private Dictionary<string, Classification> classificationByName;
        private IDeviceClassifier classifier;

        private readonly INHSessionContext nhContext;

        private ILogger logger = NullLogger.Instance;

        public AutoClassifier(IDeviceClassifier classifier, INHSessionContext nhContext)
        {
            this.classifier = classifier;
            this.nhContext = nhContext;
        }

        public ILogger Logger
        {
            get
            {
                return this.logger;
            }
            set
            {
                this.logger = value;
            }
        }

        public void LoadCacheIfNeeded()
        {
            if (classificationByName == null)
            {
                // ToDictionary throws if two classifications share the same FullPath.
                classificationByName = nhContext.Current.Linq<Classification>().Select(c => c).ToList().ToDictionary(x => x.FullPath);
            }
        }

        public void HandleNotCached(ISession nhSession, DeviceInfoReceived evt)
        {
            LoadCacheIfNeeded();

            // get device
            NetworkedDevice device = evt.Device;

            // Don't autoclassify classification locked devices.
            if (device.ClassificationLocked)
            {
                
            }
            else
            {
                // The returned path must equal a cached FullPath exactly, because the dictionary
                // uses the default case-sensitive string comparison.
                string fullPath = classifier.Classify(device);
                Logger.Debug("Device {0} classified with fullpath of {1}", device.Id, fullPath);

                // attempt to find classification in db
                Classification classification = GetClassificationByName(fullPath, nhSession);

                if (classification != null)
                {
                    Logger.Debug("Device {0} moving to {1}", device.Id, classification.Name);
                    device.MoveToClassification(classification);
                }
                else
                {
                    Logger.Error("Device {0} with osType {1} classification not found. Defaulting to Unclassified.", device.Id, device.OsType);
                    // The fallback also goes through the cache, so it only finds a classification
                    // whose FullPath is exactly "Unclassified".
                    Classification unclassified = GetClassificationByName("Unclassified", nhSession);
                    device.MoveToClassification(unclassified);
                }
            }
        }

        private Classification GetClassificationByName(string classPath, ISession nhSession)
        {
            Classification classification;
            // A path that is not in the cache yields null rather than an exception.
            return classificationByName.TryGetValue(classPath, out classification) ? classification : null;
        }

        public void Classify(NetworkedDevice device)
        {
            logger.Debug("Classifying {0}", device);
            HandleNotCached(nhContext.Current, new DeviceInfoReceived { Device = device });
        }
    }
}
