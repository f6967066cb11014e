/*
 * Maps a device's OS type text to a category path such as "Computer/Windows" by testing lowercase
 * substrings in a fixed order, so the first matching check decides the result. A missing, empty or
 * unmatched OS type yields "Unclassified".
 */
using Pridavex.VSA2.Commons.IoCHelpers;
using Castle.Core.Logging;
using Pridavex.VSA2.Model.Targets;

namespace Pridavex.Monitoring.Service.Classifier
{
    public class DefaultDeviceClassifier : ServiceBase, IDeviceClassifier
    {
        public string Classify(NetworkedDevice device)
        {
            Logger.Debug("Classifying Device: {0}", device.Id);

            if (string.IsNullOrEmpty(device.OsType))
                return "Unclassified";

            // Lowering once makes every check below case-insensitive, so all patterns must be
            // written in lowercase.
            string lowers = device.OsType.ToLower();

            // "windows mobile" is excluded so those devices fall through to Mobile/Windows further
            // down, while "vista" catches strings that lack the word "windows".
            if ((lowers.Contains("windows") && !lowers.Contains("windows mobile")) || lowers.Contains("vista"))
                return "Computer/Windows";

            // Android OS strings can contain "linux", so they are excluded here to reach
            // Mobile/Android.
            if (lowers.Contains("linux") && !lowers.Contains("android"))
                return "Computer/Linux";

            if (lowers.Contains("unix"))
                return "Computer/Unix";

            if (lowers.Contains("solaris"))
                return "Computer/Solaris";

            // Order matters for mixed strings: "juniper router switch" returns Network rather than
            // Network/Router because "switch" is tested first.
            if (lowers.Contains("switch"))
                return "Network";

            if (lowers.Contains("esx"))
                return "Virtual Server/VMWare";

            // The trailing space means "mac os x" matches but "macintosh" does not.
            if (lowers.Contains("mac "))
                return "Computer/Mac";

            if (lowers.Contains("printer"))
                return "Printer/Printer";

            if (lowers.Contains("router") || lowers.Contains("juniper"))
                return "Network/Router";

            if (lowers.Contains("windows mobile"))
                return "Mobile/Windows";

            if (lowers.Contains("iphone") || lowers.Contains("darwin"))
                return "Mobile/iPhone";

            if (lowers.Contains("pda"))
                return "Mobile/Palm";

            if (lowers.Contains("android"))
                return "Mobile/Android";
            
            if (lowers.Contains("symbian"))
                return "Mobile";

            // Catch-all for any other text mentioning "mobile", after the more specific mobile
            // checks have had their turn.
            if (lowers.Contains("mobile"))
                return "Mobile";

            return "Unclassified";

        }
    }
}
