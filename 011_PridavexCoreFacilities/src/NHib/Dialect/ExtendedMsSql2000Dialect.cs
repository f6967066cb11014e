using NHibernate.Dialect;

namespace Pridavex.NHib.Dialect
{
    /// <summary>
    /// The SQL Server dialect the program configures for the product database.
    /// </summary>
    public class ExtendedMsSql2000Dialect : MsSql2000Dialect
    {
    }
}
