/*
 * Conditional statement kinds: none, if, while and for, numbered 0 to 3.
 */
namespace Pridavex.Model.Scripting.Builder
{
    public enum ConditionalStatementType
    {
        None = 0,
        If = 1,
        While = 2,
        For = 3
    }
}
