namespace Pridavex.Commons.DynamicScript.ScriptActions
{
    /// <summary>
    /// A GetVariable step whose value is a SELECT query, encoded the same way as ExecuteSqlNonQuery
    /// but stored in VariableValue; the caller-supplied variableName receives the result.
    /// </summary>
    public class GetVariableSqlQuery : GetVariable
    {
        /// <summary>
        /// The base is built with this constant value, and Init then replaces it with the prefixed,
        /// encoded query.
        /// </summary>
        private const string VALUE_PLACEHOLDER = "PLACEHOLDER";
        private string sqlStatement;
        /// <summary>
        /// Kept so ToString can strip the same prefix that Init added; the prefix differs by
        /// command type.
        /// </summary>
        private SqlCmdType sqlCmdType;

        /// <param name="sqlQuery">
        /// <para>sqlQuery should specify database NAMES instead of KEYS (i.e.,
        ///        "machName" instead of "agentId").</para>
        /// <para>The specified account/username will have read/write permission
        ///        for the tables it begins with (up to the first '_' character.
        ///        For instance, users configured with access to the 'users' and
        ///        'audits' tables will have access to queries that include
        ///        'users', 'users_roles', 'users_x', 'audits',
        ///        'audits_disk_ul', 'audits_dis_used', etc.)</para>
        /// <para>For security reasons, the database user can never have access
        ///        to the system tables.</para>
        /// <para>To limit rows returned, you can apply a WHERE or similiar
        ///        statement to your sqlQuery (i.e., "WHERE agentId = '12345678'").
        ///        If you return a row count greater than 1 (for one column), the
        ///        resulting string will be delimited by semicolons.</para>
        /// <para>To return more than one column, you can separate result columns
        ///        with a comma in the SELECT section of the query (i.e., SELECT
        ///        firstName, homePhoneNum).</para>
        /// </param>
        public GetVariableSqlQuery(SqlCmdType cmdType, string sqlQuery, string variableName)
            : base(GetVariableType.Constant, VALUE_PLACEHOLDER, variableName)
        {
            // Every constructor funnels through Init so validation and encoding always run after
            // the base has been set up.
            Init(cmdType, sqlQuery);
        }

        /// <param name="sqlQuery">
        /// <para>sqlQuery should specify database NAMES instead of KEYS (i.e.,
        ///        "machName" instead of "agentId").</para>
        /// <para>The specified account/username will have read/write permission
        ///        for the tables it begins with (up to the first '_' character.
        ///        For instance, users configured with access to the 'users' and
        ///        'audits' tables will have access to queries that include
        ///        'users', 'users_roles', 'users_x', 'audits',
        ///        'audits_disk_ul', 'audits_dis_used', etc.)</para>
        /// <para>For security reasons, the database user can never have access
        ///        to the system tables.</para>
        /// <para>To limit rows returned, you can apply a WHERE or similiar
        ///        statement to your sqlQuery (i.e., "WHERE agentId = '12345678'").
        ///        If you return a row count greater than 1 (for one column), the
        ///        resulting string will be delimited by semicolons.</para>
        /// <para>To return more than one column, you can separate result columns
        ///        with a comma in the SELECT section of the query (i.e., SELECT
        ///        firstName, homePhoneNum).</para>
        /// </param>
        public GetVariableSqlQuery(SqlCmdType cmdType, string sqlQuery, string variableName, OSTypeEnum osTypeEnum)
            : base(GetVariableType.Constant, VALUE_PLACEHOLDER, variableName, osTypeEnum)
        {
            Init(cmdType, sqlQuery);
        }

        /// <param name="sqlQuery">
        /// <para>sqlQuery should specify database NAMES instead of KEYS (i.e.,
        ///        "machName" instead of "agentId").</para>
        /// <para>The specified account/username will have read/write permission
        ///        for the tables it begins with (up to the first '_' character.
        ///        For instance, users configured with access to the 'users' and
        ///        'audits' tables will have access to queries that include
        ///        'users', 'users_roles', 'users_x', 'audits',
        ///        'audits_disk_ul', 'audits_dis_used', etc.)</para>
        /// <para>For security reasons, the database user can never have access
        ///        to the system tables.</para>
        /// <para>To limit rows returned, you can apply a WHERE or similiar
        ///        statement to your sqlQuery (i.e., "WHERE agentId = '12345678'").
        ///        If you return a row count greater than 1 (for one column), the
        ///        resulting string will be delimited by semicolons.</para>
        /// <para>To return more than one column, you can separate result columns
        ///        with a comma in the SELECT section of the query (i.e., SELECT
        ///        firstName, homePhoneNum).</para>
        /// </param>
        public GetVariableSqlQuery(SqlCmdType cmdType, string sqlQuery, string variableName, bool continueOnFailure)
            : base(GetVariableType.Constant, VALUE_PLACEHOLDER, variableName, continueOnFailure)
        {
            Init(cmdType, sqlQuery);
        }

