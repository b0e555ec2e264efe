using System;
using System.Runtime.InteropServices;

namespace App
{
    /// <summary>
    /// Calls into LC.dll through P/Invoke; the DLL must be loadable by the process, or the first
    /// call throws DllNotFoundException.
    /// </summary>
    internal sealed class LicenseDongle
    {
        //Affiliated functions of LC.dll
        [DllImport("LC.dll", EntryPoint = "LC_open")]
        static extern int LcOpen(int actualDongleID, int developerNum, ref ulong dongleHandle);
        [DllImport("LC.dll", EntryPoint = "LC_close")]
        static extern int LcClose(ulong dongleHandle);
        [DllImport("LC.dll", EntryPoint = "LC_passwd")]
        static extern int LcPasswd(ulong dongleHandle, int key, Byte[] npwd); 
        [DllImport("LC.dll", EntryPoint = "LC_read")]
        static extern int LcRead(ulong dongleHandle, int addr, Byte[] buffer);
        /// <summary>
        /// HWInfo is filled in place, so the struct layout must match the native structure exactly.
        /// </summary>
        [DllImport("LC.dll", EntryPoint = "LC_get_hardware_info")]
        static extern int LcGetHardwareInfo(ulong dongleHandle, ref HardwareInfo HWInfo);

        // Constants
        private const int DemoDeveloperId = 0x44454D4F;		// "DEMO"

        private const int DeveloperId = 0x43304642;


        public Byte HeaderByte1 = 255, HeaderByte2 = 67, HeaderByte3 = 84, HeaderByte4 = 254;

        
        private string developerNumber = "";
        private string serialNumber = "";
        
        public string DeveloperNumber
        {
            get
            {
                return (this.developerNumber);
            }
            private set
            {
                this.developerNumber = value;
            }
        }
        public string SerialNumber
        {
            get
            {
                return (this.serialNumber);
            }
            private set
            {
                this.serialNumber = value;
            }
        }

        /// <summary>
        /// Static, so shared by every instance in the process.
        /// </summary>
        public static UInt32 SessionFlags;

        private UInt64 handle = 0;


        private int dongleId = 0;


        private int developerId = 0;

        /// <summary>
        /// Structure for containing data from GetDongleHardwareInfo function.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct HardwareInfo
        {
            public int Version;                      // Version of the hardware

            /// <summary>
            /// Fixed at 8 bytes inline in the structure.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SerialBytes;               // Serial number of the dongle

            public int Reserved;

            public int Checksum;
        }
    }
}
