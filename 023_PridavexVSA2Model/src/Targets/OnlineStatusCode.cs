namespace Pridavex.VSA2.Model.Targets {
    /// <summary>
    /// Note: this enum is NOT used by map files to map to a database column, we're currently using
    /// a raw int for a number of reasons
    /// 1. At the time of writing NHibernate only supports simple enum values
    /// 2. This enum is also used to read a raw value from a DataReader as part of a dynamic SQL statement
    /// where we can't use the normal NHibernate mapping
    /// </summary>
    public enum OnlineStatusCode {
        Offline = 0,
        OnlineActive = 1,
        OnlineIdle = 2,
        NeverCheckedIn = 99,
        Suspended = 198,
        NotInVSA = 987654321,
    }
}
