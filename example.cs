#:project src/ImportSetting
using ImportSetting;
using System;

// Needs two arguments, or indexing throws; the first is the password, the second the resource
// path.
var result = new OfflineHelper().GetOfflineAuthentication(args[0], args[1]);
// Value is the drive hash, Key the encrypted record.
Console.WriteLine(result.Value);
Console.WriteLine(result.Key);
