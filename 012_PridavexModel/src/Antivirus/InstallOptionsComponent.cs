/*
 * Holds the choices for an unattended antivirus install and turns them into two installer command
 * lines: one for a workstation and one for a server running the Exchange and SharePoint add-ins.
 * Callers set the flags and text properties, then call one of the two GenerateInstallString
 * overloads, then read GeneratedInstallString and GeneratedInstallString_Exchange. Both overloads
 * build feature names into install lists and removal lists, join them, and append them after fixed
 * switches for silent mode. The overload that takes a SystemInfo also blocks desktop-only features
 * on a server and allows SharePoint only there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Pridavex.Model.Antivirus
{
    public class InstallOptionsComponent
    {
        private bool _UseInstallCommandLine;

        /// <summary>
        /// Sets the defaults an unconfigured instance generates from. E-mail scanning, process
        /// killing and the shell extension start on, and every optional add-in starts off. With
        /// these defaults the workstation line installs fea_Antivir, fea_ResShld and
        /// EmailPluginsFea and removes the link-scanner family and fea_IDP. UserName, CompanyName
        /// and TargetDirectory stay null, which is harmless while their Use flags are false.
        /// </summary>
        public InstallOptionsComponent()
        {
            UseInstallCommandLine = false;
            UseUserName = false;
            UseCompanyName = false;
            UseTargetDirectory = false;
            KillRunningApps = true;
            KillWindowsDefender = true;
            Reboot = true;
            Toolbar = false;
            OfficeComponent = false;
            EmailScanner = true;
            Firewall = false;
            Antispam = false;
            LinkScanner = false;
            SurfShield = false;
            WebShield = false;
            SearchShield = false;
            IDProtection = false;
            ShellExtension = true;
            RunScriptBeforeInstall = false;
            RunScriptAfterInstall = false;
            // Zero is the starting script id, set alongside both script flags being off.
            PreInstallScriptId = 0;
            PostInstallScriptId = 0;
            _HideAVGInterface = false;
            ExchangeComponent = false;
            SharepointComponent = false;
        }
        /// <summary>
        /// Only when this flag is true would a caller pass the generated line to the installer; the
        /// generators themselves build both strings whatever its value.
        /// </summary>
        public virtual bool UseInstallCommandLine
        {
            get { return _UseInstallCommandLine; }
            set { _UseInstallCommandLine = value; }
        }
        private bool _UseUserName;
        /// <summary>
        /// When true, both generated lines carry /UserName with UserName in quotes; when false,
        /// UserName is ignored.
        /// </summary>
        public virtual bool UseUserName {
            get { return _UseUserName; }
            set { _UseUserName = value; }
        }
        private string _UserName;
        public virtual string UserName {
            get { return _UserName; }
            set { _UserName = value; }
        }
        private bool _UseCompanyName;
        /// <summary>
        /// When true, both lines carry /CompanyName with CompanyName; when false, CompanyName is
        /// ignored.
        /// </summary>
        public virtual bool UseCompanyName {
            get { return _UseCompanyName; }
            set { _UseCompanyName = value; }
        }
        private string _CompanyName;
        public virtual string CompanyName {
            get { return _CompanyName; }
            set { _CompanyName = value; }
        }
        private bool _UseTargetDirectory;
        /// <summary>
        /// When true, /TargetInstallationPath with TargetDirectory is appended as the last switch
        /// of both lines.
        /// </summary>
        public virtual bool UseTargetDirectory {
            get { return _UseTargetDirectory; }
            set { _UseTargetDirectory = value; }
        }
        private string _TargetDirectory;
        public virtual string TargetDirectory {
            get { return _TargetDirectory; }
            set { _TargetDirectory = value; }
        }
        private bool _KillRunningApps;
        /// <summary>
        /// True adds /KillProcessesIfNeeded to both lines, so the installer may close processes
        /// that block it.
        /// </summary>
        public virtual bool KillRunningApps {
            get { return _KillRunningApps; }
            set { _KillRunningApps = value; }
        }
        private bool _KillWindowsDefender;
        public virtual bool KillWindowsDefender
        {
            get { return _KillWindowsDefender; }
            set { _KillWindowsDefender = value; }
        }
        private bool _Reboot;
        public virtual bool Reboot {
            get { return _Reboot; }
            set { _Reboot = value; }
        }
        private bool _Toolbar;
        /// <summary>
        /// The logic is inverted: only a false value writes a switch, /InstallToolbar=0. A true
        /// value writes nothing and leaves the installer default in place.
        /// </summary>
        public virtual bool Toolbar {
            get { return _Toolbar; }
            set { _Toolbar = value; }
        }

        private bool _OfficeComponent;
        public virtual bool OfficeComponent
        {
            get { return _OfficeComponent; }
            set { _OfficeComponent = value; }
        }
        private bool _EmailScanner;
        /// <summary>
        /// In the parameterless generator this chooses whether EmailPluginsFea goes to the
        /// workstation install list or its removal list. The server-aware generator also requires a
        /// non-server system.
        /// </summary>
        public virtual bool EmailScanner {
            get { return _EmailScanner; }
            set { _EmailScanner = value; }
        }
        private bool _Firewall;
        public virtual bool Firewall {
            get { return _Firewall; }
            set { _Firewall = value; }
        }
        private bool _Antispam;
        public virtual bool Antispam {
            get { return _Antispam; }
            set { _Antispam = value; }
        }
        private bool _LinkScanner;
        /// <summary>
        /// Gates SurfShield, SearchShield and WebShield. When false, all four link-scanner features
        /// are removed from both lines, whatever the three sub-flags say.
        /// </summary>
        public virtual bool LinkScanner {
            get { return _LinkScanner; }
            set { _LinkScanner = value; }
        }
        private bool _SurfShield;
        public virtual bool SurfShield {
            get { return _SurfShield; }
            set { _SurfShield = value; }
        }
        private bool _WebShield;
        public virtual bool WebShield {
            get { return _WebShield; }
            set { _WebShield = value; }
        }
        private bool _SearchShield;
        public virtual bool SearchShield {
            get { return _SearchShield; }
            set { _SearchShield = value; }
        }
        private bool _SystemTools;
        private bool _ShellExtension;
        private bool _RunScriptBeforeInstall;
        private bool _RunScriptAfterInstall;
        private int _PreInstallScriptId;
        private int _PostInstallScriptId;

        /// <summary>
        /// Output of the last GenerateInstallString call for a workstation. It is null until the
        /// first call and is replaced on every later call.
        /// </summary>
        private string _GeneratedInstallString;
        public virtual string GeneratedInstallString
        {
            get { return _GeneratedInstallString; }
            set { _GeneratedInstallString = value; }
        }

        /// <summary>
        /// The Exchange/SharePoint server command line from the same call. It is built from its own
        /// feature lists, so it can differ from the workstation line.
        /// </summary>
        private string _GeneratedInstallString_Exchange;
        public virtual string GeneratedInstallString_Exchange
        {
            get { return _GeneratedInstallString_Exchange; }
            set { _GeneratedInstallString_Exchange = value; }
        }

        public bool SystemTools
        {
            get { return _SystemTools; }
            set { _SystemTools = value; }
        }

        public bool ShellExtension
        {
            get { return _ShellExtension; }
            set { _ShellExtension = value; }
        }
        public bool RunScriptBeforeInstall
        {
            get { return _RunScriptBeforeInstall; }
            set { _RunScriptBeforeInstall = value; }
        }

        public bool RunScriptAfterInstall
        {
            get { return _RunScriptAfterInstall; }
            set { _RunScriptAfterInstall = value; }
        }

        public int PreInstallScriptId
        {
            get { return _PreInstallScriptId; }
            set { _PreInstallScriptId = value; }
        }

        public int PostInstallScriptId
        {
            get { return _PostInstallScriptId; }
            set { _PostInstallScriptId = value; }
        }

        private bool _HideAVGInterface;
        /// <summary>
        /// When true, fea_AVG_StartMenu is added only to the workstation removal list. The Exchange
        /// line is not affected.
        /// </summary>
        public virtual bool HideAVGInterface
        {
            get { return _HideAVGInterface; }
            set { _HideAVGInterface = value; }
        }
        private bool _IDProtection;

        /// <summary>
        /// Controls fea_IDP on both lines. The server-aware generator removes it on a server even
        /// when this is true.
        /// </summary>
        public bool IDProtection
        {
            get { return _IDProtection; }
            set { _IDProtection = value; }
        }

        private bool _ExchangeComponent;
        /// <summary>
        /// Chooses whether the four fea_SrvAddI__Ex* features go to the Exchange install list or
        /// its removal list. Only the Exchange line reads it.
        /// </summary>
        public virtual bool ExchangeComponent
        {
            get { return _ExchangeComponent; }
            set { _ExchangeComponent = value; }
        }
        
        private bool _SharepointComponent;
        /// <summary>
        /// Controls fea_SrvAddI__Shrp on the Exchange line only. The server-aware generator
        /// installs it only when the system is a server.
        /// </summary>
        public virtual bool SharepointComponent
        {
            get { return _SharepointComponent; }
            set { _SharepointComponent = value; }
        }
    


        /// <summary>
        /// Removal switch used for the workstation line when its removal list is empty. It has the
        /// same fixed features that start the longer switch built when the list has entries.
        /// </summary>
        private const string wsremoveFeatures = " /RemoveFeatures=fea_AntiSpm,fea_SysTool,fea_SrvAddI__ExAS,fea_Client,fea_GUI__Gadg,fea_FW";
        /// <summary>
        /// Removal switch used for the Exchange line when its removal list is empty. Its features
        /// also start the switch built when that list has entries.
        /// </summary>
        private const string exchremoveFeatures = " /RemoveFeatures=fea_Client,fea_IDP,fea_GUI__Gadg,fea_FW,fea_SysTool,EmailPluginsFea,fea_Emails__Outlook,fea_AntiSpm,fea_Emails__EMC";

        /// <summary>
        /// Removes every double quote so a value cannot end the quotes written around it. For
        /// example, ab"c becomes abc. Null passes through as null, and AppendFormat then writes it
        /// as an empty value, giving /UserName="".
        /// </summary>
        private static string QuotedValue(string value)
        {
            return value == null ? null : value.Replace("\"", string.Empty);
        }

        /// <summary>
        /// Builds both command lines from the flags alone, with no check on the target system. The
        /// switch order is fixed: identity, process killing, toolbar, /InstallFeatures,
        /// /RemoveFeatures, then the target path. Each flag puts a feature name either in an
        /// install list or in a removal list.
        /// </summary>
        public void GenerateInstallString()
        {
            // Base switches for a silent, non-interactive install. The trailing space separates
            // them from the switches appended next.
            StringBuilder commandLineBuilder = new StringBuilder("/NoSelfUpdate /DisableScan /UILevel=silent /ChangeBrowserSearchProvider=0 /ParticipateProductImprovement=0 ");
            StringBuilder exchangeCommandLineBuilder = new StringBuilder("/NoSelfUpdate /DisableScan /UILevel=silent  /ChangeBrowserSearchProvider=0 /ParticipateProductImprovement=0 ");
            StringBuilder removeBuilder = new StringBuilder("");

            // Four lists: workstation installs, Exchange installs, and the removal list for each
            // line. The required features fea_Antivir and fea_ResShld are added later as a fixed
            // prefix, so they are never listed here.
            IList<string> wsFeats = new List<string>();
            IList<string> exchFeats = new List<string>();
            IList<string> wsFeatsToRemove = new List<string>();
            IList<string> exchFeatsToRemove = new List<string>();

            if (UseUserName)
            {
                commandLineBuilder.AppendFormat(" /UserName=\"{0}\"", QuotedValue(UserName));
                exchangeCommandLineBuilder.AppendFormat(" /UserName=\"{0}\"", QuotedValue(UserName));
            }

            if (UseCompanyName)
            {
                commandLineBuilder.AppendFormat(" /CompanyName=\"{0}\"", QuotedValue(CompanyName));
                exchangeCommandLineBuilder.AppendFormat(" /CompanyName=\"{0}\"", QuotedValue(CompanyName));
            }

            if (KillRunningApps)
            {
                commandLineBuilder.Append(" /KillProcessesIfNeeded");
                exchangeCommandLineBuilder.Append(" /KillProcessesIfNeeded");
            }
            if (!Toolbar)
            {
                commandLineBuilder.Append(" /InstallToolbar=0");
                exchangeCommandLineBuilder.Append(" /InstallToolbar=0");
            }

            // In this overload the e-mail choice changes only the workstation lists.
            if (EmailScanner)
                wsFeats.Add("EmailPluginsFea");
            else
                wsFeatsToRemove.Add("EmailPluginsFea");

            // The three sub-features are read only inside this branch. Each one goes to the
            // install or removal list of both lines, so the two lines always agree on them.
            if (LinkScanner)
            {
                wsFeats.Add("LinkScnFea");
                exchFeats.Add("LinkScnFea");

                if (SurfShield)
                {
                    wsFeats.Add("fea_SrchSrf__Surf");
                    exchFeats.Add("fea_SrchSrf__Surf");
                }
                else
                {
                    wsFeatsToRemove.Add("fea_SrchSrf__Surf");
                    exchFeatsToRemove.Add("fea_SrchSrf__Surf");
                }
                if (SearchShield)
                {
                    wsFeats.Add("fea_SrchSrf__Search");
                    exchFeats.Add("fea_SrchSrf__Search");
                }
                else
                {
                    wsFeatsToRemove.Add("fea_SrchSrf__Search");
                    exchFeatsToRemove.Add("fea_SrchSrf__Search");
                }
                if (WebShield)
                {
                    wsFeats.Add("fea_OnlnSc");
                    exchFeats.Add("fea_OnlnSc");
                }
                else
                {
                    wsFeatsToRemove.Add("fea_OnlnSc");
                    exchFeatsToRemove.Add("fea_OnlnSc");
                }

            }
            else
            {
                // With the link scanner off, the scanner and all three sub-features are removed
                // from both lines, so stray true sub-flags cannot install them.
                wsFeatsToRemove.Add("LinkScnFea");
                wsFeatsToRemove.Add("fea_SrchSrf__Search");
                wsFeatsToRemove.Add("fea_SrchSrf__Surf");
                exchFeatsToRemove.Add("LinkScnFea");
                exchFeatsToRemove.Add("fea_SrchSrf__Search");
                exchFeatsToRemove.Add("fea_SrchSrf__Surf");

                wsFeatsToRemove.Add("fea_OnlnSc");
                exchFeatsToRemove.Add("fea_OnlnSc");
            }

            if(HideAVGInterface)
            {
                wsFeatsToRemove.Add("fea_AVG_StartMenu");                
            }

            // Only the Exchange lists are touched: the four Exchange add-in features are installed
            // or removed as a group.
            if (ExchangeComponent)
            {
                exchFeats.Add("fea_SrvAddI__ExSmtp");
                exchFeats.Add("fea_SrvAddI__ExRte");
                exchFeats.Add("fea_SrvAddI__ExVS");
                exchFeats.Add("fea_SrvAddI__ExAS");
            }
            else
            {
                exchFeatsToRemove.Add("fea_SrvAddI__ExSmtp");
                exchFeatsToRemove.Add("fea_SrvAddI__ExRte");
                exchFeatsToRemove.Add("fea_SrvAddI__ExVS");
                exchFeatsToRemove.Add("fea_SrvAddI__ExAS");
            }

            if (IDProtection)
            {
                wsFeats.Add("fea_IDP");
                exchFeats.Add("fea_IDP");
            }
            else
            {
                wsFeatsToRemove.Add("fea_IDP");
                exchFeatsToRemove.Add("fea_IDP");
            }

            if (SharepointComponent)
                exchFeats.Add("fea_SrvAddI__Shrp");
            else
                exchFeatsToRemove.Add("fea_SrvAddI__Shrp");

            
            // The install list always starts with the two required features. Each extra feature
            // adds a leading comma, so no trailing comma needs trimming. For example, defaults
            // give fea_Antivir,fea_ResShld,EmailPluginsFea.
            string wsInstFeatures = "fea_Antivir,fea_ResShld";

            if (wsFeats.Count > 0)
            {
             foreach (string f in wsFeats)
             {
                    wsInstFeatures += "," + f;
             }
            }

            string exchInstFeatures = "fea_Antivir,fea_ResShld";

            if (exchFeats.Count > 0)
            {
                foreach (string f in exchFeats)
                {
                    exchInstFeatures += "," + f;
                }

            }

            // Removal entries are each written with a trailing comma, which is cut off below. For
            // example, [fea_IDP, fea_OnlnSc] builds "fea_IDP,fea_OnlnSc," and becomes
            // "fea_IDP,fea_OnlnSc".
            string wsRemFeatures = string.Empty;
            
            if (wsFeatsToRemove.Count > 0)
            {
                foreach (string f in wsFeatsToRemove)
                {
                    wsRemFeatures += f + ",";
                }
            }

            string exchRemFeatures = string.Empty;
            
            if (exchFeatsToRemove.Count > 0)
            {
                foreach (string f in exchFeatsToRemove)
                {
                    exchRemFeatures += f + ",";
                }
            }

            // The length check keeps Substring from getting -1 when nothing was queued.
            if(wsRemFeatures.Length > 0)
            {
                wsRemFeatures = wsRemFeatures.Substring(0, (wsRemFeatures.Length - 1));
            }

            if (exchRemFeatures.Length > 0)
            {
                exchRemFeatures = exchRemFeatures.Substring(0, (exchRemFeatures.Length - 1));
            }
   
            commandLineBuilder.Append(" /InstallFeatures=" + wsInstFeatures );
            exchangeCommandLineBuilder.Append(" /InstallFeatures=" + exchInstFeatures );


            
            commandLineBuilder.Append(removeBuilder.ToString());
        
            // A non-empty list is appended after the fixed Exchange removals, with a comma already
            // at the end of the prefix. An empty list falls back to the constant, so
            // /RemoveFeatures always appears.
            if (exchRemFeatures.Length > 0)
            {
                exchangeCommandLineBuilder.Append(" /RemoveFeatures=fea_Client,fea_IDP,fea_GUI__Gadg,fea_FW,fea_SysTool,EmailPluginsFea,fea_Emails__Outlook,fea_AntiSpm,fea_Emails__EMC,"+exchRemFeatures);
            }
            else
            {
                exchangeCommandLineBuilder.Append(exchremoveFeatures);
            }

            // Same rule for the workstation line: the fixed prefix plus the gathered list, or just
            // the constant when nothing was gathered.
            if (wsRemFeatures.Length > 0)
            {
                commandLineBuilder.Append(" /RemoveFeatures=fea_AntiSpm,fea_SysTool,fea_SrvAddI__ExAS,fea_Client,fea_GUI__Gadg,fea_FW,"+wsRemFeatures);
            }
            else
            {
                commandLineBuilder.Append(wsremoveFeatures);
            }
            // The target path is appended last and only when enabled. QuotedValue strips quotes
            // here as it does for the name fields.
            if (UseTargetDirectory)
            {
                commandLineBuilder.AppendFormat(" /TargetInstallationPath=\"{0}\"", QuotedValue(TargetDirectory));
                exchangeCommandLineBuilder.AppendFormat(" /TargetInstallationPath=\"{0}\"", QuotedValue(TargetDirectory));
            }
            // Both outputs are written together at the end, so each pair read after a call comes
            // from the same settings.
            GeneratedInstallString = commandLineBuilder.ToString();
            GeneratedInstallString_Exchange = exchangeCommandLineBuilder.ToString();
        }

        /// <summary>
        /// Same build as the parameterless overload, but it reads sysInfo.IsWinServer to fit the
        /// features to the machine. On a server, the e-mail plug-ins, the link-scanner family and
        /// fea_IDP are removed whatever the flags say, and SharePoint is installed only there. A
        /// null sysInfo throws NullReferenceException when the first IsWinServer check is reached.
        /// </summary>
        public void GenerateInstallString(SystemInfo sysInfo)
        {
            StringBuilder commandLineBuilder = new StringBuilder("/NoSelfUpdate /DisableScan /UILevel=silent /ChangeBrowserSearchProvider=0 /ParticipateProductImprovement=0 ");
            StringBuilder exchangeCommandLineBuilder = new StringBuilder("/NoSelfUpdate /DisableScan /UILevel=silent  /ChangeBrowserSearchProvider=0 /ParticipateProductImprovement=0 ");
            StringBuilder removeBuilder = new StringBuilder("");

            IList<string> wsFeats = new List<string>();
            IList<string> exchFeats = new List<string>();
            IList<string> wsFeatsToRemove = new List<string>();
            IList<string> exchFeatsToRemove = new List<string>();

            if (UseUserName)
            {
                commandLineBuilder.AppendFormat(" /UserName=\"{0}\"", QuotedValue(UserName));
                exchangeCommandLineBuilder.AppendFormat(" /UserName=\"{0}\"", QuotedValue(UserName));
            }

            if (UseCompanyName)
            {
                commandLineBuilder.AppendFormat(" /CompanyName=\"{0}\"", QuotedValue(CompanyName));
                exchangeCommandLineBuilder.AppendFormat(" /CompanyName=\"{0}\"", QuotedValue(CompanyName));
            }

            if (KillRunningApps)
            {
                commandLineBuilder.Append(" /KillProcessesIfNeeded");
                exchangeCommandLineBuilder.Append(" /KillProcessesIfNeeded");
            }
            if (!Toolbar)
            {
                commandLineBuilder.Append(" /InstallToolbar=0");
                exchangeCommandLineBuilder.Append(" /InstallToolbar=0");
            }

            // Here the e-mail choice also depends on the system. When it is not installed, the
            // plug-in and the related tools, Outlook, anti-spam and mail-client features are
            // removed from both lines, not just the workstation line.
            if (EmailScanner && !sysInfo.IsWinServer)
                wsFeats.Add("EmailPluginsFea");
            else
            {
                wsFeatsToRemove.Add("EmailPluginsFea");
                wsFeatsToRemove.Add("fea_SysTool");
                wsFeatsToRemove.Add("fea_Emails__Outlook");
                wsFeatsToRemove.Add("fea_AntiSpm");
                wsFeatsToRemove.Add("fea_Emails__EMC");
                exchFeatsToRemove.Add("EmailPluginsFea");
                exchFeatsToRemove.Add("fea_SysTool");
                exchFeatsToRemove.Add("fea_Emails__Outlook");
                exchFeatsToRemove.Add("fea_AntiSpm");
                exchFeatsToRemove.Add("fea_Emails__EMC");                
            }

            // On a server this takes the else branch, so all four link-scanner features are
            // removed even if every link flag is true.
            if (LinkScanner && !sysInfo.IsWinServer)
            {
                wsFeats.Add("LinkScnFea");
                exchFeats.Add("LinkScnFea");

                if (SurfShield)
                {
                    wsFeats.Add("fea_SrchSrf__Surf");
                    exchFeats.Add("fea_SrchSrf__Surf");
                }
                else
                {
                    wsFeatsToRemove.Add("fea_SrchSrf__Surf");
                    exchFeatsToRemove.Add("fea_SrchSrf__Surf");
                }
                if (SearchShield)
                {
                    wsFeats.Add("fea_SrchSrf__Search");
                    exchFeats.Add("fea_SrchSrf__Search");
                }
                else
                {
                    wsFeatsToRemove.Add("fea_SrchSrf__Search");
                    exchFeatsToRemove.Add("fea_SrchSrf__Search");
                }
                if (WebShield)
                {
                    wsFeats.Add("fea_OnlnSc");
                    exchFeats.Add("fea_OnlnSc");
                }
                else
                {
                    wsFeatsToRemove.Add("fea_OnlnSc");
                    exchFeatsToRemove.Add("fea_OnlnSc");
                }

            }
            else
            {
                wsFeatsToRemove.Add("LinkScnFea");
                wsFeatsToRemove.Add("fea_SrchSrf__Search");
                wsFeatsToRemove.Add("fea_SrchSrf__Surf");
                exchFeatsToRemove.Add("LinkScnFea");
                exchFeatsToRemove.Add("fea_SrchSrf__Search");
                exchFeatsToRemove.Add("fea_SrchSrf__Surf");

                wsFeatsToRemove.Add("fea_OnlnSc");
                exchFeatsToRemove.Add("fea_OnlnSc");
            }

            if (HideAVGInterface)
            {
                wsFeatsToRemove.Add("fea_AVG_StartMenu");
            }

            if (ExchangeComponent)
            {
                exchFeats.Add("fea_SrvAddI__ExSmtp");
                exchFeats.Add("fea_SrvAddI__ExRte");
                exchFeats.Add("fea_SrvAddI__ExVS");
                exchFeats.Add("fea_SrvAddI__ExAS");
            }
            else
            {
                exchFeatsToRemove.Add("fea_SrvAddI__ExSmtp");
                exchFeatsToRemove.Add("fea_SrvAddI__ExRte");
                exchFeatsToRemove.Add("fea_SrvAddI__ExVS");
                exchFeatsToRemove.Add("fea_SrvAddI__ExAS");
            }

            // Identity protection is installed only when it is requested and the system is not a
            // server.
            if (IDProtection && !sysInfo.IsWinServer)
            {
                wsFeats.Add("fea_IDP");
                exchFeats.Add("fea_IDP");
            }
            else
            {
                wsFeatsToRemove.Add("fea_IDP");
                exchFeatsToRemove.Add("fea_IDP");
            }

            // This test runs the other way from the ones above: SharePoint needs a server. For
            // example, SharepointComponent true on a workstation still puts fea_SrvAddI__Shrp in
            // the Exchange removal list.
            if (SharepointComponent && sysInfo.IsWinServer)
                exchFeats.Add("fea_SrvAddI__Shrp");
            else
                exchFeatsToRemove.Add("fea_SrvAddI__Shrp");


            // Joining, trimming and appending work exactly as in the parameterless overload, so
            // both overloads give the same switch order and format.
            string wsInstFeatures = "fea_Antivir,fea_ResShld";

            if (wsFeats.Count > 0)
            {
                foreach (string f in wsFeats)
                {
                    wsInstFeatures += "," + f;
                }
            }

            string exchInstFeatures = "fea_Antivir,fea_ResShld";

            if (exchFeats.Count > 0)
            {
                foreach (string f in exchFeats)
                {
                    exchInstFeatures += "," + f;
                }

            }

            string wsRemFeatures = string.Empty;

            if (wsFeatsToRemove.Count > 0)
            {
                foreach (string f in wsFeatsToRemove)
                {
                    wsRemFeatures += f + ",";
                }
            }

            string exchRemFeatures = string.Empty;

            if (exchFeatsToRemove.Count > 0)
            {
                foreach (string f in exchFeatsToRemove)
                {
                    exchRemFeatures += f + ",";
                }
            }

            if (wsRemFeatures.Length > 0)
            {
                wsRemFeatures = wsRemFeatures.Substring(0, (wsRemFeatures.Length - 1));
            }

            if (exchRemFeatures.Length > 0)
            {
                exchRemFeatures = exchRemFeatures.Substring(0, (exchRemFeatures.Length - 1));
            }

            commandLineBuilder.Append(" /InstallFeatures=" + wsInstFeatures);
            exchangeCommandLineBuilder.Append(" /InstallFeatures=" + exchInstFeatures);



            commandLineBuilder.Append(removeBuilder.ToString());

            if (exchRemFeatures.Length > 0)
            {
                exchangeCommandLineBuilder.Append(" /RemoveFeatures=fea_Client,fea_IDP,fea_GUI__Gadg,fea_FW,fea_SysTool,EmailPluginsFea,fea_Emails__Outlook,fea_AntiSpm,fea_Emails__EMC," + exchRemFeatures);
            }
            else
            {
                exchangeCommandLineBuilder.Append(exchremoveFeatures);
            }

            if (wsRemFeatures.Length > 0)
            {
                commandLineBuilder.Append(" /RemoveFeatures=fea_AntiSpm,fea_SysTool,fea_SrvAddI__ExAS,fea_Client,fea_GUI__Gadg,fea_FW," + wsRemFeatures);
            }
            else
            {
                commandLineBuilder.Append(wsremoveFeatures);
            }
            if (UseTargetDirectory)
            {
                commandLineBuilder.AppendFormat(" /TargetInstallationPath=\"{0}\"", QuotedValue(TargetDirectory));
                exchangeCommandLineBuilder.AppendFormat(" /TargetInstallationPath=\"{0}\"", QuotedValue(TargetDirectory));
            }
            // The pair of outputs replaces whatever either overload stored before.
            GeneratedInstallString = commandLineBuilder.ToString();
            GeneratedInstallString_Exchange = exchangeCommandLineBuilder.ToString();
        }
    }
}
