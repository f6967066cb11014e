/*
 * Describes an executable that conflicts with one antivirus manager, keyed by the pair of
 * executable name and manager id, so two instances with the same pair compare equal and hash alike
 * whatever their Id.
 */
namespace Pridavex.Model.Antivirus
{
    public class AVConflictingApp
    {
        private int _Id;
        private string _ExecutableName;
        private decimal _AVManagerId;

        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Name of the executable.
        /// </summary>
        public virtual string ExecutableName
        {
            get { return _ExecutableName; }
            set { _ExecutableName = value; }
        }

        /// <summary>
        /// ID of the antivirus app (TELSAVIA, KAV, etc).
        /// </summary>
        public virtual decimal AVManagerId
        {
            get { return _AVManagerId; }
            set { _AVManagerId = value; }
        }

        public AVConflictingApp()
        {
        }

        /// <summary>
        /// Id stays at zero here, and only the two values that equality uses are set.
        /// </summary>
        public AVConflictingApp(string appName, decimal avManagerId)
        {
            _ExecutableName = appName;
            _AVManagerId = avManagerId;
        }

        public override int GetHashCode()
        {
            // Combines exactly the fields Equals compares, so equal objects give equal hashes,
            // while Id plays no part.
            return this.AVManagerId.GetHashCode() + this.ExecutableName.GetHashCode();
        }

        public override bool Equals(object obj)
        {        
            if (!(obj is AVConflictingApp))
                return false;

            AVConflictingApp toObj = obj as AVConflictingApp;
            // String == is ordinal and case-sensitive, so "a.exe" and "A.EXE" under the same
            // manager id are different entries.
            return this.AVManagerId == toObj.AVManagerId && toObj.ExecutableName == this.ExecutableName;
        }
    }
}
