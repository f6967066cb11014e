/*
 * Builds an agent installer for Linux, Mac or Windows PCs by joining files together with a binary
 * "copy /b" run through cmd.exe. CreateInstallation first gathers connection settings, either from
 * the database or from defaults. It writes them to PridavexDConf.ini in an install\discovery-…
 * folder under the web root. It then builds one command that appends the base setup program, any
 * theme icons, the ini file, a silent installer and a block of switches, with each payload
 * followed by a header file written by makeHeaderFile. The joined output loses its last two bytes
 * and is then renamed to a shell script for Linux, zipped with the shared Mac app bundle, or kept
 * as KcsSetup.exe for PCs. All of these files live in the one install folder, so each later step
 * reads what an earlier step wrote there.
 */
using Pridavex.Commons.DataAccess.ADO;
using Pridavex.Commons.Utility.Paths;
using Pridavex.VSA2.Commons.IoCHelpers;
using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
namespace Pridavex.Monitoring.Service.AgentInstallation
{
    /// <summary>
    /// Assembles installer packages from database settings; CreateInstallation does the work and
    /// the other members are its helpers.
    /// </summary>
    public class AgentScriptInstallArtifacts:ServiceBase
    {
        /// <summary>
        /// Web root that every install, theme and tool path is built from; paths are appended
        /// straight onto it with no separator added, so it must end with one.
        /// </summary>
        private readonly string rootFolder = PridavexPaths.GetPathWebPages();
        private readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(AgentScriptInstallArtifacts));

