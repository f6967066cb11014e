/*
 * Replaces the files of a Windows service on the local machine and restarts the service only when
 * every copied file checks out. Update first calls StopService, which asks the service controller
 * to stop the service. StopService then polls the process list until no process runs from
 * servicePath, and kills that process after about a minute. Update then copies each file in the
 * source folder over the target folder and hashes the source and target contents the same way. It
 * records each outcome in the public results map. StartService runs only when no entry in results
 * is false.
 */
using System.ServiceProcess;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Diagnostics;


namespace Pridavex.ServiceUpdater
{
    public class ServiceUpdater
    {
        readonly string serviceName;
        readonly string source;
        readonly string target;
        /// <summary>
        /// Full executable path, compared case-insensitively with each running process's main
        /// module to find a leftover service process.
        /// </summary>
        readonly string servicePath;
        readonly ServiceController controller;
        /// <summary>
        /// Maps each target file path to whether its hash matched the source. It is null until
        /// Update runs and is rebuilt on each call.
        /// </summary>
        public Dictionary<string, bool> results;
        private DateTime timeout;
        public ServiceUpdater(string serviceName, string source, string target, string servicePath)
        {
            this.serviceName = serviceName;
            this.source = source;
            this.target = target;
            this.servicePath = servicePath;
            this.controller = new ServiceController
            {
                MachineName = ".",
                ServiceName = serviceName
            };
            timeout.AddMinutes(5);

        }

        /// <summary>
        /// Polls until the file can be opened exclusively for read and write, meaning no other
        /// handle holds it. A target that does not exist yet also throws on FileMode.Open, so it is
        /// retried like a locked file.
        /// </summary>
        private bool WaitForFile(string fullPath)
        {
            int numTries = 0;
            bool is_wait = true;
            while (is_wait)
            {
                numTries++;
                try
                {
                    // Attempt to open the file exclusively.
                    using (FileStream fs = new FileStream(fullPath,
                        FileMode.Open, FileAccess.ReadWrite,
                        FileShare.None, 100))
                    {
                        fs.ReadByte();
                        break;
                    }
                }
                catch (Exception)
                {
                    // The check comes after the failed attempt, so it gives up on the 11th
                    // failure: 11 attempts with 10 one-second sleeps in between, roughly 10
                    // seconds.
                    if (numTries > 10)
                    {
                        Logger.Log(string.Format("WaitForFile {0} giving up after 10 tries", fullPath));
                        return false;
                    }

                    // Wait a second before trying again.
                    System.Threading.Thread.Sleep(1000);
                }
            }
            return true;
        }


        public void Update()
        {
            Logger.Log(string.Format("**********Staring Service update for {0} **********", serviceName));

            // The service must be stopped first so its executables and libraries in the target
            // folder are not held open while they are overwritten.
            StopService();

            //copy new files in target path. Overwrite existing files
            var directory = new DirectoryInfo(source);
            var files = directory.GetFiles();
            var sourceHashes = new Dictionary<string, string>();
            foreach (var file in files)
            {
                // The placeholder "0" stays when the copy or read throws. A real hash is 32 hex
                // characters, so that file always fails verification.
                sourceHashes.Add(file.FullName, "0");
                try
                {
                    WaitForFile(Path.Combine(target, file.Name));
                    file.CopyTo(Path.Combine(target, file.Name), true);
                    Thread.Sleep(500);
                    // The hash is taken over the Base64 text of the bytes, not the raw bytes.
                    // Verification applies the same transformation to the target, so the two
                    // values are comparable.
                    sourceHashes[file.FullName] = getMd5Hash(Convert.ToBase64String(File.ReadAllBytes(file.FullName)));
                }
                catch (Exception e)
                {
                    Logger.Log(string.Format("Exception trying to Copy and GetHash for file: {0} Exception:{1}", file.Name, e));
                }
            }

            // Verify all copied files
            results = new Dictionary<string, bool>();
            foreach (var item in sourceHashes)
            {
                // Only the file name is kept from the source path, so each result is keyed by the
                // path in the target folder.
                var targetFile = Path.Combine(target, Path.GetFileName(item.Key));
                results.Add(targetFile, false);
                try
                {
                    results[targetFile] = verifyMd5Hash(Convert.ToBase64String(File.ReadAllBytes(targetFile)), item.Value);
                }
                catch (Exception e)
                {
                    Logger.Log(string.Format("Exception trying validate file: {0} Exception:{1}", item.Key, e));
                }
            }


            // Where is lazy, so the filter is evaluated again by both the loop and Count().
            var failed = results.Where(x => x.Value == false);

            foreach (var f in failed)
            {
                Logger.Log("[FAILED]");
                Logger.Log(string.Format("Failed to copy/verify {0}", f.Key));
            }
            // With an empty source folder, results is empty, nothing counts as failed, and the
            // service is started. On any failure the service is left stopped.
            if (failed.Count() == 0)
            {
                Logger.Log(string.Format("All files copied and verified."));
                foreach (var f in results)
                {
                    Logger.Log(f.Key);
                }

                StartService();

            }

            Logger.Log(string.Format("**********Finished Service update for {0} **********", serviceName));
        }

