namespace Pridavex.Model
{
    public enum Callback
    {
        /// <summary>
        /// None means no callback is made.
        /// </summary>
        None = 0, OnSuccess = 1, OnFailure = 2, OnDone = 3
    }
}
