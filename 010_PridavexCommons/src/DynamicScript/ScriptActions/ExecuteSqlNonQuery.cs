namespace Pridavex.Commons.DynamicScript.ScriptActions
{
    /// <summary>
    /// INSERT, UPDATE, and DELETE are all non-queries. At this time you cannot
    ///        CREATE a TABLE with this method.
    /// </summary>
    public class ExecuteSqlNonQuery : GetVariable
    {
        /// <summary>
        /// The GetVariable base is given a constant value of "0" and this placeholder name, and
        /// Init then overwrites the name with the packed SQL.
        /// </summary>
        private const string VARIABLE_PLACEHOLDER = "PLACEHOLDER";
        /// <summary>
        /// Prepended to the encoded SQL in VariableName; ToString strips exactly this many
        /// characters, so the two must stay in step.
        /// </summary>
        private const string SQL_PREFIX = "msg+++SQLCMD:";

        private string sqlStatement;

        /// <param name="sqlStatement">
        /// <para>INSERT, UPDATE, and DELETE are all non-queries. At this time you cannot
        ///        CREATE a TABLE via this method.</para>
        /// <para>sqlStatement should specify database NAMES instead of KEYS (i.e., instead
        ///        of specifying agentId use the keyword MACHINE_GROUP_ID).</para>
        /// <para>The specified account/username will have read/write permission for the
        ///        tables it begins with (up to the first '_' character. For instance,
        ///        users configured with access to the 'users' and 'audits' tables will
        ///        have access to queries that include 'users', 'users_roles', 'users_x',
        ///        'audits', 'audits_disk_ul', 'audits_dis_used', etc.)</para>
        /// <para>For security reasons, the database user can never have access to the system
        ///        tables.</para>
        /// </param>
        public ExecuteSqlNonQuery(string sqlStatement)
            : base(GetVariableType.Constant, "0", VARIABLE_PLACEHOLDER)
        {
            Init(sqlStatement);
        }

        /// <param name="sqlStatement">
        /// <para>INSERT, UPDATE, and DELETE are all non-queries. At this time you cannot
        ///        CREATE a TABLE via this method.</para>
        /// <para>sqlStatement should specify database NAMES instead of KEYS (i.e., instead
        ///        of specifying agentId use the keyword MACHINE_GROUP_ID).</para>
        /// <para>The specified account/username will have read/write permission for the
        ///        tables it begins with (up to the first '_' character. For instance,
        ///        users configured with access to the 'users' and 'audits' tables will
        ///        have access to queries that include 'users', 'users_roles', 'users_x',
        ///        'audits', 'audits_disk_ul', 'audits_dis_used', etc.)</para>
        /// <para>For security reasons, the database user can never have access to the system
        ///        tables.</para>
        /// </param>
        public ExecuteSqlNonQuery(string sqlStatement, OSTypeEnum osTypeEnum)
            : base(GetVariableType.Constant, "0", VARIABLE_PLACEHOLDER, osTypeEnum)
        {
            Init(sqlStatement);
        }

        /// <param name="sqlStatement">
        /// <para>INSERT, UPDATE, and DELETE are all non-queries. At this time you cannot
        ///        CREATE a TABLE via this method.</para>
        /// <para>sqlStatement should specify database NAMES instead of KEYS (i.e., instead
        ///        of specifying agentId use the keyword MACHINE_GROUP_ID).</para>
        /// <para>The specified account/username will have read/write permission for the
        ///        tables it begins with (up to the first '_' character. For instance,
        ///        users configured with access to the 'users' and 'audits' tables will
        ///        have access to queries that include 'users', 'users_roles', 'users_x',
        ///        'audits', 'audits_disk_ul', 'audits_dis_used', etc.)</para>
        /// <para>For security reasons, the database user can never have access to the system
        ///        tables.</para>
        /// </param>
        public ExecuteSqlNonQuery(string sqlStatement, bool continueOnFailure)
            : base(GetVariableType.Constant, "0", VARIABLE_PLACEHOLDER, continueOnFailure)
        {
            Init(sqlStatement);
        }

        /// <param name="sqlStatement">
        /// <para>INSERT, UPDATE, and DELETE are all non-queries. At this time you cannot
        ///        CREATE a TABLE via this method.</para>
        /// <para>sqlStatement should specify database NAMES instead of KEYS (i.e., instead
        ///        of specifying agentId use the keyword MACHINE_GROUP_ID).</para>
        /// <para>The specified account/username will have read/write permission for the
        ///        tables it begins with (up to the first '_' character. For instance,
        ///        users configured with access to the 'users' and 'audits' tables will
        ///        have access to queries that include 'users', 'users_roles', 'users_x',
        ///        'audits', 'audits_disk_ul', 'audits_dis_used', etc.)</para>
        /// <para>For security reasons, the database user can never have access to the system
        ///        tables.</para>
        /// </param>
        public ExecuteSqlNonQuery(string sqlStatement, OSTypeEnum osTypeEnum, bool continueOnFailure)
            : base(GetVariableType.Constant, "0", VARIABLE_PLACEHOLDER, osTypeEnum, continueOnFailure)
        {
            Init(sqlStatement);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // SQL is packed into the VariableName
            string unpackedData = VariableName.Substring(SQL_PREFIX.Length);
            // Decoding reverses Init's encoding; ">>" and "<<" collapse back to single characters,
            // e.g. stored "a >> b" prints as "a > b".
            unpackedData = unpackedData.Replace("&#39;", "'");
            unpackedData = unpackedData.Replace("&#34;", "\"");
            unpackedData = unpackedData.Replace(">>", ">");
            unpackedData = unpackedData.Replace("<<", "<");

            // The text shown is the decoded SQL, not the form actually stored.
            return string.Format("ExecuteSqlNonQuery: '{0}'; {1} {2}", unpackedData, OSTypeString, ContinueOnFailureString);
        }

        /// <summary>
        /// Input is validated before encoding, so the SELECT check sees the caller's text rather
        /// than escaped text.
        /// </summary>
        private void Init(string nonSelectSql)
        {
            sqlStatement = nonSelectSql;
            // Null and empty are rejected here; whitespace-only text passes this check.
            if (string.IsNullOrEmpty(sqlStatement)) throw new System.ArgumentException("ExecuteSqlNonQuery.sqlStatement cannot be null or empty!");
            // Only the very first characters are compared after upper-casing, so "select ..." is
            // rejected too, while text with leading spaces is not.
            if (sqlStatement.ToUpper().StartsWith("SELECT", System.StringComparison.Ordinal)) throw new System.ArgumentException("ExecuteSqlNonQuery.sqlStatement must NOT begin with 'SELECT'!");

            // Quotes become numeric entities first; the entities contain no angle brackets, so the
            // doubling below never touches them.
            sqlStatement = sqlStatement.Replace("'", "&#39;");
            sqlStatement = sqlStatement.Replace("\"", "&#34;");
            // Angle brackets are doubled rather than escaped, e.g. "x >= 5" becomes "x >>= 5";
            // ToString halves them again.
            sqlStatement = sqlStatement.Replace(">", ">>");
            sqlStatement = sqlStatement.Replace("<", "<<");

            // The SQL travels in the variable name, not the value, for this action.
            VariableName = SQL_PREFIX + sqlStatement;
        }
    }
}
