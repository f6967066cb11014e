/*
 * Names three scopes, Classifications, Roles and All, that an acceptance can cover.
 */
namespace Pridavex.VSA2.Web.Controllers.Category
{
    public enum AcceptScope
    {
        Classifications,
        Roles,
        All,
    }

}
