#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Pridavex.VSA2.Commons.Synch;
using NHibernate.Validator.Constraints;

#endregion

namespace Pridavex.Collector.Monitoring.Model
{
    public class Device : ICloneable<Device>, IDirtyChecking<Device>
    {
        public Device()
        {
            OS = new DetectedOS();
            IPServices = new List<IPService>();
            Services = new List<Service>();
        }

        public virtual Guid Id { get; set; }

        public virtual string Name { get; set; }

        public virtual string IpAddress { get; set; }

        public virtual string MacAddress { get; set; }

        public virtual string NicVendor { get; set; }

        public virtual DetectedOS OS { get; set; }

        public virtual DateTime? InitialOSScanTime { get; set; }

        public virtual string Status { get; set; }

        public virtual DateTime LastSeen { get; set; }

        public virtual ICollection<IPService> IPServices { get; set; }

        public virtual ICollection<Service> Services { get; set; }

        public virtual string ClassificationName { get; set; }

        public virtual bool SnmpEnabled { get; set; }

        public virtual string SnmpCommunity { get; set; }

        public virtual string SubnetMask { get; set; }

        public virtual bool Ignore { get; set; }

		public virtual DateTime? LastSnmpWalk { get; set; }

		#region ICloneableEntity<Device> Members

        public virtual Device Clone()
        {
            Device m = MemberwiseClone() as Device;
            m.IPServices = IPServices.Cast<IPService>().Select(service => service.Clone()).ToList();
            m.Services = Services.Cast<Service>().Select(service => service.Clone()).ToList();
            m.OS = OS == null ? null : OS.Clone();
            return m;
        }

        #endregion

        #region IDirtyChecking<Device> Members

        public virtual bool HasChangedFrom(Device original)
        {
            return !FullEquals(original);
        }

        #endregion

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type. DOES check state field proeprties. Use <see cref="Equals(Device)"/> to skip state checking.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public virtual bool FullEquals(Device other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other.Id.Equals(Id) && Equals(other.Name, Name) && Equals(other.IpAddress, IpAddress)
                   && Equals(other.MacAddress, MacAddress) && Equals(other.NicVendor, NicVendor) &&
                   (ReferenceEquals(other.OS, OS) || OS != null && other.OS != null && !OS.HasChangedFrom(other.OS)) && Equals(other.Status, Status) &&
                   other.IPServices.SequenceEqual(IPServices) &&
                   other.Services.SequenceEqual(Services) && Equals(other.ClassificationName, ClassificationName) &&
                   other.SnmpEnabled.Equals(SnmpEnabled) && Equals(other.SnmpCommunity, SnmpCommunity) &&
                   other.Ignore.Equals(Ignore) &&
                   Equals(other.SubnetMask, SubnetMask);
        }

        #region Equals & GetHashCode

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type. Skips state fields.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public virtual bool Equals(Device other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other.Id.Equals(Id);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// true if the specified <see cref="System.Object"/> is equal to this instance; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(Device)) return false;
            return Equals((Device)obj);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        #endregion

        public override string ToString()
        {
            return String.Format("Device {{Name={0}, IP={1}, Mac={2}}}", Name, IpAddress, MacAddress);
        }
    }
}
