namespace Pridavex.VSA2.ScriptBuilding.Fluent

{
    public enum OnFailure
    {
        Ignore = 0,
        Error,
        Abort,
        ContinueAndLogAsError
    }
    
    /// <summary>
    /// Indicates how the emitted code should block the blocks of code inside the conditional's 
    /// execution block.
    /// </summary>
    public enum BlockType
    {
        Sub = 0,
        Then,
        Else,
        WhileLoop,
        ForLoop
    }


    /// <summary>
    /// Indicates the type of a conditional statement, if while or for loops.
    /// </summary>
    public enum ConditionalStatementType
    {
        None = 0,
        If = 1,
        While = 2,
        For = 3
    }
}
