/*
 * Reads the IIS major and minor version from the InetStp key under HKEY_LOCAL_MACHINE, opened
 * read-only.
 */
using System;
using Microsoft.Win32;

namespace Pridavex.NetworkDiscovery.CommandLineUtility.IISConfiguration
{
    public class IISVersionChecker : IWebServiceVersionChecker
    {
        public Version GetIISVersion()
        {
            const string iisPathName = @"Software\Microsoft\InetStp";
            using (RegistryKey myKey = Registry.LocalMachine.OpenSubKey(iisPathName, false))
            {
                if (myKey != null)
                {
                    int majorVersion = (int)myKey.GetValue("MajorVersion", -1);
                    int minorVersion = (int)myKey.GetValue("MinorVersion", -1);

                    // Both values must be present. A missing key or a missing value falls through
                    // to Version 0.0, which IISConfigurerFactory rejects as unsupported.
                    if (majorVersion != -1 && minorVersion != -1)
                    {
                        return new Version(majorVersion, minorVersion);
                    }
                }
                return new Version(0, 0);
            }
        }
    }
}
