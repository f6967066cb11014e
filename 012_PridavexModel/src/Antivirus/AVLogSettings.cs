/*
 * Holds how many days antivirus logs are kept, defaulting to 30, and can copy that value from
 * another settings instance.
 */
namespace Pridavex.Model.Antivirus
{
    public class AVLogSettings
    {
        private int _LogExpirationDays = 30;
        public int LogExpirationDays
        {
            get { return _LogExpirationDays; }
            set { _LogExpirationDays = value; }
        }

        public virtual void CopySettings(AVLogSettings settings)
        {
            LogExpirationDays = settings.LogExpirationDays;
        }

    }
}
