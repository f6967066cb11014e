/*
 * Block kinds in the script builder: sub, then, else, and two loop forms.
 */
namespace Pridavex.Model.Scripting.Builder
{
    public enum BlockType
    {
        Sub = 0,
        Then = 1,
        Else = 2,
        WhileLoop = 3,
        ForLoop = 4,
    }
}
