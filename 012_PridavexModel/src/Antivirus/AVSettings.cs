/*
 * Holds antivirus scan settings in two layers: a base with the heal and heuristic flags, and a
 * file-scan layer that adds extension filters. CopyIn on each layer copies a source's values into
 * this object. The file layer calls the base version first and then syncs its own fields.
 */
namespace Pridavex.Model.Antivirus
{
    /// <summary>
    /// Abstract class that encapsulates all properties common to
    /// both custom and common settings.
    /// </summary>
    public abstract class AVAbstractSettings
    {
        private int _Id;
        private bool _AutoHeal;
        private AVProfile _Profile;
        private bool _UseHeuristicAnalysis;

        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual AVProfile Profile
        {
            get { return _Profile; }
            set { _Profile = value; }
        }

        /// <summary>
        /// Specifies whether to take an action immediately once action event is generated
        /// or once the operator confirms the action.
        /// </summary>
        public virtual bool AutoHeal
        {
            get { return _AutoHeal; }
            set { _AutoHeal = value; }
        }

        public virtual bool UseHeuristicAnalysis
        {
            get { return _UseHeuristicAnalysis; }
            set { _UseHeuristicAnalysis = value; }
        }

        /// <summary>
        /// Copies only AutoHeal and UseHeuristicAnalysis. Id and Profile keep their current values
        /// on this object.
        /// </summary>
        public virtual void CopyIn(AVAbstractSettings settings)
        {
            AutoHeal = settings.AutoHeal;
            UseHeuristicAnalysis = settings.UseHeuristicAnalysis;
        }
    }

    public abstract class AVAbstractFileSettings : AVAbstractSettings
    {
        private bool _ScanInfectableFilesOnly = true;
        /// <summary>
        /// Both extension sets start empty and sorted, so each extension appears once and in order.
        /// </summary>
        private Iesi.Collections.Generic.ISet<string> _ExcludeExtensions = new Iesi.Collections.Generic.SortedSet<string>();
        private Iesi.Collections.Generic.ISet<string> _IncludeExtensions = new Iesi.Collections.Generic.SortedSet<string>();

        public virtual Iesi.Collections.Generic.ISet<string> ExcludeExtensions 
        {
            get { return _ExcludeExtensions; }
            set { _ExcludeExtensions = value; }
        }

        public virtual Iesi.Collections.Generic.ISet<string> IncludeExtensions 
        {
            get { return _IncludeExtensions; }
            set { _IncludeExtensions = value; }
        }       

        /// <summary>
        /// True if only scan infectable files.
        /// </summary>
        public virtual bool ScanInfectableFilesOnly 
        {
            get { return _ScanInfectableFilesOnly; }
            set { _ScanInfectableFilesOnly = value; }
        }

        /// <summary>
        /// This overload runs only when the argument's compile-time type is AVAbstractFileSettings.
        /// A call typed as AVAbstractSettings runs the base version and skips the file fields.
        /// </summary>
        public virtual void CopyIn(AVAbstractFileSettings settings)
        {
            base.CopyIn(settings);
            ScanInfectableFilesOnly = settings.ScanInfectableFilesOnly;
            // RetainAll followed by AddAll leaves each set holding exactly the source's members
            // while keeping this object's own set instance. For example, with this {a,b} and
            // source {b,c}, RetainAll leaves {b} and AddAll gives {b,c}.
            this.ExcludeExtensions.RetainAll(settings.ExcludeExtensions);
            this.ExcludeExtensions.AddAll(settings.ExcludeExtensions);
            this.IncludeExtensions.RetainAll(settings.IncludeExtensions);
            this.IncludeExtensions.AddAll(settings.IncludeExtensions);
        }
    }
}
