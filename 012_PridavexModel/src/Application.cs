using System;
using Pridavex.Model;

namespace Pridavex.Model
{
    /// <summary>
    /// Pridavex Application The term "Application" is used in Pridavex to denote any executable file that may be installed on a machine 
    /// and identified during an Application Audit. This does not mean that the executable is actually installed. 
    /// The name "Application" is used in preference to "program" because it sounds less confusing.
    /// A number of Applications may be sold as a composite called a "Product". Microsoft Office is a good example of this. 
    /// </summary>
    [Serializable]
    public class Application
    {
        private Agent agent = null;
        private String manufacturer;
        private String executableName;
        private String version;
        private String agentId;
        /// <summary>
        /// Starts false on a newly created instance.
        /// </summary>
        private Boolean lastAudit = false;
        private Int32 productType;

        /// <summary>
        /// Product Type
        /// See [Software\Antivirus\SoftwareProduct.cs]
        /// </summary>
        public virtual int ProductType
        {
            get { return productType; }
            set { productType = value; }
        }

        /// <summary>
        /// A human-readable string that identifies the vendor of the Application. Manufacturer strings may be marked as Approved, 
        /// Restricted, or Alert Me as a free-text search is performed across all Manufacturer strings. 
        /// For example, Software Compliance policy applied to all machines which have a Manufacturer string of Microsoft.
        /// </summary>
        public virtual string Manufacturer
        {
            get { return manufacturer; }
            set { manufacturer = value; }
        }

        /// <summary>
        /// A human-readable string that identifies an Application executable discovered during an Aapplication Audit
        /// </summary>
        public virtual string ExecutableName
        {
            get { return executableName; }
            set { executableName = value; }
        }

        /// <summary>
        /// A string that identifies the version number of an Application as found in the executable's FileVersion property.
        /// </summary>
        public virtual string Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        ///  A unique internal ID that identifies the machine on which the Audit was performed
        /// </summary>
        public virtual string AgentId
        {
            get { return agentId; }
            set { agentId = value; }
        }

        /// <summary>
        /// Agent instance
        /// </summary>
        public virtual Agent Agent
        {
            get { return agent; }
            set { agent = value; }
        }

        /// <summary>
        /// Implements the Equals from Object
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj is Application)
            {
                Application application = obj as Application;
                // Two applications are equal when they have the same agent id and executable name.
                // Version, manufacturer, product type and the Agent reference are ignored, so
                // different versions of one executable on one machine count as the same
                // application.
                return application.AgentId == this.AgentId && application.ExecutableName == this.ExecutableName;
            }
            return false;
        }

        /// <summary>
        /// Implements the GetHashCode from Object
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Built only from the two fields that Equals compares. A null field concatenates as an
            // empty string, so the hash does not throw on nulls.
            return (this.AgentId + this.ExecutableName).GetHashCode();
        }

        /// <summary>
        /// Implements the ToString from Object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return String.Format("Application '{0}' ('{1}')  ver. {2} ", Manufacturer, ExecutableName, Version);
        }

        /// <summary>
        /// Flag, that is set if no more this application was not found during recent scans
        /// </summary>
        public virtual bool LastAudit
        {
            get { return lastAudit; }
            set { lastAudit = value; }
        }

    }
}
