/*
 * Reads the running Windows version from the HKLM CurrentVersion registry key and maps it to
 * OsVersion. CurrentMajorVersionNumber is checked first, so a Windows 10 key that also carries a
 * 6.x CurrentVersion string still yields Windows10. Otherwise the CurrentVersion string picks
 * Vista through 8.1, and a missing key yields Other.
 */
using Microsoft.Win32;

namespace NiSysCore
{
    // OS の情報を取得するクラス
    public class OS
    {
        // Windows のバージョン
        public enum OsVersion
        {
            Other,      // 下記以外の Windows
            Vista,
            Windows7,
            Windows8,
            Windows8_1,
            Windows10,
        }

        // 起動中の Windows のバージョンを取得
        // (マニフェストの無いプログラムには Environment.OSVersion が Windows 10 でも 6.2 を返すため、レジストリから取得)
        public OsVersion GetOsVersion()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
            {
                if (key == null)
                    return OsVersion.Other;

                // Windows 10 以降のみ CurrentMajorVersionNumber を持つ
                if (key.GetValue("CurrentMajorVersionNumber") is int major && major == 10)
                    return OsVersion.Windows10;

                // The `as string` cast gives null for a missing or non-string value, and null,
                // like any unlisted version string, falls to default and returns Other.
                switch (key.GetValue("CurrentVersion") as string)
                {
                    case "6.0": return OsVersion.Vista;
                    case "6.1": return OsVersion.Windows7;
                    case "6.2": return OsVersion.Windows8;
                    case "6.3": return OsVersion.Windows8_1;
                    default: return OsVersion.Other;
                }
            }
        }
    }
}