        /// <summary>
        /// Returns where the built installer can be fetched. For LINUX this is an absolute .sh path
        /// and for MAC an absolute KcsSetup.zip path. For PC it is a path relative to the web pages
        /// ("..\install\&lt;folder&gt;\KcsSetup.exe"), and any other machine type gets an empty
        /// string. The steps run in a fixed order because each one writes files that the next reads
        /// from the install folder.
        /// </summary>
        public string CreateInstallation(TargetAgentMachineType targetMachineType,
            PackageParams packageParams, bool createGeneric)
        {
            var downloadFolder = new StringBuilder();
            CopySettingForAgentGuid copySettings = null;
            var pridavexDIniFileContent = string.Empty;
            var pridavexConfigFolder = string.Empty;

            // A DefaultGuid of "0" means there is no agent to copy: start from default settings,
            // use the bare "discovery-" folder, and point both the primary and backup server at
            // the first serverInfo row tied to siteParams.
            if (packageParams.DefaultGuid.Equals("0")) 
            {
                copySettings = defaultCopySettings();
                pridavexConfigFolder = makeBatchFolderName(string.Empty);
                var serverInfo = getServerInfo();
                copySettings.PrimaryKServer = serverInfo.ServerIp;
                copySettings.KServerPort = serverInfo.ListenPort;
                copySettings.SecondaryKServer = serverInfo.ServerIp;
                copySettings.SecondaryKServerPort = serverInfo.ListenPort;
            }
            else 
            {
                // Copy the settings of an existing agent. A generic build still writes to the
                // shared "discovery-" folder, while an agent-specific build gets its own folder:
                // DefaultGuid "123" gives "discovery-123", and a non-numeric id gives
                // "discovery-NULL".
                copySettings = getCopySettingForAgentGuid(packageParams.DefaultGuid);
                if (createGeneric)
                {
                    pridavexConfigFolder = makeBatchFolderName(string.Empty);                    
                }
                else
                {
                    pridavexConfigFolder = makeBatchFolderName(toSqlNumber(packageParams.DefaultGuid));    
                    // Replaces the UserName set by getCopySettingForAgentGuid (the raw id, or the
                    // default placeholder) with the agent's display name, or
                    // "unknown.root.unnamed" when none is stored.
                    copySettings.UserName = getAgentDisplayName(packageParams.DefaultGuid);
                }
            }
            // The four network values come from the caller for generic packages, and otherwise
            // from the agent's networkAccess and firewallType rows.
            if (createGeneric)
            {
                copySettings.XVal = packageParams.XVal;
                copySettings.YVal = packageParams.YVal;
                copySettings.ZVal = packageParams.ZVal;
                copySettings.EyVal = packageParams.EyVal;
            }
            else
            {
                NetworkAccess network = getNetworkAccess(packageParams.DefaultGuid);
                copySettings.XVal = network.XVal;
                copySettings.YVal = network.YVal;
                copySettings.ZVal = network.ZVal;
                copySettings.EyVal = network.EyVal;
            }
            // The ini must be written before any header is built, since the folder this returns is
            // where every header file, cmdLine.txt and the output go.
            pridavexDIniFileContent = builtPridavexDIniDataFile(copySettings);
            var pridavexDIniFolder = writePridavexDIniFile(pridavexDIniFileContent, pridavexConfigFolder);
            // current Agent icons
            var iconFolderPath = buildIconFolderPath(packageParams.PartitionId);
            string pridavexFilesFolder = string.Empty;
            string cmd="";

            //this section of code is for building cmd to create the KcsSetup file.
            //where cmd is responsible for building the command
            if (targetMachineType == TargetAgentMachineType.LINUX)
            {
                cmd = "copy /b \"" + rootFolder + "ManagedFiles\\VSAHiddenFiles\\linuxInstall\\VarAgentSetup.exe\"";
            }
            if (targetMachineType == TargetAgentMachineType.MAC)
            {
                cmd = "copy /b \"" + rootFolder + "ManagedFiles\\VSAHiddenFiles\\macInstall\\VarAgentSetup.exe\"";
            }
            if (targetMachineType == TargetAgentMachineType.PC)
            {
                cmd = "copy /b \"" + rootFolder + "ManagedFiles\\VSAHiddenFiles\\pcInstall\\VarAgentSetup.exe\"";
            }
            // Each icon present in the theme folder is appended as the file followed by its
            // header; a missing icon is skipped, so the package carries only the icons the theme
            // has.
            if (targetMachineType == TargetAgentMachineType.LINUX)
            {
                if (File.Exists(iconFolderPath + "linuxOnline.png"))
                {
                    cmd += makeHeaderFile(targetMachineType, iconFolderPath + "linuxOnline.png",
                        "linuxOnline.png", pridavexDIniFolder);
                }
                if (File.Exists(iconFolderPath + "linuxOffline.png"))
                {
                    cmd += makeHeaderFile(targetMachineType, iconFolderPath + "linuxOffline.png",
                        "linuxOffline.png", pridavexDIniFolder);
                }
                if (File.Exists(iconFolderPath + "linuxBlink.png"))
                {
                    cmd += makeHeaderFile(targetMachineType, iconFolderPath + "linuxBlink.png",
                        "linuxBlink.png", pridavexDIniFolder);
                }
                if (File.Exists(iconFolderPath + "linuxNoremote.png"))
                {
                    cmd += makeHeaderFile(targetMachineType, iconFolderPath + "linuxNoremote.png",
                        "linuxNoremote.png", pridavexDIniFolder);
                }
                pridavexFilesFolder = rootFolder + "ManagedFiles\\VSAHiddenFiles\\linuxInstall";
            }
            else if (targetMachineType == TargetAgentMachineType.MAC)
            {
                if (File.Exists(iconFolderPath + "macOnline.tif"))
                {
                    cmd += makeHeaderFile(targetMachineType, iconFolderPath + "macOnline.tif",
                        "macOnline.tif", pridavexDIniFolder);
                }
                if (File.Exists(iconFolderPath + "macOffline.tif"))
                {
                    cmd += makeHeaderFile(targetMachineType, iconFolderPath + "macOffline.tif",
                        "macOffline.tif", pridavexDIniFolder);
                }
                if (File.Exists(iconFolderPath + "macBlink.tif"))
                {
                    cmd += makeHeaderFile(targetMachineType, iconFolderPath + "macBlink.tif",
                        "macBlink.tif", pridavexDIniFolder);
                }
                if (File.Exists(iconFolderPath + "macNoremote.tif"))
                {
                    cmd += makeHeaderFile(targetMachineType, iconFolderPath + "macNoremote.tif",
                        "macNoremote.tif", pridavexDIniFolder);
                }
                pridavexFilesFolder = rootFolder + "ManagedFiles\\VSAHiddenFiles\\macInstall\\";
            }
            else if (targetMachineType == TargetAgentMachineType.PC)
            {
                if (File.Exists(iconFolderPath + "online.ico"))
                {
                    // PC icons are recorded in the header under a "custom\" name, but
                    // makeHeaderFile strips that prefix when naming the header file itself, so
                    // online.ico gets the header file online.txt.
                    cmd += makeHeaderFile(targetMachineType, iconFolderPath + "online.ico",
                        "custom\\online.ico", pridavexDIniFolder);
                }
                if (File.Exists(iconFolderPath + "offline.ico"))
                {
                    cmd += makeHeaderFile(targetMachineType, iconFolderPath + "offline.ico",
                        "custom\\offline.ico", pridavexDIniFolder);
                }
                if (File.Exists(iconFolderPath + "blink.ico"))
                {
                    cmd += makeHeaderFile(targetMachineType, iconFolderPath + "blink.ico",
                        "custom\\blink.ico", pridavexDIniFolder);
                }
                if (File.Exists(iconFolderPath + "noremote.ico"))
                {
                    cmd += makeHeaderFile(targetMachineType, iconFolderPath + "noremote.ico",
                        "custom\\noremote.ico", pridavexDIniFolder);
                }
                // Source folder for KAgentSilent.exe below; the PC and Mac values end in a
                // separator because the file name is appended directly.
                pridavexFilesFolder = rootFolder + "ManagedFiles\\VSAHiddenFiles\\pcInstall\\";
            }
            // PridavexD.ini file
            cmd += makeHeaderFile(targetMachineType, pridavexDIniFolder +
                "\\PridavexDConf.ini", "PridavexD.ini", pridavexDIniFolder);
            // Only PC and Mac packages carry KAgentSilent.exe; Linux packages go straight from the
            // ini to the switches block.
            if (!(targetMachineType == TargetAgentMachineType.LINUX))
            {
                cmd += makeHeaderFile(targetMachineType, pridavexFilesFolder +
                    "KAgentSilent.exe", "KAgentSilent.exe", pridavexDIniFolder);
            }
            // The installer switches travel inside the package itself, as the last part joined
            // onto it.
            var cmdLine = writeCommandLineSwitchBuffer(targetMachineType, packageParams.InstallSwitches);
            var cmdLineFilePath = pridavexDIniFolder + "\\cmdLine.txt";
            int cmdLineSize;
            // Linux carries the switches as text, followed by a FileExtractorItem block of type
            // KaSetup_Args whose Size is one more than the switch text; for example "/s /a=X" (7
            // characters) gives "Size: 8".
            if (targetMachineType == TargetAgentMachineType.LINUX)
            {
                cmdLineSize = cmdLine.Length + 1;
                var targetFileExtractorItem = new StringBuilder(cmdLine);
                targetFileExtractorItem.Append(Environment.NewLine);
                targetFileExtractorItem.Append("# Starting FileExtractorItem:" +
                    Environment.NewLine + "Type: KaSetup_Args" + Environment.NewLine
                    + "Size: " + cmdLineSize + Environment.NewLine +
                    "# End of FileExtractorItem:" + Environment.NewLine);
                cmdLine = targetFileExtractorItem.ToString();
            }
            else
            {
                // Other platforms get a fixed 2048-character block made of the switches padded
                // with NUL characters, so a 10-character string gets 2038 NULs; a longer string is
                // left as it is.
                while (cmdLine.Length < 2048)
                {
                    cmdLine += "\0";
                }
            }
            // WriteLine adds a line terminator after the block; it ends up as the last bytes of
            // the joined file and is cut off by the trimming below.
            using (StreamWriter strWriter = new StreamWriter(cmdLineFilePath))
            {
                strWriter.WriteLine(cmdLine);
                strWriter.Flush();
                strWriter.Close();
            }
            // Closes the copy command with cmdLine.txt as the final part and KcsSetupTooLong.exe
            // in the install folder as the destination, so the join order is base setup, icons,
            // ini, KAgentSilent.exe, then switches.
            cmd += " + \"" + cmdLineFilePath + "\" \"" + pridavexDIniFolder + "\\KcsSetupTooLong.exe\"";
            // Runs the whole join and blocks until cmd.exe exits, so the intermediate file is
            // complete before it is read.
            CreateKcsSetupFile(cmd);
            string filePath = pridavexDIniFolder + "\\KcsSetup.exe";
            string fileTooLong = pridavexDIniFolder + "\\KcsSetupTooLong.exe";
            long sizeOfFile = 0;
            byte[] getcontents = new byte[sizeOfFile];
            // If the copy produced no file, File.Open throws FileNotFoundException and the method
            // stops here; a size above int.MaxValue makes Convert.ToInt32 throw OverflowException.
            using (BinaryReader reader = new BinaryReader(File.Open(fileTooLong, FileMode.Open)))
            {
                sizeOfFile = new FileInfo(fileTooLong).Length;
                getcontents = new byte[sizeOfFile];
                getcontents = reader.ReadBytes(Convert.ToInt32(sizeOfFile));
                reader.Close();
            }
            using (BinaryWriter writer = new BinaryWriter(File.Open(filePath, FileMode.Create)))
            {
                // Keeps everything except the last two bytes, the CR LF that WriteLine put after
                // the switches block; for example a 500,002-byte intermediate file gives a
                // 500,000-byte KcsSetup.exe.
                writer.Write(getcontents, 0, Convert.ToInt32(sizeOfFile - 2));
                writer.Close();
            }
            // Only the trimmed copy is kept.
            File.Delete(fileTooLong);
            // The Linux output is renamed to KcsSetup.sh, and any earlier file is deleted first
            // because File.Move throws when the destination exists.
            if (targetMachineType == TargetAgentMachineType.LINUX)
            {
                string fileName = pridavexDIniFolder + "\\KcsSetup.sh";
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                File.Move(filePath, fileName);
                return fileName;
            }
            else if (targetMachineType == TargetAgentMachineType.MAC)
            {
                // Mac builds share one bundle folder under the web root, so each call overwrites
                // the KcsSetup binary there and then zips the whole install\Mac tree into this
                // call's install folder.
                string SourcePath = rootFolder + "install\\Mac\\Agent\\KcsSetup.app\\Contents\\MacOS\\";
                if (!Directory.Exists(SourcePath))
                {
                    Directory.CreateDirectory(SourcePath);
                }
                string fileName = SourcePath + "KcsSetup";
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                File.Copy(pridavexDIniFolder + "\\KcsSetup.exe", fileName);
                CreateMacZipFile(pridavexDIniFolder);
                return pridavexDIniFolder + "\\KcsSetup.zip";
            }
            if (targetMachineType == TargetAgentMachineType.PC)
            {
                downloadFolder.Append("..\\install\\" + pridavexConfigFolder + "\\KcsSetup.exe");
            }
            return downloadFolder.ToString();
        }

