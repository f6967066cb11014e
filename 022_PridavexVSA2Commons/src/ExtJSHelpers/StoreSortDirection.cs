/*
 * Ascending or descending sort order for a client-side data store.
 */
namespace Pridavex.VSA2.Commons.ExtJSHelpers
{
    public enum StoreSortDirection
    {
        ASC,
        DESC
    }
}
