/*
 * Runs console commands through the command interpreter with redirected output, and uses them to
 * list and remove drivers with Dism.exe. The constructor tests up to four text encodings on a Dism
 * help call and keeps the first whose output contains the check text; every later process uses
 * that encoding. StartDism runs a command asynchronously and collects lines into a shared buffer
 * through DismOutputHandler, then returns and clears that buffer, so calls must not overlap.
 * RemoveDriver builds its command from GetBaseCommand and turns the matched output text into a
 * MessageData for display.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security;
using Microsoft.Win32;

namespace DriverRemover
{
    // dismを使用してドライバの削除を行うクラス
    public class Dism
    {
        // Encodingを保存します
        private Encoding enc;

        // コマンドライン起動用
        private readonly string cmdPath;

        /// <summary>
        /// Collects the lines from the asynchronous output handler during one StartDism call; it is
        /// shared instance state, so two concurrent calls would mix their output.
        /// </summary>
        private StringBuilder cmdOutput;

        public Dism()
        {
            // ComSpec holds the path of the command interpreter; every command runs through it
            // with /c, so the shell resolves Dism.exe and its arguments.
            cmdPath = System.Environment.GetEnvironmentVariable("ComSpec");

            cmdOutput = new StringBuilder();

            // Must run after cmdPath and cmdOutput are set, because the encoding test starts
            // processes; it leaves enc on the first encoding whose output contains the check text.
            GetEncode("Dism.exe ?", "エラー");
        }

        // プロセス起動を非同期で行うメソッド
        private string StartProcess(string arg , DataReceivedEventHandler handle)
        {
            // Stays null on the asynchronous path, because output then goes to the handler; only
            // the synchronous path fills it from standard output, and either path falls back to
            // standard error while it is still empty.
            string res = null;

            using (Process cmdProcess = new Process())
            {
                try
                {
                    cmdProcess.StartInfo.FileName = cmdPath;
                    cmdProcess.StartInfo.UseShellExecute = false;

                    cmdProcess.StartInfo.RedirectStandardOutput = true;
                    cmdProcess.StartInfo.RedirectStandardInput = true;
                    cmdProcess.StartInfo.RedirectStandardError = true;

                    // Both streams are decoded with the current encoding, which during GetEncode
                    // is the candidate being tested.
                    cmdProcess.StartInfo.StandardOutputEncoding = enc;
                    cmdProcess.StartInfo.StandardErrorEncoding = enc;

                    cmdProcess.StartInfo.CreateNoWindow = true;

                    cmdProcess.StartInfo.Arguments = @"/c " + arg;

                    if (handle != null)
                        cmdProcess.OutputDataReceived += handle;

                    cmdProcess.Start();

                    try
                    {
                        // With a handler, lines arrive through OutputDataReceived events; without
                        // one, the whole of standard output is read before going on.
                        if (handle != null)
                            cmdProcess.BeginOutputReadLine();
                        else
                            res = cmdProcess.StandardOutput.ReadToEnd();
                    }
                    catch
                    {

                    }

                    try
                    {
                        // In the handler case res is still null, so standard error is always read
                        // here, which also drains that stream before the wait for exit.
                        if (string.IsNullOrEmpty(res))
                            res = cmdProcess.StandardError.ReadToEnd();
                    }
                    catch
                    {

                    }

                    try
                    {
                        // The parameterless WaitForExit also waits for asynchronous output reading
                        // to reach end of stream, so all handler calls have finished before
                        // StartDism reads the buffer.
                        cmdProcess.WaitForExit();
                    }
                    catch
                    {

                    }

                    if(handle != null)
                        cmdProcess.OutputDataReceived -= handle;

                }
                catch
                {

                }
            }

            // Every failure inside is swallowed, so callers get null or partial text instead of an
            // exception.
            return res;
        }

        // プロセスの起動
        private string StartProcess(string arg)
        {
            return StartProcess(arg, null);
        }

        // Encodingの取得をします
        private void GetEncode(string arg , string checkStrings)
        {
            string r = null;

            // Tries UTF-16, UTF-8, Shift_JIS and the system default in that order, and stops at
            // the first whose decoded output contains checkStrings; if none matches, enc ends as
            // the system default.
            for (int i = 0; i < 4; i++)
            {
                switch (i)
                {
                    case 0: enc = Encoding.Unicode; break;
                    case 1: enc = Encoding.UTF8; break;
                    case 2: enc = Encoding.GetEncoding("Shift_JIS"); break;
                    case 3: enc = Encoding.Default; break;
                }

                r = StartProcess(arg);

                if (r.Contains(checkStrings))
                {
                    break;
                }
            }
        }

        // プロセスの起動の結果受け取る
        private void DismOutputHandler(object o , DataReceivedEventArgs args)
        {
            // NULLか、字が無いものは戻す
            if (args == null || args.Data == null)
                return;

            try
            {
                // 1行づつ増やしていく
                cmdOutput.AppendLine(args.Data);
            }
            catch
            {

            }
        }

        /// <summary>
        /// dism コマンドを実行し結果文字を取得
        /// </summary>
        public string StartDism(string arg)
        {
            // The return value is ignored: output arrives through DismOutputHandler into
            // cmdOutput, and once StartProcess returns, the buffer holds the whole run.
            StartProcess(arg, DismOutputHandler);

            string s = cmdOutput.ToString();
            // Clearing after copying leaves the shared buffer empty for the next call.
            cmdOutput.Clear();

            return s;
        }

        // ドライバ削除の基準となるコマンドを取得
        public string GetBaseCommand(bool online, string selectDrive)
        {
            StringBuilder sbCmd = new StringBuilder(64);

            // Each branch ends with a space; offline uses the drive text as the image path, so
            // selectDrive "D:\" gives "Dism.exe /image:D:\ ".
            if (online)
            {
                sbCmd.Append("Dism.exe");
                sbCmd.Append(" ");
                sbCmd.Append(@"/Online");
                sbCmd.Append(" ");
            }
            else
            {
                sbCmd.Append("Dism.exe");
                sbCmd.Append(" ");
                sbCmd.Append(string.Format("/image:{0}",selectDrive));
                sbCmd.Append(" ");
            }

            return sbCmd.ToString();
        }

        // ドライバの削除を行う
        public MessageData RemoveDriver(bool online , string selectDrive , string driverPublicName , string driverFileName)
        {
            MessageData message = new MessageData();

            // For public name oem12.inf on the running system this gives Dism.exe /Online
            // /remove-driver /driver:"oem12.inf", with two spaces because the base already ends in
            // one.
            string cmd = GetBaseCommand(online, selectDrive) + " " + string.Format(@"/remove-driver /driver:""{0}""", driverPublicName);

            try
            {
                // Each failure below is raised as an exception whose message the catch appends to
                // the failure text, so every outcome comes back as a MessageData and none escapes.
                string result = StartDism(cmd);
                if (!string.IsNullOrEmpty(result))
                {
                    // Success is decided only by the localized completion phrase; the error-50
                    // text is checked next, and any other output is shown in full.
                    if (result.Contains("正常に完了しました"))
                    {
                        message.Mes = string.Format("\"{0}\"の削除に成功しました。",driverFileName);
                        message.Cap = @"正常に完了しました";
                        message.Icon = MessageBoxIcon.Information;
                        message.Button = MessageBoxButtons.OK;
                    }
                    else if (result.Contains("エラー: 50"))
                    {
                        // This case gives a fixed explanation instead of the raw output.
                        throw new Exception(System.Environment.NewLine +
                                            @"このドライバの削除は、回復オプションから行う必要があります。"
                                           );
                    }
                    else
                    {
                        throw new Exception(System.Environment.NewLine + 
                                            System.Environment.NewLine + 
                                            result
                                           );
                    }
                }
                else
                {
                    throw new Exception(System.Environment.NewLine + @"結果を取得できませんでした。");
                }
            }
            catch(Exception exc)
            {
                message.Mes = string.Format("\"{0}\"の削除に失敗しました。{1}", driverFileName , exc.Message);
                message.Cap = @"削除に失敗しました";
                message.Icon = MessageBoxIcon.Error;
                message.Button = MessageBoxButtons.OK;
            }

            return message;
        }
    }
}
