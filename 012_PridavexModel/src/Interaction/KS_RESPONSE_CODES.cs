namespace Pridavex.Model.Interaction
{
    /// <summary>
    /// The answer a dialog gives to the interaction that called it.
    /// </summary>
    public enum KS_RESPONSE_CODES
    {
        VALIDATION_FAILED = 1
    }
}
