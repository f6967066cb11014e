/*
 * Holds ten string settings for one handler mapping, with no parsing, defaults or validation. Even
 * numeric-looking values such as ResponseBufferLimit are kept as the text passed in.
 */
namespace KInstallNet.IIS.IISSettings
{
    internal class HandlerMapping
    {
        /// <summary>
        /// Backing fields stay null until assigned.
        /// </summary>
        private string name;
        private string path;
        private string verb;
        private string modules;
        private string resourceType;
        private string scriptProcessor;
        private string requireAccess;
        private string allowPathInfo;
        private string preCondition;
        private string responseBufferLimit;


        /// <summary>
        /// Leaves every field null, so callers reading properties after this constructor must
        /// handle null.
        /// </summary>
        internal HandlerMapping()
        {
        }

        /// <summary>
        /// Assigns through the properties in parameter order. All ten parameters share the string
        /// type, so passing two arguments in swapped positions compiles and silently stores them
        /// under the wrong names.
        /// </summary>
        internal HandlerMapping(string name, string path, string verb, string modules, string resourceType, string scriptProcessor, string requireAccess, string allowPathInfo, string preCondition, string responseBufferLimit)
        {
            Name = name;
            Path = path;
            Verb = verb;
            Modules = modules;
            ResourceType = resourceType;
            ScriptProcessor = scriptProcessor;
            RequireAccess = requireAccess;
            AllowPathInfo = allowPathInfo;
            PreCondition = preCondition;
            ResponseBufferLimit = responseBufferLimit;
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Path
        {
            get { return path; }
            set { path = value; }
        }
        public string Verb
        {
            get { return verb; }
            set { verb = value; }
        }
        public string Modules
        {
            get { return modules; }
            set { modules = value; }
        }
        public string ResourceType
        {
            get { return resourceType; }
            set { resourceType = value; }
        }
        public string ScriptProcessor
        {
            get { return scriptProcessor; }
            set { scriptProcessor = value; }
        }
        public string RequireAccess
        {
            get { return requireAccess; }
            set { requireAccess = value; }
        }
        public string AllowPathInfo
        {
            get { return allowPathInfo; }
            set { allowPathInfo = value; }
        }
        public string PreCondition
        {
            get { return preCondition; }
            set { preCondition = value; }
        }
        /// <summary>
        /// Stored as given; no range check or numeric conversion happens here.
        /// </summary>
        public string ResponseBufferLimit
        {
            get { return responseBufferLimit; }
            set { responseBufferLimit = value; }
        }
    }
}
