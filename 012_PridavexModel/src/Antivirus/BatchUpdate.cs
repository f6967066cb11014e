/*
 * Records one update run: old and new signature and program versions, manifest hashes, endpoint
 * counts, timing, progress status and failure details. CheckForUpdates reads the newest signature
 * version from an XML document, and CheckManifest hashes the remote manifest. Both record failures
 * through MarkAsFailed instead of throwing. The Updated flags then compare the stored old and new
 * values, while Elapsed, Complete and Failed report the run's state from its times and status.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using System.Net;
namespace Pridavex.Model.Antivirus
{
    public class BatchUpdate
    {
        public BatchUpdate() { }

        private DateTime? _EndTime;
        private System.Exception _Error;
        private int _EndpointsAffected;
        private int _Id;
        private Boolean _ManifestUpdated;
        private String _Message;
        private string _NewManifestHash;
        private string _NewProgramVersion;
        private string _NewSignatureVersion;
        private string _OldManifestHash;
        private string _OldProgramVersion;
        private string _OldSignatureVersion;
        private int _RetriedEndpoints;
        private string _RssFeedUrl;
        private string _UpdateXmlUrl;
        private BatchUpdateProgressType _ProgressStatus;
        private string _StackTrace;
        private DateTime? _StartTime;

        protected int ProcessId { get; set; }

        protected int AsyncTimeout { get; set; }

        protected int KillTimeout { get; set; }

        /// <summary>
        /// Prepares a run for CheckForUpdates: the old signature version to compare against, and
        /// the address of the XML document that holds the new one.
        /// </summary>
        public BatchUpdate(string _OldAVVersion, string _UpdateXmlUrl)
        {
            this._OldSignatureVersion = _OldAVVersion;
            this._UpdateXmlUrl = _UpdateXmlUrl;
        }

        /// <summary>
        /// Builds a run from results already known. A true manifest flag makes ManifestUpdated
        /// report a change whatever the hashes say.
        /// </summary>
        public BatchUpdate(string _OldSignatureVersion, string _OldProgramVersion,
                                string _NewSignatureVersion, string _NewProgramVersion,
                                bool _ManifestChanged, int _EndpointsAffected)
        {
            this._OldSignatureVersion = _OldSignatureVersion;
            this._OldProgramVersion = _OldProgramVersion;
            this._NewSignatureVersion = _NewSignatureVersion;
            this._NewProgramVersion = _NewProgramVersion;
            this._ManifestUpdated = _ManifestChanged;
            this._EndpointsAffected = _EndpointsAffected;
        }

        public virtual DateTime? StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }

        public virtual DateTime? EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }

        /// <summary>
        /// StartTime must be set, or reading .Value throws InvalidOperationException. While EndTime
        /// is null the run is timed up to now, so a start at 10:00 read at 10:05 gives five
        /// minutes.
        /// </summary>
        public virtual TimeSpan Elapsed
        {
            get
            {
                return (EndTime ?? DateTime.Now).Subtract(StartTime.Value);
            }
        }

        /// <summary>
        /// Reflects only the signature comparison, not ProgramUpdated or ManifestUpdated.
        /// </summary>
        public virtual Boolean ThereWasUpdate
        {
            get { return SignatureUpdated; }
        }

        public virtual string OldSignatureVersion
        {
            get { return _OldSignatureVersion; }
            set { _OldSignatureVersion = value; }
        }

        public virtual string OldProgramVersion
        {
            get { return _OldProgramVersion; }
            set { _OldProgramVersion = value; }
        }

        public virtual string NewSignatureVersion
        {
            get { return _NewSignatureVersion; }
            set { _NewSignatureVersion = value; }
        }

        public virtual string NewProgramVersion
        {
            get { return _NewProgramVersion; }
            set { _NewProgramVersion = value; }
        }

        public virtual Boolean SignatureUpdated
        {
            // A null or empty new version never counts as an update, so old "1" with new null
            // reports false.
            get { return (_OldSignatureVersion != _NewSignatureVersion) && !string.IsNullOrEmpty(_NewSignatureVersion); }
        }

        public virtual Boolean ProgramUpdated
        {
            // Plain string comparison with no empty check, so null against "1" counts as an
            // update.
            get { return _OldProgramVersion != _NewProgramVersion; }
        }

        public virtual Boolean ManifestUpdated
        {
            // Two null hashes compare equal, so a run that was never checked reports no manifest
            // change unless the constructor flag says otherwise.
            get { return _ManifestUpdated || OldManifestHash != NewManifestHash; }
        }

        public virtual int EndpointsAffected
        {
            get { return _EndpointsAffected; }
            set { _EndpointsAffected = value; }
        }

        public virtual Exception Error
        {
            get { return _Error; }
            protected set { _Error = value; }
        }

        public virtual int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual BatchUpdateProgressType ProgressStatus
        {
            get { return _ProgressStatus; }
            set { _ProgressStatus = value; }
        }

        string sourceUrl;
        public virtual string SourceUrl
        {
            get { return sourceUrl; }
            set { sourceUrl = value; }
        }

        public virtual string SourceManifestUrl
        {
            // Appends a fixed file name after a slash. A SourceUrl that already ends in a slash
            // gives a double slash, and a null SourceUrl gives the slash and file name alone.
            get { return sourceUrl + @"/avginfo.ctf"; }
        }

        private string updateFolder = "";
        public virtual string UpdateFolder
        {
            get { return updateFolder; }
            set { updateFolder = value; }
        }

        public virtual string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        public virtual string StackTrace
        {
            get { return _StackTrace; }
            set { _StackTrace = value; }
        }

        public virtual Boolean Complete
        {
            get { return ProgressStatus == BatchUpdateProgressType.Complete; }
        }

        public virtual Boolean Failed
        {
            get { return ProgressStatus == BatchUpdateProgressType.Failed; }
        }

        public virtual string RssFeedUrl
        {
            get { return _RssFeedUrl; }
            set { _RssFeedUrl = value; }
        }

        public virtual string OldManifestHash
        {
            get { return _OldManifestHash; }
            set { _OldManifestHash = value; }
        }

        public virtual string NewManifestHash
        {
            get { return _NewManifestHash; }
            set { _NewManifestHash = value; }
        }

        private System.Security.Cryptography.HashAlgorithm hasher;
        public virtual System.Security.Cryptography.HashAlgorithm Hasher
        {
            get { return hasher; }
            set { hasher = value; }
        }

        public virtual int RetriedEndpoints
        {
            get { return _RetriedEndpoints; }
            set { _RetriedEndpoints = value; }
        }

        public virtual string UpdateXmlUrl
        {
            get { return _UpdateXmlUrl; }
            set { _UpdateXmlUrl = value; }
        }

        /// <summary>
        /// SourceUrl and a fresh Hasher must be set first. The finally block clears the Hasher,
        /// which releases it, so a second call with the same instance fails and is recorded as a
        /// failure. On success only NewManifestHash changes, to the Base64 text of the hash. On any
        /// failure it keeps its previous value and the run is marked failed.
        /// </summary>
        public virtual void CheckManifest()
        {
            WebResponse response = null;
            try
            {
                var request = WebRequest.Create(SourceManifestUrl);
                // The timeout is in milliseconds, so this allows 20 seconds for the response.
                request.Timeout = 20 * 1000;
                response = request.GetResponse();
                var myRemoteFileStream = response.GetResponseStream();

                NewManifestHash = Convert.ToBase64String(Hasher.ComputeHash(myRemoteFileStream));
            }
            catch (Exception ex)
            {
                // Wraps the cause together with the manifest address, and the run's message and
                // stack trace are taken from this wrapper.
                MarkAsFailed(new UnableToContactAVGUpdateSiteException(SourceManifestUrl, ex));
            }
            finally
            {
                if (Hasher != null)
                    Hasher.Clear();
                if (response != null)
                    response.Close();
            }
        }

        /// <summary>
        /// Sets the end time in local time, the same DateTime.Now clock that Elapsed uses while a
        /// run is open.
        /// </summary>
        public virtual void MarkAsFailed(string message)
        {
            EndTime = DateTime.Now;
            ProgressStatus = Pridavex.Model.Antivirus.BatchUpdateProgressType.Failed;
            Message = message;
        }

        /// <summary>
        /// Keeps the exception's stack trace and message but not the exception object, so Error is
        /// left as it was.
        /// </summary>
        public virtual void MarkAsFailed(Exception exception)
        {
            StackTrace = exception.StackTrace;
            MarkAsFailed(exception.Message);
        }

        public virtual long GetVersionAsNumber(string version)
        {
            if (version == null)
                return 0;

            var tokens = version.Trim()
                .Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

            if (tokens.Length != 4)
                return 0;

            return Convert.ToInt64(tokens[3]) +
                Convert.ToInt64(tokens[2]) * 10000 +
                Convert.ToInt64(tokens[1]) * 10000 * 1000 +
                Convert.ToInt64(tokens[0]) * 10000 * 1000 * 1000;
        }

        /// <summary>
        /// Any failure, including a null UpdateXmlUrl or an unreachable document, is recorded
        /// through MarkAsFailed and leaves NewSignatureVersion unchanged.
        /// </summary>
        public virtual void CheckForUpdates()
        {
            try
            {
                var newVersion = "";
                // Reads node by node until the current node is named iavi or the document ends.
                // The start tag is reached before the matching end tag, so the loop stops at the
                // first iavi start tag.
                using (var reader = XmlReader.Create(UpdateXmlUrl))
                {
                    while ((reader.Name != "iavi") && !reader.EOF) reader.Read();
                    // Moves to the node after iavi, normally its text, whose value becomes the
                    // version. With no iavi node the reader is already at the end, the value is
                    // empty, and SignatureUpdated stays false.
                    reader.Read();
                    newVersion = reader.Value;
                }

                NewSignatureVersion = newVersion;
            }
            catch (Exception ex)
            {
                // Records the status, end time, message and stack trace of the failure.
                MarkAsFailed(ex);
            }
        }
    }
}
