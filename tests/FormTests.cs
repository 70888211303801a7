/*
 * UI tests that show real FormMain, WaitForm and CenterMessageBox windows and drive them through
 * reflection on private fields and methods. Each test's constructor first calls Helpers.UseStubs,
 * which points ComSpec at the stub command and the Mono registry at a temp folder. Message boxes
 * are answered by the Helpers.Answer timer, and the list it returns collects the captions in the
 * order the boxes appeared.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValviNor;
using Xunit;

namespace DriverRemover.Tests
{
    public class FormTests
    {
        public FormTests()
        {
            Helpers.UseStubs();
        }

        [Fact]
        public void StartListsDrivesHoldingWindows()
        {
            // Linux では "/" が唯一の固定ドライブで、/Windows が C:\Windows の代わり
            bool made = !Directory.Exists("/Windows");
            // Only a /Windows folder created by this test is deleted in finally, so one that
            // already existed survives.
            if (made)
                Directory.CreateDirectory("/Windows");
            try
            {
                using (FormMain form = new FormMain())
                {
                    form.Show();
                    ComboBox drives = (ComboBox)Helpers.Field(form, "comboBoxDrive");
                    // Only the root drive holds a Windows folder here, so it must be the single
                    // entry and must be preselected.
                    Assert.Equal(new object[] { "/ (/)" }, drives.Items.Cast<object>());
                    Assert.Equal(0, drives.SelectedIndex);
                }

                // Dism.exe の出力に確認語が無くても (日本語以外の Windows など) 起動は止まらない
                Environment.SetEnvironmentVariable("ComSpec", "/bin/echo");
                // With echo as ComSpec, the command prints its arguments back instead of tool
                // output. The 10-second wait fails the test if the Dism constructor blocks on that
                // output.
                Assert.True(Task.Run(() => new Dism()).Wait(10000));
            }
            finally
            {
                if (made)
                    Directory.Delete("/Windows");
            }
        }

        [Fact]
        public void RemoveAsksTwiceThenRemovesAndReports()
        {
            string image = Helpers.NewImage(false);
            using (FormMain form = new FormMain())
            {
                form.Show();
                // "ドライバを読み込む" でオフラインの Dism が選ばれた状態
                var usingApp = typeof(FormMain).GetField("usingApp", Helpers.Private);
                // The value is parsed by name through the field's own type, so the test needs no
                // compile-time reference to that enum.
                usingApp.SetValue(form, Enum.Parse(usingApp.FieldType, "Dism"));
                typeof(FormMain).GetField("selectDrive", Helpers.Private).SetValue(form, image);
                ((GroupBox)Helpers.Field(form, "groupBoxDriver")).Enabled = true;
                ListView list = (ListView)Helpers.Field(form, "listViewDriver");
                list.Items.Add(new ListViewItem(new[] { "oem1.inf", "contoso0.inf", "Contoso", "Net", "06/21/2016", "1.2.3.0" }));
                list.Items[0].Selected = true;
                Button remove = (Button)Helpers.Field(form, "buttonDriverRemove");

                // The first click answers Yes and then No, so the final confirmation cancels the
                // removal and oem1.inf must still exist.
                var captions = Helpers.Answer(DialogResult.Yes, DialogResult.No);
                remove.PerformClick();
                Assert.Equal(new[] { "削除の確認", "最終確認" }, captions);
                Assert.True(File.Exists(Helpers.Inf(image, "oem1.inf")));

                // The second click confirms both prompts and acknowledges the success box, after
                // which the package file must be gone.
                captions = Helpers.Answer(DialogResult.Yes, DialogResult.Yes, DialogResult.OK);
                remove.PerformClick();
                Assert.Equal(new[] { "削除の確認", "最終確認", "正常に完了しました" }, captions);
                Assert.False(File.Exists(Helpers.Inf(image, "oem1.inf")));
            }
        }

        [Fact]
        public void WaitFormRunsMethodOffTheUiThreadAndCloses()
        {
            int uiThread = Thread.CurrentThread.ManagedThreadId;
            int workThread = uiThread;
            using (WaitForm win = new WaitForm())
            {
                // workThread starts equal to uiThread, so the assertion also fails if the method
                // never ran. ShowDialog returns only after the form closes itself.
                win.BackgroundMethod = () => { Thread.Sleep(300); workThread = Thread.CurrentThread.ManagedThreadId; };
                win.ShowDialog();
            }
            Assert.NotEqual(uiThread, workThread);
        }

        [Fact]
        public void CenterMessageBoxReturnsTheAnswer()
        {
            using (Form owner = new Form())
            {
                owner.Show();
                var captions = Helpers.Answer(DialogResult.Yes);
                // Button2 (No) is the default button, yet the timer's Yes is the value expected
                // back.
                DialogResult answer = CenterMessageBox.Show(owner, "削除しますか？", "削除の確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                Assert.Equal(DialogResult.Yes, answer);
                Assert.Equal(new[] { "削除の確認" }, captions);
            }
        }

        [Fact]
        public void LinkOpensThePageOrReportsWhy()
        {
            using (FormMain form = new FormMain())
            {
                form.Show();
                // Mono は URL を開けないため、リンク自身の catch がエラーを表示する
                var captions = Helpers.Answer(DialogResult.OK);
                // The handler is invoked with a null sender and null args, and the error box it
                // shows is expected to have an empty caption.
                typeof(FormMain).GetMethod("linkLabelTwitter_LinkClicked", Helpers.Private)
                    .Invoke(form, new object[] { null, null });
                Assert.Equal(new[] { "" }, captions);
            }
        }
    }
}
