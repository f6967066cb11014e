/*
 * Carries a scan profile's settings between web forms and controllers, with NHibernate Validator
 * constraints on Name only; the other properties are plain values with no checks here.
 */
using System;
using Castle.Services.Transaction;
using Castle.MonoRail.Framework;
using log4net;
using NHibernate;
using NHibernate.Linq;
using NHibernate.Validator.Constraints;
using Pridavex.VSA2.Commons;
using Pridavex.VSA2.Model;

namespace Pridavex.VSA2.Web.Controllers.Profile
{
    public class ScanProfileDTO
    {
        public long Id { get; set; }

        /// <summary>
        /// A null or empty name fails with the blank message; a one-character name passes that
        /// check but fails the two-character minimum.
        /// </summary>
        [NotNullNotEmpty(Message = "@~Name can't be blank~@")]
        [Length(Min = 2, Message = "@~Name has to be at least 2 characters long~@")]
        public String Name { get; set; }

        public String Description { get; set; }

        public Int32 IntervalAmount { get; set; }
        public Int32 IntervalUnit { get; set; }

        public String CommandLine { get; set; }
        public Boolean UseCommandLine { get; set; }

        public Boolean EnableIPv6 { get; set; }
        public Boolean EnableAggressive { get; set; }

        public PortScanDepth PortScanning { get; set; }
        public PortScope PortScope { get; set; }
        public String ManualPortList { get; set; }
        public Boolean EnableOSScan { get; set; }
        public Boolean EnableSNMPWalk { get; set; }
        public Boolean EnableFastPortScan { get; set; }
        public Boolean EnablePortScan { get; set; }

        public String SNMPCommunity { get; set; }

        /// <summary>
        /// Read-only and always "scan": with no setter, binding never changes it, while
        /// serialization still emits it.
        /// </summary>
        public String profileType
        {
            get
            {
                return "scan";
            }
        }
    }   
}
