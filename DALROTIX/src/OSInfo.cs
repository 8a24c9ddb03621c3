using System;

namespace DALROTIX
{
    /// <summary>
    /// Facts about the operating system.
    /// </summary>
    public static class OSInfo
    {
        public static int MajorVersion
        {
            get { return Environment.OSVersion.Version.Major; }
        }
    }
}