        /// <summary>
        /// Returns the MD5 of the input's bytes under Encoding.Default as 32 lowercase hex
        /// characters, two per hash byte.
        /// </summary>
        private static string getMd5Hash(string input)
        {
            // Use input string to calculate MD5 hash
            using (MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hashBytes = md5.ComputeHash(Encoding.Default.GetBytes(input));
                var sBuilder = new StringBuilder();

                // Loop through each byte of the hashed data 
                // and format each one as a hexadecimal string.
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    sBuilder.Append(hashBytes[i].ToString("x2"));
                }

                return sBuilder.ToString();
            }
        }

        // Verify a hash against a string.
        private static bool verifyMd5Hash(string input, string hash)
        {
            // Hash the input.
            string hashOfInput = getMd5Hash(input);

            // Create a StringComparer an compare the hashes.
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;

            // The comparison ignores case, so an uppercase hex hash would also match the lowercase
            // output of getMd5Hash.
            if (0 == comparer.Compare(hashOfInput, hash))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        public ServiceControllerStatus ServiceStatus()
        {
            return controller.Status;
        }

        public void StartService()
        {
            try
            {
                Logger.Log(serviceName + " Status: " + controller.Status);
                Logger.Log("Attepting to start " + serviceName);
                controller.Start();
                Logger.Log("Started " + serviceName);
            }
            catch (Exception e)
            {
                Logger.Log(String.Format("Exception starting {0}. Exception: {1}", serviceName, e));
            }
        }

        public void StopService()
        {
            try
            {
                Logger.Log(serviceName + " Status: " + controller.Status);
                if (controller.Status != ServiceControllerStatus.Stopped)
                {
                    Logger.Log("Attepting to stop " + serviceName);
                    controller.Stop();
                }

                try
                {
                    // A timeout is swallowed, so the "Stopped" log that follows is written either
                    // way. The real state is checked after it.
                    controller.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(3));
                }
                catch (System.ServiceProcess.TimeoutException)
                {
                }
                Logger.Log("Stopped " + serviceName);

                if (controller.Status != ServiceControllerStatus.Stopped)
                {
                    Logger.Log("[Error] Could not stop service. " + serviceName + " Status: " + controller.Status);
                }

                bool isRunning = true;
                TimeSpan diff = TimeSpan.FromMinutes(1);
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                Process process = null;
                while (isRunning)
                {
                    // The match found in the previous scan is disposed before a fresh scan, so
                    // only the current scan's handle is kept.
                    if (process != null) { process.Dispose(); process = null; }
                    Process[] processes = Process.GetProcesses();
                    foreach (Process p in processes)
                    {
                        try
                        {
                            // MainModule throws for processes whose modules cannot be read, such
                            // as system or other-session processes. Those are skipped by the empty
                            // catch. Any match breaks the scan with isRunning true; otherwise
                            // isRunning ends false and the loop exits.
                            if (p.MainModule.FileName.ToLower() == servicePath.ToLower())
                            {
                                isRunning = true;
                                process = p;
                                break;
                            }
                            else
                            {
                                isRunning = false;
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }

                    // Every process object from this scan except the match is disposed, so handles
                    // do not build up across polls.
                    foreach (Process q in processes)
                    {
                        if (q != process)
                            q.Dispose();
                    }

                    if (isRunning)
                    {
                        Logger.Log(String.Format("{0} is still running.", servicePath));
                    }
                    else
                    {
                        break;
                    }
                    // With 3-second sleeps and a one-minute limit, this allows roughly 20 scans
                    // before the matched process is killed. The loop ends right after Kill without
                    // waiting for the process to exit.
                    if (stopWatch.Elapsed >= diff)
                    {
                        Logger.Log(String.Format("Wait limit reached of {0} minute. Going to kill the process.", 1));
                        if (process != null)
                            process.Kill();
                        break;
                    }

                    System.Threading.Thread.Sleep(3000);
                }
                // Disposes the handle left over from the last scan, whether the loop ended by a
                // clean exit or by the kill.
                if (process != null)
                    process.Dispose();
            }
            catch (Exception e)
            {
                Logger.Log(String.Format("Exception stopping {0}. Exception: {1}", serviceName, e));
            }
        }
    }
}
