using ImportSetting.Common;
using Newtonsoft.Json.Linq;
using System;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace ImportSetting.Tests
{
    public class OfflineHelperTests
    {
        [Fact]
        public void GetOfflineAuthenticationReturnsSignedEncryptedRecord()
        {
            var result = new OfflineHelper().GetOfflineAuthentication("secret", "/data/res");
            using (var aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes("OFFLINE_AES_KEY_");
                var record = JObject.Parse(Encoding.UTF8.GetString(aes.DecryptEcb(Convert.FromBase64String(result.Key), PaddingMode.PKCS7)));
                var timestamp = (long)record["Timestamp"];
                // Computed after the call, so the record's timestamp can only be equal or a few
                // seconds lower; the 60-second window absorbs that and the truncation.
                var expected = (long)(DateTime.Now.AddDays(7) - DateTime.UnixEpoch).TotalSeconds;
                Assert.Equal(new SoftReg().getRNum(), result.Value);
                Assert.Equal(result.Value, (string)record["HardDisk"]);
                // JSON names follow the C# property names, so the key is spelled "Passwrod".
                Assert.Equal("secret", (string)record["Passwrod"]);
                Assert.Equal("/data/res", (string)record["ResourcePath"]);
                Assert.InRange(timestamp, expected - 60, expected);
                // Rebuilds OfflineAuthentication.ToString order: drive hash, version, type, appid,
                // timestamp; password and path are not signed.
                var signature = MD5.HashData(Encoding.UTF8.GetBytes($"{result.Value}&1.0.5&1&offline&{timestamp}"));
                Assert.Equal(Convert.ToHexStringLower(signature), (string)record["Signature"]);
            }
        }
    }
}
