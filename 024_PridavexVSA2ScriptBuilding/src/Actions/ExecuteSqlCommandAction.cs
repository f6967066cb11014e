/*
 * Describes a SQL statement kept as a constant variable: Value holds a marker plus the
 * HTML-encoded text, and the placeholder name marks statements whose result is not assigned to a
 * variable.
 */
using System.Web;

namespace Pridavex.VSA2.ScriptBuilding.Actions
{
  public class ExecuteSqlCommandAction : DefineConstantAction
  {
    private static string SQLCMD = "+++SQLCMD:";
    private static string PLACEHOLDER = "SqlCommandPlaceholder";

    public ExecuteSqlCommandAction()
    {
    }

    public ExecuteSqlCommandAction(string variableName, string sqlCommand)
    {
      VariableName = variableName;
      SqlCommand = sqlCommand;
    }

    public ExecuteSqlCommandAction(string sqlCommand) : this(PLACEHOLDER, sqlCommand)
    {
    }

    public virtual string SqlCommand
    {
      get
      {
        // Without the marker prefix, Value is reset to the bare marker, so the command reads as
        // empty.
        if (!Value.StartsWith(SQLCMD))
        {
          Value = SQLCMD;
        }
        return HttpUtility.HtmlDecode(Value.Substring(SQLCMD.Length));
      }
      set
      {
        // Double angle brackets survive encoding, e.g. "a < <<v>>" is stored as the marker plus "a
        // &lt; <<v>>".
        Value = SQLCMD + HttpUtility.HtmlEncode(value).Replace("&lt;&lt;", "<<").Replace("&gt;&gt;",">>");
      }
    }

    public virtual bool ReturnsValue
    {
      get
      {
        return (VariableName != PLACEHOLDER);
      }
    }


    public override string ToString()
    {
			return ReturnsValue ?
				string.Format("Var '{0}' = SQL RESULT: {1}", VariableName, SqlCommand) :
				string.Format("Execute SQL: {0} ", SqlCommand);
    }
   }
}
