namespace Pridavex.Commons.Utility.ConnectionString
{
    /// <summary>
    /// Returns ConnectionString built from input DatabaseValues
    /// </summary>
    public interface IConnectionInfoBuilder
    {
        /// <summary>
        /// The connection string is built from the implementer's database values.
        /// </summary>
        string ConnectionString { get; }
    }

}