        /// <param name="sqlQuery">
        /// <para>sqlQuery should specify database NAMES instead of KEYS (i.e.,
        ///        "machName" instead of "agentId").</para>
        /// <para>The specified account/username will have read/write permission
        ///        for the tables it begins with (up to the first '_' character.
        ///        For instance, users configured with access to the 'users' and
        ///        'audits' tables will have access to queries that include
        ///        'users', 'users_roles', 'users_x', 'audits',
        ///        'audits_disk_ul', 'audits_dis_used', etc.)</para>
        /// <para>For security reasons, the database user can never have access
        ///        to the system tables.</para>
        /// <para>To limit rows returned, you can apply a WHERE or similiar
        ///        statement to your sqlQuery (i.e., "WHERE agentId = '12345678'").
        ///        If you return a row count greater than 1 (for one column), the
        ///        resulting string will be delimited by semicolons.</para>
        /// <para>To return more than one column, you can separate result columns
        ///        with a comma in the SELECT section of the query (i.e., SELECT
        ///        firstName, homePhoneNum).</para>
        /// </param>
        public GetVariableSqlQuery(SqlCmdType cmdType, string sqlQuery, string variableName, OSTypeEnum osTypeEnum, bool continueOnFailure)
            : base(GetVariableType.Constant, VALUE_PLACEHOLDER, variableName, osTypeEnum, continueOnFailure)
        {
            Init(cmdType, sqlQuery);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // SQL is packed into the VariableValue
            string unpackedData = VariableValue.Substring(ScriptAction.GetSqlTypePrefix(sqlCmdType).Length);
            // Reverses Init's encoding in the opposite order; stored "a >> 1" prints as "a > 1".
            unpackedData = unpackedData.Replace("&#39;", "'");
            unpackedData = unpackedData.Replace("&#34;", "\"");
            unpackedData = unpackedData.Replace(">>", ">");
            unpackedData = unpackedData.Replace("<<", "<");

            // The variable name is shown in #...# form, the way scripts refer to it.
            return string.Format("GetVariableSqlQuery: '{0}' result returned in #{1}#; {2} {3}", unpackedData, VariableName, OSTypeString, ContinueOnFailureString);
        }

        /// <summary>
        /// The command type is saved before the query so the prefix used in VariableValue and in
        /// ToString is always the same one.
        /// </summary>
        private void Init(SqlCmdType cmdType, string sqlQuery)
        {
            sqlCmdType = cmdType;
            sqlStatement = sqlQuery;
            // Null and empty are rejected; whitespace-only text fails the SELECT check below
            // instead.
            if (string.IsNullOrEmpty(sqlStatement)) throw new System.ArgumentException("GetVariableSqlQuery.sqlQuery cannot be null or empty!");
            // This is the mirror of ExecuteSqlNonQuery: queries here must start with SELECT (any
            // case), and leading spaces make the check fail.
            if (!sqlStatement.ToUpper().StartsWith("SELECT", System.StringComparison.Ordinal)) throw new System.ArgumentException("GetVariableSqlQuery.sqlQuery must begin with 'SELECT'!");

            // Quotes are replaced before the brackets are doubled; the entities hold no angle
            // brackets, so they survive the doubling unchanged.
            sqlStatement = sqlStatement.Replace("'", "&#39;");
            sqlStatement = sqlStatement.Replace("\"", "&#34;");
            // Angle brackets are doubled, e.g. "id > 3" becomes "id >> 3".
            sqlStatement = sqlStatement.Replace(">", ">>");
            sqlStatement = sqlStatement.Replace("<", "<<");

            // The query is stored in VariableValue behind the type prefix, which ToString strips
            // by length.
            VariableValue = ScriptAction.GetSqlTypePrefix(sqlCmdType) + sqlStatement;
        }
    }
}
