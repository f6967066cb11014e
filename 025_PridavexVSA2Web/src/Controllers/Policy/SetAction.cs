/*
 * Two-valued choice between adding to a set and removing from it.
 */
namespace Pridavex.VSA2.Web.Controllers.Policy
{
    public enum SetAction
    {
        Add, Remove
    }
}
