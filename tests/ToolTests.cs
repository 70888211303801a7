/*
 * Tests the registry version lookup and the Dism and PnPUtil driver tools against temp images and
 * the stub command set up by Helpers.UseStubs. In each NewImage(false, true) image, oem1.inf is
 * free and oem2.inf is marked in use. Online calls, which pass true with a null image, find the
 * image through SystemRoot, which the tests point at its Windows folder.
 */
using System.IO;
using Microsoft.Win32;
using NiSysCore;
using Xunit;

namespace DriverRemover.Tests
{
    public class ToolTests
    {
        public ToolTests()
        {
            Helpers.UseStubs();
        }

        [Fact]
        public void OsVersionFromRegistry()
        {
            const string path = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
            // Passing false suppresses the exception for an absent key, giving the no-key case
            // that must yield Other.
            Registry.LocalMachine.DeleteSubKeyTree(path, false);
            Assert.Equal(OS.OsVersion.Other, new OS().GetOsVersion());

            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(path))
            {
                // 5.1 has no case in the switch, so it maps to Other.
                foreach (var c in new[] { ("6.0", OS.OsVersion.Vista), ("6.1", OS.OsVersion.Windows7), ("6.2", OS.OsVersion.Windows8), ("6.3", OS.OsVersion.Windows8_1), ("5.1", OS.OsVersion.Other) })
                {
                    key.SetValue("CurrentVersion", c.Item1);
                    Assert.Equal(c.Item2, new OS().GetOsVersion());
                }
                key.SetValue("CurrentVersion", "6.3");
                // With major version 10 present, the 6.3 string is ignored and Windows10 is
                // expected.
                key.SetValue("CurrentMajorVersionNumber", 10, RegistryValueKind.DWord);
                Assert.Equal(OS.OsVersion.Windows10, new OS().GetOsVersion());
            }
            // The key is deleted again so the shared temp registry is left without it.
            Registry.LocalMachine.DeleteSubKeyTree(path, false);
        }

        [Fact]
        public void DismListsTheImagesDrivers()
        {
            Dism dism = new Dism();
            string image = Helpers.NewImage(false, true);
            // A listing built with false plus an image path must show each package's published
            // name directly followed by its original file name.
            string result = dism.StartDism(dism.GetBaseCommand(false, image) + " /get-drivers");
            Assert.Contains("公開名 : oem1.inf" + System.Environment.NewLine + "元のファイル名 : contoso0.inf", result);
            Assert.Contains("公開名 : oem2.inf", result);
            Assert.DoesNotContain("エラー:", result);

            // An empty folder with no Windows directory must produce an error in the output.
            result = dism.StartDism(dism.GetBaseCommand(false, Helpers.NewFolder()) + " /get-drivers");
            Assert.Contains("エラー:", result);
        }

        [Fact]
        public void DismRemoveDriverReportsEachOutcome()
        {
            Dism dism = new Dism();
            string image = Helpers.NewImage(false, true);

            // Removing the free oem1.inf must succeed and drop it from a fresh listing.
            MessageData message = dism.RemoveDriver(false, image, "oem1.inf", "contoso0.inf");
            Assert.Equal("正常に完了しました", message.Cap);
            Assert.DoesNotContain("oem1.inf", dism.StartDism(dism.GetBaseCommand(false, image) + " /get-drivers"));

            System.Environment.SetEnvironmentVariable("SystemRoot", Path.Combine(image, "Windows"));
            // Removing the in-use oem2.inf online must fail with a message mentioning recovery
            // options, and the file must remain.
            message = dism.RemoveDriver(true, null, "oem2.inf", "contoso1.inf");
            Assert.Equal("削除に失敗しました", message.Cap);
            Assert.Contains("回復オプション", message.Mes);
            Assert.True(File.Exists(Helpers.Inf(image, "oem2.inf")));

            // A package name absent from the image must fail with エラー: 2 in the message.
            message = dism.RemoveDriver(false, image, "oem9.inf", "none.inf");
            Assert.Equal("削除に失敗しました", message.Cap);
            Assert.Contains("エラー: 2", message.Mes);
        }

        [Fact]
        public void PnPUtilRemoveDriverOnline()
        {
            PnPUtil pnpUtil = new PnPUtil();
            string image = Helpers.NewImage(false, true);
            System.Environment.SetEnvironmentVariable("SystemRoot", Path.Combine(image, "Windows"));

            // Online removal of the free package must delete its file from the image that
            // SystemRoot points to.
            MessageData message = pnpUtil.RemoveDriver(true, null, "oem1.inf", "contoso0.inf");
            Assert.Equal("正常に完了しました", message.Cap);
            Assert.False(File.Exists(Helpers.Inf(image, "oem1.inf")));

            // The in-use package must fail, and the message must contain the in-use text.
            message = pnpUtil.RemoveDriver(true, null, "oem2.inf", "contoso1.inf");
            Assert.Equal("削除に失敗しました", message.Cap);
            Assert.Contains("このドライバは現在使用中です", message.Mes);
        }
    }
}
