/*
 * Builds an encrypted offline authentication token. A record gets a machine value from SoftReg,
 * fixed version and app fields, an expiry and the given password and path. Selected fields are
 * signed with an MD5 digest, and the record is serialized to JSON and AES-encrypted. The result is
 * returned paired with the machine value.
 */
using ImportSetting.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ImportSetting
{
    public class OfflineHelper
    {
        public KeyValuePair<string,string> GetOfflineAuthentication(string pass,string path)
        {
            var offline = new OfflineAuthentication();
            offline.HardDisk = new SoftReg().getRNum();
            offline.Version = "1.0.5";
            offline.Appid = "offline";
            offline.Type = 1;
            // The expiry is seven days from the local clock, in whole Unix seconds.
            offline.Timestamp = GetTimeStamp(DateTime.Now.AddDays(7));
            offline.Passwrod = pass;
            offline.ResourcePath = path;
            var str = offline.ToString();
            // Signing must happen before serialization so Signature appears in the JSON.
            offline.Signature = GetMD5(str);
            var offlineJson = JsonConvert.SerializeObject(offline);
            return new KeyValuePair<string,string>(new RSACryption().AESEncrypt(offlineJson,"OFFLINE_AES_KEY_"), offline.HardDisk);
        }
        private long GetTimeStamp(DateTime dt)
        {
            return (long)(dt - DateTime.UnixEpoch).TotalSeconds;
        }

        private string GetMD5(string inputValue)
        {
            using (var md5 = MD5.Create())
            {
                var bs = md5.ComputeHash(Encoding.UTF8.GetBytes(inputValue));
                var resultValue = BitConverter.ToString(bs);
                // Bytes 0A and FF become "0aff", so a digest is always 32 lowercase hex
                // characters.
                return resultValue.Replace("-", "").ToLower();
            }
        }

        internal class OfflineAuthentication
        {
            public string HardDisk { get; set; }
            public string Signature { get; set; }
            public string Version { get; set; }
            public int Type { get; set; }
            public string Appid { get; set; }
            public long Timestamp { get; set; }
            public string Passwrod { get; set; }
            public string ResourcePath { get; set; }
            public override string ToString()
            {
                // Only these five fields are signed, in this order, for example
                // "disk&1.0.5&1&offline&1700000000".
                return String.Join("&", HardDisk, Version, Type, Appid, Timestamp);
            }
        }
    }
}
