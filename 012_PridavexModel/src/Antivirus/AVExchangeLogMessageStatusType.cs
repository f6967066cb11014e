namespace Pridavex.Model.Antivirus
{
    /// <summary>
    /// Important. The order must correspond to the order in the returned arraylist of AVExchangeLogMessageStatus.
    /// It is also the Id of the Entity.
    /// The "status" codes of the Exchange Log Message received in the Hermes Event package.
    /// </summary>
    public enum AVExchangeLogMessageStatusType
    {
        /// <summary>
        /// The values are stored as entity Ids, so they must not be renumbered.
        /// </summary>
        MailboxCountMessage = 0,
        TamperedFileMessage = 1,
        Success = 2,
    }
}
