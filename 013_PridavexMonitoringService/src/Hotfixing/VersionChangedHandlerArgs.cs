using System;
using Pridavex.VSA2.Commons.Utility;

namespace Pridavex.Monitoring.Service.Hotfixing
{
    public class VersionChangedHandlerArgs : EventArgs
    {
        public VersionChangedHandlerArgs(AppVersion oldVersion, AppVersion newVersion)
        {
            OldVersion = oldVersion;
            NewVersion = newVersion;
        }

        public AppVersion OldVersion { get; private set; }

        public AppVersion NewVersion { get; private set; }
    }
}