        /// <summary>
        /// Runs kzip.exe to add everything under install\Mac to KcsSetup.zip in the given folder,
        /// waiting for the tool to exit. A start failure is only logged, so the caller still
        /// returns the zip path.
        /// </summary>
        private void CreateMacZipFile(string downloadFolder)
        {
            Process zipProcess = new Process();
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    WindowStyle = ProcessWindowStyle.Hidden,
                    FileName = rootFolder + "ManagedFiles\\VSAHiddenFiles\\kzip.exe",
                    Arguments = "a -tzip \"" + downloadFolder + "\\KcsSetup.zip\" \"" + rootFolder + "install\\Mac\\*\""
                };
                zipProcess.StartInfo = startInfo;
                zipProcess.Start();
                // The log line is written as soon as the process starts, before it has finished.
                logger.Info("Created KcsSetup.zip file");
            }
            catch (Exception exception)
            {
                logger.InfoFormat("Creating the Mac zip file failed because {0}", exception.Message);
            }
            finally
            {
                zipProcess.WaitForExit();
                zipProcess.Close();
            }
        }
        /// <summary>
        /// Runs the command through "cmd.exe /C" in a hidden window and waits for it to exit. Start
        /// failures are logged at Info level and not rethrown, so the caller finds out about a
        /// missing result only when it opens the output file.
        /// </summary>
        private void CreateKcsSetupFile(string localShellCmd)
        {
            Process KcsSetupProc = new Process();
            try
            {
                ProcessStartInfo procInfo = new ProcessStartInfo
                {
                    WindowStyle = ProcessWindowStyle.Hidden,
                    FileName = "cmd.exe",
                    Arguments = "/C " + localShellCmd
                };
                KcsSetupProc.StartInfo = procInfo;
                KcsSetupProc.Start();
                logger.Info("Created KcsSetup.exe file");
            }
            catch (Exception exception)
            {
                logger.InfoFormat("CreateKcsSetupFile failed because {0}", exception.Message);
            }
            finally
            {
                KcsSetupProc.WaitForExit();
                KcsSetupProc.Close();
            }
        }
        /// <summary>
        /// Reads the first row of serverInfo whose servername is listed in siteParams; if nothing
        /// matches, the returned object keeps its initial values. The casts expect a non-null
        /// string address and an int port.
        /// </summary>
        private ServerInfo getServerInfo()
        {
            ServerInfo rtn = new ServerInfo();
            DataTable tbl = ADOGateway.FillDataTable("select serverip, listenPort from serverInfo where servername in (select servername from siteParams)");
            if (tbl.Rows.Count > 0)
            {
                DataRow dr = tbl.Rows[0];
                rtn.ServerIp = (string)dr[0];
                rtn.ListenPort = (int)dr[1];
            }
            return rtn;
        }
        /// <summary>
        /// Returns the first row of networkAccess joined with firewallType on the agent id. ISNULL
        /// turns missing values into empty strings so the string casts below never meet DBNull, and
        /// with no row the new NetworkAccess is returned as created.
        /// </summary>
        private NetworkAccess getNetworkAccess(string agentGuid)
        {
            NetworkAccess rtn = new NetworkAccess();
            DataTable tbl = ADOGateway.FillDataTable("SELECT " +
                "ISNULL(n.xVal,N'') AS xVal,ISNULL(n.yVal,N'') AS yVal,ISNULL(n.zVal,N'') AS zVal,ISNULL(f.eyVal,N'') AS eyVal" +
                " FROM networkAccess n,firewallType f WHERE (n.agentGuid=" + toSqlNumber(agentGuid) + ") AND (n.agentGuid=f.agentGuid)");
            if (tbl.Rows.Count > 0)
            {
                DataRow dr = tbl.Rows[0];
                rtn.XVal = (string)dr[0];
                rtn.YVal = (string)dr[1];
                rtn.ZVal = (string)dr[2];
                rtn.EyVal = (string)dr[3];
            }
            return rtn;
        }

        /// <summary>
        /// Writes the header file that follows a payload in the joined installer, and returns the
        /// fragment ' + "payload" + "header"' to append to the copy command. fileName is the name
        /// recorded in the header and must contain a dot, since LastIndexOf would return -1 and
        /// Substring would throw.
        /// </summary>
        private string makeHeaderFile(TargetAgentMachineType targetMachineType, string path, string fileName, string downloadFolder)
        {
            var filepath = string.Empty;
            // For example "custom\online.ico" becomes "custom\online.txt" here, then "online.txt"
            // after the prefix is dropped below.
            var headerFileName = fileName.Substring(0, fileName.LastIndexOf(".")) + ".txt";
            var sizeHex = string.Empty;
            // drop any folder prefix from the header file name
            headerFileName = headerFileName.Substring(headerFileName.LastIndexOf("\\") + 1);
            // Linux headers are newline-separated text giving the name as Type and the file length
            // plus one as Size; a 1000-byte linuxOnline.png gives "Size: 1001".
            if (targetMachineType == TargetAgentMachineType.LINUX)
            {
                var targetFileExtractorItem = new StringBuilder();
                var fileSize = new FileInfo(path).Length + 1;
                targetFileExtractorItem.Append("\n# Starting FileExtractorItem:\n");
                targetFileExtractorItem.Append("Type: " + fileName + "\n");
                targetFileExtractorItem.Append("Size: " + fileSize + "\n");
                targetFileExtractorItem.Append("# End of FileExtractorItem:\n");
                using (StreamWriter strWriter = new StreamWriter(downloadFolder + "\\" + headerFileName, false))
                {
                    strWriter.Write(targetFileExtractorItem.ToString());
                    strWriter.Flush();
                    strWriter.Close();
                } 
                var cmdCopyToKcsSetup = " + \"" + path + "\"";
                cmdCopyToKcsSetup += " + \"" + downloadFolder + "\\" + headerFileName + "\"";
                return cmdCopyToKcsSetup;
            }
            else
            {
                // Other platforms use a fixed layout: a marker string, the name padded with NULs
                // to 260 characters, and the length as 8 lowercase hex digits, so a 4660-byte file
                // gives "00001234".
                sizeHex = (new FileInfo(path).Length.ToString("X").ToLower());
                while (sizeHex.Length < 8)
                {
                    sizeHex = "0" + sizeHex;
                }
                int file_name_size = fileName.Length;
                // Names already 260 characters or longer are written without padding.
                while (file_name_size < 260)
                {
                    fileName += "\0";
                    file_name_size = fileName.Length;
                }
                using (StreamWriter strWriter = new StreamWriter(downloadFolder + "\\" + headerFileName, false))
                {
                    strWriter.Write("Agent Install Additional File - v01 " + fileName + sizeHex);
                    strWriter.Flush();
                    strWriter.Close();
                }
                return " + \"" + path + "\" + \"" + downloadFolder + "\\" + headerFileName + "\"";
            }
            
        }
        /// <summary>
        /// Creates install\&lt;folder&gt; under the web root when it is absent, overwrites
        /// PridavexDConf.ini there, and returns the folder path without a trailing separator, which
        /// is why callers add "\\" before each file name.
        /// </summary>
        private string writePridavexDIniFile(string pridavexDIniFile, string folderName)
        {
            string pridavexConfigPath = rootFolder + "install\\" + folderName;
            if (!Directory.Exists(pridavexConfigPath)) 
            {
                Directory.CreateDirectory(pridavexConfigPath);
            }
            string pridavexDIniPath = pridavexConfigPath + "\\PridavexDConf.ini";
            using (StreamWriter strWriter = new StreamWriter(pridavexDIniPath, false)) 
            {
                strWriter.Write(pridavexDIniFile);
                strWriter.Flush();
                strWriter.Close();
            }
            return pridavexConfigPath;
        }

        /// <summary>
        /// Picks the stored theme's images\new folder, or the default theme's when the name is
        /// empty; the returned path ends in a separator because icon names are appended directly.
        /// </summary>
        private string buildIconFolderPath(decimal partitionId)
        {
            string iconFolderPath = string.Empty;
            string themeName = getCurrentTheme(partitionId);
            if (themeName.Length > 0)
            {
                iconFolderPath = rootFolder + "themes\\" + themeName + "\\images\\new\\";
            }
            else
            {
                iconFolderPath = rootFolder + "themes\\default\\images\\new\\";
            }
            return iconFolderPath;
        }

        private string getCurrentTheme(decimal partitionId)
        {
            // A null currentTheme comes back as 'default', which resolves to the same folder as
            // the empty-name case.
            return ADOGateway.ExecuteScalarString("SELECT ISNULL(currentTheme,N'default') FROM partnerPref WHERE partitionId=" + partitionId);
        }

        /// <summary>
        /// For every type except MAC, appends " /a=&lt;agentInstanceGuid&gt;" from kserverParams
        /// when the switches contain no "/a" and a value is configured, so "/s" becomes "/s
        /// /a=&lt;value&gt;". The check is a plain substring test, so any switch that begins with
        /// /a, such as "/auto", also prevents the append.
        /// </summary>
        private string writeCommandLineSwitchBuffer(TargetAgentMachineType targetMachineType, string commandLine)
        {
            if (!(targetMachineType == TargetAgentMachineType.MAC))
            {
                if (commandLine.IndexOf("/a") < 0)
                {
                    string agentInstanceGuid = ADOGateway.ExecuteScalarString(
                        "SELECT paramValue FROM kserverParams where paramName=N'agentInstanceGuid'");
                    if (agentInstanceGuid.Length > 0)
                    {
                        return commandLine + " /a=" + agentInstanceGuid;
                    }
                }
            }
            return commandLine;
        }

        /// <summary>
        /// Builds the ini text: a fixed comment header, then one [SERVER COMMUNICATIONS] section
        /// with keys padded by spaces so the values line up, then a closing blank line that the
        /// header text says ends the section. Values are joined by string concatenation, so ints
        /// appear in decimal and null strings add nothing.
        /// </summary>
        private string builtPridavexDIniDataFile(CopySettingForAgentGuid copySettings)
        {
            StringBuilder pridavexDIniFileData = new StringBuilder();
            pridavexDIniFileData.Append("########################################################################" + Environment.NewLine);
            pridavexDIniFileData.Append("# A blank line or new valid section header [] terminates each section." + Environment.NewLine);
            pridavexDIniFileData.Append("# Comment lines start with ; or #" + Environment.NewLine);
            pridavexDIniFileData.Append("########################################################################" + Environment.NewLine);
            pridavexDIniFileData.Append("; This section defines the location of the Pridavex management server." + Environment.NewLine);
            pridavexDIniFileData.Append("; Server Name specifies which server to contact (name or IP address)." + Environment.NewLine);
            pridavexDIniFileData.Append("; The agent periodically checks in with the server to get any configuration" + Environment.NewLine);
            pridavexDIniFileData.Append("; and/or code updates. Revisit Period is the number of seconds between" + Environment.NewLine);
            pridavexDIniFileData.Append("; attempts by the Agent to contact the Pridavex management server. If" + Environment.NewLine);
            pridavexDIniFileData.Append("; Revisit Period is 0 then the Agent will not contact the server until" + Environment.NewLine);
            pridavexDIniFileData.Append("; manually told to do so (right click the Agent system tray icon and" + Environment.NewLine);
            pridavexDIniFileData.Append("; select Refresh)." + Environment.NewLine);
            pridavexDIniFileData.Append(";" + Environment.NewLine);
            pridavexDIniFileData.Append("[SERVER COMMUNICATIONS]" + Environment.NewLine);
            pridavexDIniFileData.Append("User_Name                  ");
            pridavexDIniFileData.Append(copySettings.UserName + Environment.NewLine);
            pridavexDIniFileData.Append("Password                   ");
            pridavexDIniFileData.Append(copySettings.Password + Environment.NewLine);
            pridavexDIniFileData.Append("AgentPassword              ");
            pridavexDIniFileData.Append(copySettings.AgentPassword + Environment.NewLine);
            pridavexDIniFileData.Append("Server_Name                ");
            pridavexDIniFileData.Append(copySettings.PrimaryKServer + Environment.NewLine);
            pridavexDIniFileData.Append("Server_Port                ");
            pridavexDIniFileData.Append(copySettings.KServerPort + Environment.NewLine);
            pridavexDIniFileData.Append("Backup_Server_Name         ");
            pridavexDIniFileData.Append(copySettings.SecondaryKServer + Environment.NewLine);
            pridavexDIniFileData.Append("Backup_Server_Port         ");
            pridavexDIniFileData.Append(copySettings.SecondaryKServerPort + Environment.NewLine);
            pridavexDIniFileData.Append("Revisit_Period             ");
            pridavexDIniFileData.Append(copySettings.KServerRevisit + Environment.NewLine);
            pridavexDIniFileData.Append("Server_Connection_Timeout  ");
            pridavexDIniFileData.Append(copySettings.ServerConnectionTimeout + Environment.NewLine);
            pridavexDIniFileData.Append("Server_Read_Timeout        ");
            pridavexDIniFileData.Append(copySettings.ServerReadTimeout + Environment.NewLine);
            pridavexDIniFileData.Append("Fast_Check_Period          ");
            pridavexDIniFileData.Append(copySettings.KServerFastRevisit + Environment.NewLine);
            pridavexDIniFileData.Append("Statistic_Period           ");
            pridavexDIniFileData.Append(copySettings.StatisticPeriod + Environment.NewLine);
            pridavexDIniFileData.Append("Active_Pridavex_Firewall     ");
            pridavexDIniFileData.Append(copySettings.ActivePridavexFirewall + Environment.NewLine);
            pridavexDIniFileData.Append("User_Web_Name              ");
            pridavexDIniFileData.Append(copySettings.UserWebServer + Environment.NewLine);
            pridavexDIniFileData.Append("Firewall_Log               ");
            pridavexDIniFileData.Append(copySettings.FirewallLog + Environment.NewLine);
            pridavexDIniFileData.Append("NetStats_Log               ");
            pridavexDIniFileData.Append(copySettings.NetStatsLog + Environment.NewLine);
            pridavexDIniFileData.Append("Config_Log                 ");
            pridavexDIniFileData.Append(copySettings.ConfigLog + Environment.NewLine);
            pridavexDIniFileData.Append("Error_Log                  ");
            pridavexDIniFileData.Append(copySettings.ErrorLog + Environment.NewLine);
            pridavexDIniFileData.Append("Url_Menu_Item_Name         ");
            pridavexDIniFileData.Append(copySettings.UrlMenuName + Environment.NewLine);
            pridavexDIniFileData.Append("Menu_Items_Enabled         ");
            pridavexDIniFileData.Append(copySettings.EnableMenuItems + Environment.NewLine);
            pridavexDIniFileData.Append("Notify_User_Denied_NetApp  ");
            pridavexDIniFileData.Append(copySettings.NotifyUser + Environment.NewLine);
            pridavexDIniFileData.Append("Network_Protect_Enabled    ");
            pridavexDIniFileData.Append(copySettings.NetProtect + Environment.NewLine);
            pridavexDIniFileData.Append("NT_App_Event_Log           ");
            pridavexDIniFileData.Append(copySettings.NtApplicationLog + Environment.NewLine);
            pridavexDIniFileData.Append("NT_Sec_Event_Log           ");
            pridavexDIniFileData.Append(copySettings.NtSecurityLog + Environment.NewLine);
            pridavexDIniFileData.Append("NT_Sys_Event_Log           ");
            pridavexDIniFileData.Append(copySettings.NtSystemLog + Environment.NewLine);
            pridavexDIniFileData.Append("NT_App_Event_Alert         ");
            pridavexDIniFileData.Append(copySettings.NtAppEventAlert + Environment.NewLine);
            pridavexDIniFileData.Append("NT_Sec_Event_Alert         ");
            pridavexDIniFileData.Append(copySettings.NtSecEventAlert + Environment.NewLine);
            pridavexDIniFileData.Append("NT_Sys_Event_Alert         ");
            pridavexDIniFileData.Append(copySettings.NtSysEventAlert + Environment.NewLine);
            pridavexDIniFileData.Append("Exec_Task_Timeout          ");
            pridavexDIniFileData.Append(copySettings.ExecTaskTimeout + Environment.NewLine);
            pridavexDIniFileData.Append("Web_Server_Name            ");
            pridavexDIniFileData.Append(copySettings.WebServerName + Environment.NewLine);
            pridavexDIniFileData.Append("Force_Connection_Enabled   ");
            pridavexDIniFileData.Append(copySettings.ForceNet + Environment.NewLine);
            pridavexDIniFileData.Append("Event_Log_Cache_Time       ");
            pridavexDIniFileData.Append(copySettings.EventLogCacheTime + Environment.NewLine);
            pridavexDIniFileData.Append("Task_Keep_Alive_Time       ");
            pridavexDIniFileData.Append(copySettings.TaskKeepAliveTime + Environment.NewLine);
            pridavexDIniFileData.Append("EvtLog_Overflow_Time       ");
            pridavexDIniFileData.Append(copySettings.EvtLogOverflowTime + Environment.NewLine);
            pridavexDIniFileData.Append("EvtLog_Overflow_Count      ");
            pridavexDIniFileData.Append(copySettings.EvtLogOverflowCount + Environment.NewLine);
            pridavexDIniFileData.Append("xVal    ");
            pridavexDIniFileData.Append(copySettings.XVal + Environment.NewLine);
            pridavexDIniFileData.Append("yVal    ");
            pridavexDIniFileData.Append(copySettings.YVal + Environment.NewLine);
            pridavexDIniFileData.Append("zVal    ");
            pridavexDIniFileData.Append(copySettings.ZVal + Environment.NewLine);
            pridavexDIniFileData.Append("eyVal   ");
            pridavexDIniFileData.Append(copySettings.EyVal + Environment.NewLine);
            pridavexDIniFileData.Append(Environment.NewLine);
            return pridavexDIniFileData.ToString();
        }

        /// <summary>
        /// Every install folder starts with "discovery-": "" gives "discovery-" and "42" gives
        /// "discovery-42".
        /// </summary>
        private string makeBatchFolderName(string inputName)
        {
            return "discovery-" + inputName;
        }
        
        /// <summary>
        /// Loads one agent's settings from users left-joined with networkAccess; exactly one row is
        /// required, or the whole result is replaced by defaultCopySettings. UserName starts as the
        /// raw id and stays that way when a row is found. Fields not assigned below, such as
        /// ExecTaskTimeout and WebServerName, keep whatever values a new CopySettingForAgentGuid
        /// starts with.
        /// </summary>
        private CopySettingForAgentGuid getCopySettingForAgentGuid(string agentGuid)
        {
            CopySettingForAgentGuid rtn = new CopySettingForAgentGuid();
            rtn.UserName = agentGuid;
            string agentGuidValue = toSqlNumber(agentGuid);
            DataTable tbl = ADOGateway.FillDataTable("select" + userColumnNames(agentGuidValue) +
                " from users u left outer join networkAccess n on u.agentGuid=n.agentGuid where u.agentGuid=" + agentGuidValue);
            if (tbl.Rows.Count == 1)
            {
                // The indexes follow the column order of userColumnNames; columns 0 and 1 are
                // literal values and are not read.
                DataRow dr = tbl.Rows[0];
                rtn.Password = (string)dr[2];
                rtn.AgentPassword = (string)dr[3];
                rtn.PrimaryKServer = (string)dr[4];
                rtn.KServerPort = (int)dr[5];
                rtn.SecondaryKServer = (string)dr[6];
                rtn.SecondaryKServerPort = (int)dr[7];
                rtn.KServerRevisit = (int)dr[8];
                rtn.ServerConnectionTimeout = (int)dr[9];
                rtn.ServerReadTimeout = (int)dr[10];
                rtn.KServerFastRevisit = (int)dr[11];
                rtn.StatisticPeriod = (int)dr[12];
                rtn.ActivePridavexFirewall = (int)dr[13];
                rtn.UserWebServer = (string)dr[14];
                rtn.FirewallLog = (int)dr[15];
                rtn.NetStatsLog = (int)dr[16];
                rtn.ConfigLog = (int)dr[17];
                rtn.ErrorLog = (int)dr[18];
                rtn.UrlMenuName = (string)dr[19];
                rtn.EnableMenuItems = (string)dr[20];
                rtn.NotifyUser = (string)dr[21];
                // Any NotifyUser value other than "0" or "1" is set to "1".
                if (!rtn.NotifyUser.Equals("0") && !rtn.NotifyUser.Equals("1")) 
                {
                    rtn.NotifyUser = "1";
                }
                rtn.NetProtect = (string)dr[22];
                rtn.NtApplicationLog = (string)dr[23];
                // An event log value of "0" becomes six zeros; anything else is expanded by
                // setLogFlags, so "1" gives "111111" and "3" gives "133333".
                if (rtn.NtApplicationLog.Equals("0"))
                {
                    rtn.NtApplicationLog = "000000";
                }
                else
                {
                    rtn.NtApplicationLog = setLogFlags(rtn.NtApplicationLog, 5);
                }
                rtn.NtSecurityLog = (string)dr[24];
                if (rtn.NtSecurityLog.Equals("0"))
                {
                    rtn.NtSecurityLog = "000000";
                }
                else
                {
                    rtn.NtSecurityLog = setLogFlags(rtn.NtSecurityLog, 5);
                }
                rtn.NtSystemLog = (string)dr[25];
                if (rtn.NtSystemLog.Equals("0"))
                {
                    rtn.NtSystemLog = "000000";
                }
                else
                {
                    rtn.NtSystemLog = setLogFlags(rtn.NtSystemLog, 5);
                }
                rtn.ForceNet = (int)dr[26];
                // Log types 1, 2 and 3 feed the application, security and system alert fields in
                // that order.
                rtn.NtAppEventAlert = sumAlertFlags(1, agentGuid);
                rtn.NtSecEventAlert = sumAlertFlags(2, agentGuid);
                rtn.NtSysEventAlert = sumAlertFlags(3, agentGuid);
            }
            else
            {
                rtn = defaultCopySettings();
            }
            return rtn;
        }

        /// <summary>
        /// Returns "1" followed by flagVal repeated flagCnt times: ("3", 5) gives "133333" and
        /// ("12", 5) gives "11212121212". A flagCnt of 0 or less gives just "1".
        /// </summary>
        private string setLogFlags(string flagVal, int flagCnt)
        {
            string rtn = "1";
            for (int i = 0; i < flagCnt; i++)
            {
                rtn += flagVal;
            }
            return rtn;
        }

        /// <summary>
        /// Combines the information values of all matching alert rows with bitwise OR and expands
        /// the total through setLogFlags; rows holding 1 and 4 give 5, then "155555". An id of "0"
        /// gives eight zeros without a query, and an agent with no rows gives an empty string.
        /// </summary>
        private string sumAlertFlags(int type, string agentGuid)
        {
            string rtn = string.Empty;
            if (!agentGuid.Equals("0"))
            {
                DataTable tbl = ADOGateway.FillDataTable("select information from alertNtEvent where logType=" + type + " and agentGuid=" + toSqlNumber(agentGuid));
                if (tbl.Rows.Count > 0)
                {
                    int total = 0;
                    for (int i = 0; i < tbl.Rows.Count; i++)
                    {
                        DataRow dr = tbl.Rows[i];
                        total |= (int)dr[0];
                    }
                    rtn = setLogFlags(total.ToString(), 5);
                }
            }
            else
            {
                rtn = "00000000";
            }
            return rtn;
        }

        /// <summary>
        /// Builds the select list for getCopySettingForAgentGuid, so the column order here must
        /// match the indexes read there. The connection timeout, read timeout, statistic period and
        /// firewall flag are fixed literals (30, 120, 3600, 0), and the agent password is a literal
        /// string. A null secondary port falls back to the primary port.
        /// </summary>
        private string userColumnNames(string agentGuid)
        {
            StringBuilder rtn = new StringBuilder("'0','" + agentGuid + "',");
            rtn.Append("u.password,");
            rtn.Append("'0102030405060708091011121314151617181920212223242526272829303132',");
            rtn.Append("u.primaryKServer,");
            rtn.Append("u.KServerPort,");
            rtn.Append("u.secondaryKServer,");
            rtn.Append("ISNULL(u.secondaryKServerPort,u.KServerPort),");
            rtn.Append("u.KServerRevisit,");
            rtn.Append("30,");
            rtn.Append("120,");
            rtn.Append("u.kserverfastrevisit,");
            rtn.Append("3600,");
            rtn.Append("0,");
            rtn.Append("u.userWebServer,");
            rtn.Append("u.firewallLog,");
            rtn.Append("u.netStatsLog,");
            rtn.Append("u.configLog,");
            rtn.Append("u.errorLog,");
            rtn.Append("u.urlMenuName,");
            rtn.Append("ISNULL(u.enableMenuItems,''),");
            rtn.Append("n.notifyUser,");
            rtn.Append("u.netProtect,");
            rtn.Append("u.ntApplicationLog,");
            rtn.Append("u.ntSecurityLog,");
            rtn.Append("u.ntSystemLog,");
            rtn.Append("u.forceNet");
            return rtn.ToString();
        }
        /// <summary>
        /// Falls back to "unknown.root.unnamed" when the lookup returns an empty string.
        /// </summary>
        private string getAgentDisplayName(string agentGuid)
        {
            string rtn = ADOGateway.ExecuteScalarString("select displayName from machNameTab where agentGuid=" + toSqlNumber(agentGuid));
            return rtn.Length > 0 ? rtn : "unknown.root.unnamed";
        }

        /// <summary>
        /// Turns an id into a SQL numeric literal by parsing it as an integer, with an optional
        /// sign and surrounding white space, under the invariant culture. So " 42 " gives "42" and
        /// "-7" gives "-7", while "abc", "4.5" or a value beyond decimal's range gives "NULL".
        /// </summary>
        private static string toSqlNumber(string value)
        {
            decimal number;
            return decimal.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number)
                ? number.ToString(CultureInfo.InvariantCulture)
                : "NULL";
        }

        /// <summary>
        /// Default settings, used when DefaultGuid is "0" or an agent's row is not found. The
        /// backup server fields are not set here; CreateInstallation fills them, along with the
        /// primary server, only on the "0" path. KServerRevisit is 86400 seconds, one day, since
        /// the ini header describes Revisit Period in seconds.
        /// </summary>
        private CopySettingForAgentGuid defaultCopySettings()
        {
            CopySettingForAgentGuid defaultSettings = new CopySettingForAgentGuid();
            defaultSettings.UserName = "<Enter your username and password>";
            defaultSettings.Password = "NewPridavexAgent-";
            defaultSettings.AgentPassword = "0102030405060708091011121314151617181920212223242526272829303132";
            defaultSettings.PrimaryKServer = "1.2.3.4";
            defaultSettings.KServerPort = 5721;
            defaultSettings.KServerRevisit = 86400;
            defaultSettings.ServerConnectionTimeout = 30;
            defaultSettings.ServerReadTimeout = 120;
            defaultSettings.KServerFastRevisit = 30;
            defaultSettings.StatisticPeriod = 3600;
            defaultSettings.ActivePridavexFirewall = 0;
            defaultSettings.UserWebServer = "www.vendor.example";
            defaultSettings.FirewallLog = 1;
            defaultSettings.NetStatsLog = 1;
            defaultSettings.ConfigLog = 1;
            defaultSettings.ErrorLog = 1;
            defaultSettings.UrlMenuName = string.Empty;
            defaultSettings.EnableMenuItems = "11111111";
            defaultSettings.NotifyUser = "1";
            defaultSettings.NetProtect = "0";
            defaultSettings.NtApplicationLog = "111111";
            defaultSettings.NtSecurityLog = "111111";
            defaultSettings.NtSystemLog = "111111";
            defaultSettings.NtAppEventAlert = "0000000";
            defaultSettings.NtSecEventAlert = "0000000";
            defaultSettings.NtSysEventAlert = "0000000";
            defaultSettings.ExecTaskTimeout = 7200;
            defaultSettings.WebServerName = string.Empty;
            defaultSettings.ForceNet = 1;
            defaultSettings.EventLogCacheTime = 3600;
            defaultSettings.TaskKeepAliveTime = 60;
            defaultSettings.EvtLogOverflowTime = "-1";
            defaultSettings.EvtLogOverflowCount = "-1";
            defaultSettings.XVal = string.Empty;
            defaultSettings.YVal = string.Empty;
            defaultSettings.ZVal = string.Empty;
            defaultSettings.EyVal = string.Empty;
            return defaultSettings;
        }
    }
}
