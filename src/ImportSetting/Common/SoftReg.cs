using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ImportSetting.Common
{
    public class SoftReg
    {
        public string getRNum()
        {
            // Throws if no ready fixed drive exists; only the first such drive counts.
            var drive = DriveInfo.GetDrives().First(d => d.IsReady && d.DriveType == DriveType.Fixed);
            var source = String.Join("&", Environment.MachineName, drive.Name, drive.DriveFormat, drive.TotalSize);
            using (var md5 = MD5.Create())
            {
                // Returns 32 uppercase hex characters.
                return Convert.ToHexString(md5.ComputeHash(Encoding.UTF8.GetBytes(source)));
            }
        }
    }
}
