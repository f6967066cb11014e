namespace Pridavex.Model.Session
{
    /// <summary>
    /// Contains UI preferences and other user state that is not very central to the VSA security model.
    /// </summary>
    public class UserSettings
    {
        public virtual User.AdminLevelType AdminLevel
        {
            get { return _AdminLevel; }
            set { _AdminLevel = value; }
        }

        private User.AdminLevelType _AdminLevel;


    }
}
