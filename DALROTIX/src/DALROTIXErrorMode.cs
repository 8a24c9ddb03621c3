/*
 * Turns off Windows' critical-error message boxes for the process and reports the resulting error
 * mode. SetError calls the kernel32 SetErrorMode import with SEM_FAILCRITICALERRORS, then reads
 * the mode back when it can.
 */
using System;
using System.Runtime.InteropServices;

namespace DALROTIX
{
    public static class DALROTIXErrorMode
    {
        public static ErrorModes SetError()
        {
            // Turn off ErrorModes
            SetErrorMode(ErrorModes.SEM_FAILCRITICALERRORS);

            // GetErrorMode exists in kernel32 only from Windows major version 6 onward, so older
            // systems get back the flag just set.
            if (OSInfo.MajorVersion > 5)
                return GetErrorMode();

            return ErrorModes.SEM_FAILCRITICALERRORS;
        }

        [Flags]
        public enum ErrorModes : uint
        {
            SYSTEM_DEFAULT = 0x0,
            SEM_FAILCRITICALERRORS = 0x0001,
            SEM_NOALIGNMENTFAULTEXCEPT = 0x0004,
            SEM_NOGPFAULTERRORBOX = 0x0002,
            SEM_NOOPENFILEERRORBOX = 0x8000,
        }

        [DllImport("kernel32.dll")]
        static extern ErrorModes SetErrorMode(ErrorModes uMode);

        [DllImport("kernel32.dll")]
        static extern ErrorModes GetErrorMode();
    }
}
