/*
 * Holds a named service with an integer state, a scan time and an OidKey, and supports copying and
 * a change check.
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

    public class Service : ICloneable<Service>, IDirtyChecking<Service>
    {
        #region Properties

        public string Name { get; set; }

        public int State { get; set; }

        public DateTime ScanTime { get; set; }

        public string OidKey { get; set; }

        #endregion

        #region ICloneable<Service> Members

        /// <summary>
        /// The shallow copy shares no mutable state, since every property is a string, an int or a
        /// DateTime.
        /// </summary>
        public Service Clone()
        {
            return MemberwiseClone() as Service;
        }

        #endregion

        #region IDirtyChecking<Service> Members

        /// <summary>
        /// The argument is ignored and every call returns true.
        /// </summary>
        public bool HasChangedFrom(Service original)
        {
            return true;
        }

        #endregion
    }
}
