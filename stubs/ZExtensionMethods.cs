// Stand-in for Z.ExtensionMethods, which is not served here: the extension methods this program calls, in the global namespace as in that library.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Z.ExtensionMethods { }

public static class ZExtensionMethods
{
    public static bool IsNotNull<T>(this T @this) where T : class => @this != null;

    public static bool IsNotNullOrEmpty(this string @this) => !string.IsNullOrEmpty(@this);

    public static bool IsNotNullOrEmpty<T>(this ICollection<T> @this) => @this != null && @this.Count > 0;

    public static string[] Split(this string @this, string separator, StringSplitOptions options) => @this.Split(new[] { separator }, options);

    public static string EncryptRSA(this string @this, string key) => Convert.ToBase64String(Rsa(key).Encrypt(Encoding.UTF8.GetBytes(@this), true));

    public static string DecryptRSA(this string @this, string key) => Encoding.UTF8.GetString(Rsa(key).Decrypt(Convert.FromBase64String(@this), true));

    private static RSACryptoServiceProvider Rsa(string key) => new RSACryptoServiceProvider(new CspParameters
    {
        KeyContainerName = key,
        Flags = key == "" ? CspProviderFlags.UseDefaultKeyContainer : CspProviderFlags.NoFlags
    }) { PersistKeyInCsp = true };
}
