/*
 * Shared test setup that locates the stub command, redirects the Mono registry, and builds
 * temporary Windows images holding fake oem*.inf packages. It also reads private members by
 * reflection and answers modal boxes from a timer. The assembly attribute serialises the tests
 * because they share process-wide environment variables and Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// フォームのテストは一つずつ実行する
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DriverRemover.Tests
{
    static class Helpers
    {
        // ComSpec を stubs/cmd.exe に、Mono のレジストリを一時フォルダに向ける
        public static void UseStubs()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the base directory until a stubs/cmd.exe appears below it. If none
            // exists up to the root, GetDirectoryName yields null and the loop ends in an
            // exception.
            while (!File.Exists(Path.Combine(dir, "stubs", "cmd.exe")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
            Environment.SetEnvironmentVariable("ComSpec", Path.Combine(dir, "stubs", "cmd.exe"));
            // An existing MONO_REGISTRY_PATH is kept, so every test class in one process shares
            // the first temp registry.
            if (Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") == null)
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", NewFolder());
        }

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        // Windows フォルダを持つイメージを作り、ドライバ パッケージ oem1.inf, oem2.inf... を置く (引数は InUse)
        public static string NewImage(params bool[] inUse)
        {
            string image = NewFolder();
            Directory.CreateDirectory(Path.Combine(image, "Windows", "INF"));
            for (int i = 0; i < inUse.Length; i++)
                File.WriteAllText(Inf(image, "oem" + (i + 1) + ".inf"),
                    "[Version]\r\nClass=Net\r\nProvider=Contoso\r\nDriverVer=06/21/2016,1.2.3." + i +
                    "\r\nOriginalFileName=contoso" + i + ".inf\r\nInUse=" + (inUse[i] ? 1 : 0) + "\r\n");
            return image;
        }

        public static string Inf(string image, string name) => Path.Combine(image, "Windows", "INF", name);

        public const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public static object Field(object o, string name) => o.GetType().GetField(name, Private).GetValue(o);

        // 表示されたメッセージボックスに順に答え、そのキャプションを記録する
        public static List<string> Answer(params DialogResult[] answers)
        {
            var captions = new List<string>();
            var queue = new Queue<DialogResult>(answers);
            // A WinForms timer ticks on the UI thread, even inside a modal box's message loop, so
            // it can answer the box while Show is blocked.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Matches visible forms whose type comes from the WinForms assembly but is not
                    // plain Form. Test-made Forms and app forms are therefore skipped, and at most
                    // one box is answered per tick.
                    if (f.GetType().Assembly == typeof(Form).Assembly && f.GetType() != typeof(Form) && f.Visible && queue.Count > 0)
                    {
                        captions.Add(f.Text);
                        f.DialogResult = queue.Dequeue();
                        break;
                    }
                }
                // The timer disposes itself once every answer is used, and extra answers keep it
                // polling.
                if (queue.Count == 0)
                    timer.Dispose();
            };
            timer.Start();
            return captions;
        }
    }
}
