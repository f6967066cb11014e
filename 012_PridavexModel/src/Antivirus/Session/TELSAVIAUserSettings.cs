/*
 * A per-user settings record keyed by UserId that groups the user's event filter, threat filter,
 * default profile number and install options. Each object-valued field starts with a new instance,
 * so a fresh record reads as defaults rather than null. InstallOptions starts from the
 * InstallOptionsComponent constructor defaults. The setters accept any value, including null,
 * without checks.
 */
namespace Pridavex.Model.Antivirus.Session
{
    public class TELSAVIAUserSettings
    {
        private int _UserId;

        private EventFilterSpecification _EventFilter = new EventFilterSpecification();
        private ThreatFilterSpecification _ThreatFilter = new ThreatFilterSpecification();

        private int _DefaultProfile;
        private InstallOptionsComponent _InstallOptions = new InstallOptionsComponent();

        public virtual int UserId
        {
            get { return _UserId; }
            set { _UserId = value;  }
        }

        public virtual EventFilterSpecification EventFilter
        {
            get { return _EventFilter; }
            set { _EventFilter = value;  }
        }

        public virtual ThreatFilterSpecification ThreatFilter
        {
            get { return _ThreatFilter; }
            set { _ThreatFilter = value; }
        }

        public virtual int DefaultProfile
        {
            get { return _DefaultProfile; }
            set { _DefaultProfile = value;  }
        }

        public virtual InstallOptionsComponent InstallOptions
        {
            get { return _InstallOptions; }
            set { _InstallOptions = value;  }
        }
    }
}
