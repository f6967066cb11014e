namespace Pridavex.AppFoundation
{
    /// <summary>
    /// Whether a dialog opens a new item or one already saved.
    /// </summary>
    public enum AddEditModeType
    {
        NEW,
        EDIT
    }
}
