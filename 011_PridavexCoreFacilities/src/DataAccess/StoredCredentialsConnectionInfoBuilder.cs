using System.Data.SqlClient;
using Pridavex.Commons.Utility.ConnectionString;

namespace Pridavex.DataAccess
{
    /// <summary>
    /// The configured connection string, made to log in with the SQL credentials stored in it: when
    /// it names a user, integrated security is switched off so the stored login is the one used.
    /// </summary>
    public class StoredCredentialsConnectionInfoBuilder : IConnectionInfoBuilder
    {
        public string ConnectionString
        {
            get
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(new ConnectionInfoBuilder().ConnectionString);
                if (!string.IsNullOrEmpty(builder.UserID))
                {
                    builder.IntegratedSecurity = false;
                }
                return builder.ConnectionString;
            }
        }
    }
}
