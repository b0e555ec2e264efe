/*
 * Talks to a hardware key through the native LC.dll. Open obtains a handle for a fixed developer
 * ID, Login sends a password, Read fills a caller's buffer from a dongle address, ReadSerialNumber
 * fetches the hardware info and Close releases the handle. Every call shares the handle field, so
 * Open has to succeed before the others, and Close resets the handle to zero. Each method hands
 * back the native result code unchanged, and ReadSerialNumber treats zero as success.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace App
{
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

        public static UInt32 SessionFlags;

        private UInt64 handle = 0;


        private int dongleId = 0;


        private int developerId = 0;

        /// <summary>
        /// dongleId stays 0 here. DeveloperNumber is the developer ID written as eight upper-case,
        /// zero-padded hex digits.
        /// </summary>
        public int Open()
        {
            developerId = DeveloperId;
            DeveloperNumber = developerId.ToString("X8");
            return LcOpen(dongleId, developerId, ref handle);
        }

        /// <summary>
        /// Logs in with the user password (8 bytes, zero-padded).
        /// </summary>
        public int Login(string password)
        {
            // Longer passwords are cut to eight bytes, and shorter ones leave the remaining bytes
            // zero. For example, "abc" becomes 61 62 63 followed by five zero bytes. A null
            // password throws on password.Length.
            Byte[] bytes = new Byte[8];
            Encoding.ASCII.GetBytes(password, 0, Math.Min(password.Length, 8), bytes, 0);
            return LcPasswd(handle, 0, bytes);
        }

        public int Read(int address, Byte[] block)
        {
            return LcRead(handle, address, block);
        }

        public bool HasHeader(Byte[] block)
        {
            // block must hold at least four bytes, or this throws IndexOutOfRangeException.
            return block[0] == HeaderByte1 && block[1] == HeaderByte2 && block[2] == HeaderByte3 && block[3] == HeaderByte4;
        }

        public int ReadSerialNumber()
        {
            HardwareInfo info = new HardwareInfo();
            int result = LcGetHardwareInfo(handle, ref info);
            if (result == 0)
                SerialNumber = BitConverter.ToString(info.SerialBytes).Replace("-", "");
            return result;
        }

        public void Close()
        {
            LcClose(handle);
            handle = 0;
        }

        /// <summary>
        /// Structure for containing data from GetDongleHardwareInfo function.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct HardwareInfo
        {
            public int Version;                      // Version of the hardware

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] SerialBytes;               // Serial number of the dongle

            public int Reserved;

            public int Checksum;
        }
    }
}
