namespace Pridavex.Commons
{
    public static class Constants
    {
        /// <summary>
        /// The agent GUID the server (KServer) uses for itself; alert texts show it as "KServer".
        /// </summary>
        public const string RESERVED_GUID_KSERVER = "123456789";

        /// <summary>
        /// Folder of the KDebug switch files and logs; ends with a separator.
        /// </summary>
        public const string PRIDAVEX_DEBUG_FOLDER = @"C:\PridavexDebug\";
    }
}
