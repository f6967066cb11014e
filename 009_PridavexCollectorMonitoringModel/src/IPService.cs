/*
 * Records one network service found on a device, with its port, detection method, state, version
 * and accuracy, and provides copying and a change check.
 */
#region Using Directives

using System;
using Pridavex.VSA2.Commons.Synch;
using NHibernate.Validator.Constraints;

#endregion

namespace Pridavex.Collector.Monitoring.Model
{
    #region Using Directives

    #endregion

    public class IPService : ICloneable<IPService>, IDirtyChecking<IPService>
    {
        #region DetectMethod enum

        /// <summary>
        /// Table is the enum's zero value, so a new service reports Table until Method is set.
        /// </summary>
        public enum DetectMethod
        {
            Table,
            Probe
        }

        #endregion

        #region Properties

        public string Name { get; set; }

        public string Detail { get; set; }

        public int Port { get; set; }

        public DetectMethod Method { get; set; }

        public string State { get; set; }

        public string Version { get; set; }

        public int Accuracy { get; set; }

        #endregion

        #region ICloneable<IPService> Members

        public IPService Clone()
        {
            return MemberwiseClone() as IPService;
        }

        #endregion

        #region IDirtyChecking<IPService> Members

        /// <summary>
        /// The original is never examined and true is returned for every call, so a dirty check
        /// always reports a service as changed.
        /// </summary>
        public bool HasChangedFrom(IPService original)
        {
            return true;
        }

        #endregion
    }
}
