/*
 * Runs pnputil.exe through cmd.exe with redirected output and turns a driver-removal result into
 * message-box data. The constructor first finds an output encoding by running a help command and
 * testing each candidate decoding for known words; every later process decodes with that encoding.
 * StartPnPUtil collects output lines through an event handler into a shared buffer, then returns
 * and clears it. RemoveDriver builds the command line, runs it that way, and maps the text to a
 * success or error message.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

namespace DriverRemover
{
    public class PnPUtil
    {
        /// <summary>
        /// Set by GetEncode in the constructor and used for both stdout and stderr of every later
        /// process.
        /// </summary>
        Encoding enc;
        readonly string cmdPath;
        /// <summary>
        /// Filled by PnPUtilOutputHandler and emptied by StartPnPUtil, so only one StartPnPUtil
        /// call at a time keeps outputs apart.
        /// </summary>
        StringBuilder cmdOutput;
        public PnPUtil()
        {
            // cmd.exeのフルパスを取得
            cmdPath = System.Environment.GetEnvironmentVariable("ComSpec");
            cmdOutput = new StringBuilder();
            GetEncode("pnputil.exe ?", new string[] { "ユーティリティ", "ドライバー" });
        }
        /// <summary>
        /// Runs arg through cmd /c. With a handler, stdout goes to it asynchronously and the
        /// returned text can only come from stderr. Without one, all of stdout is read, with stderr
        /// as the fallback when stdout is empty. Any exception is swallowed and leaves the result
        /// as it was, possibly null.
        /// </summary>
        string StartProcess(string arg, DataReceivedEventHandler handle)
        {
            string result = null;
            using (Process proc = new Process())
            {
                try
                {
                    proc.StartInfo.FileName = cmdPath;
                    proc.StartInfo.UseShellExecute = false;
                    proc.StartInfo.RedirectStandardOutput = true;
                    proc.StartInfo.RedirectStandardInput = true;
                    proc.StartInfo.RedirectStandardError = true;
                    proc.StartInfo.StandardOutputEncoding = enc;
                    proc.StartInfo.StandardErrorEncoding = enc;
                    proc.StartInfo.CreateNoWindow = true;
                    // /c makes cmd exit after the command, so WaitForExit below can return.
                    proc.StartInfo.Arguments = @"/c " + arg;
                    if (!(handle is null))
                        proc.OutputDataReceived += handle;
                    proc.Start();
                    try
                    {
                        if (!(handle is null))
                            proc.BeginOutputReadLine();
                        else
                            result = proc.StandardOutput.ReadToEnd();
                    }
                    catch { }
                    try
                    {
                        // Runs when stdout produced nothing, and always in handler mode, where
                        // result is still null.
                        if (string.IsNullOrEmpty(result))
                            result = proc.StandardError.ReadToEnd();
                    }
                    catch { }
                    try
                    {
                        // The parameterless wait also waits for asynchronous output to end, so
                        // cmdOutput is complete when StartPnPUtil reads it.
                        proc.WaitForExit();
                    }
                    catch { }
                    if (!(handle is null))
                        proc.OutputDataReceived -= handle;
                }
                catch { }
            }
            return result;
        }
        string StartProcess(string arg) => StartProcess(arg, null);
        /// <summary>
        /// Tries UTF-16, UTF-8, Shift_JIS and then the system default, in that order. It stops at
        /// the first encoding whose decoded output contains any check word. If the first three
        /// fail, enc is left at the default encoding.
        /// </summary>
        void GetEncode(string arg, string[] checkStrings)
        {
            string result = null;
            for (int i = 0; i < 4; ++i)
            {
                switch (i)
                {
                    case 0: enc = Encoding.Unicode; break;
                    case 1: enc = Encoding.UTF8; break;
                    case 2: enc = Encoding.GetEncoding("Shift_JIS"); break;
                    case 3: enc = Encoding.Default; break;
                    default: return;
                }
                result = StartProcess(arg);
                bool isOk = false;
                for (int j = 0; j < checkStrings.Length; ++j)
                {
                    if (result.Contains(checkStrings[j]))
                    {
                        isOk = true;
                        break;
                    }
                }
                if (isOk) break;
            }
        }
        // コマンドプロンプトのイベントハンドラ
        void PnPUtilOutputHandler(object o, DataReceivedEventArgs args)
        {
            // A null Data marks the end of the stream and carries no line.
            if (args is null || args.Data is null) return;
            try
            {
                cmdOutput.AppendLine(args.Data);
            }
            catch { }
        }
        // コマンドを実行して標準出力を取得
        public string StartPnPUtil(string arg)
        {
            StartProcess(arg, PnPUtilOutputHandler);
            string result = cmdOutput.ToString();
            // Clearing here makes the next call start with an empty buffer.
            cmdOutput.Clear();
            return result;
        }
        /// <summary>
        /// Only the online case adds text, returning "pnputil.exe " with a trailing space;
        /// otherwise the result is empty.
        /// </summary>
        public string GetBaseCommand(bool online, string selectDrive)
        {
            StringBuilder result = new StringBuilder(64);
            if (online)
            {
                result.Append(Define.PnPUtil.FILE_NAME);
                result.Append(@" ");
            }
            else
            {
            }
            return result.ToString();
        }
        public MessageData RemoveDriver(bool online, string selectDrive, string driverPublicName, string driverFileName)
        {
            MessageData result = new MessageData();
            // For example, public name "oem12.inf" online gives "pnputil.exe  -d oem12.inf".
            string arg = GetBaseCommand(online, selectDrive) + @" " + string.Format(Define.PnPUtil.Command.REMOVE_DRIVER, driverPublicName);
            try
            {
                string pnPUtilResult = StartPnPUtil(arg);
                if (!string.IsNullOrEmpty(pnPUtilResult))
                {
                    // The success marker is checked first, then the in-use marker. Any other
                    // non-empty text is shown raw.
                    if (pnPUtilResult.Contains(Define.PnPUtil.Result.OK_MESSAGE))
                    {
                        result.Mes = string.Format(@"""{0}""の削除に成功しました。", driverFileName);
                        result.Cap = "正常に完了しました";
                        result.Icon = MessageBoxIcon.Information;
                        result.Button = MessageBoxButtons.OK;
                    }
                    else if (pnPUtilResult.Contains(Define.PnPUtil.Result.Error.ERROR_USING))
                    {
                        // Each thrown message starts with a line break, so the catch below puts
                        // the reason on its own line after the failure sentence.
                        throw new Exception(System.Environment.NewLine + "このドライバは現在使用中です。削除は回復オプションから行う必要があります。");
                    }
                    else
                    {
                        throw new Exception(System.Environment.NewLine + System.Environment.NewLine + pnPUtilResult);
                    }
                }
                else
                {
                    throw new Exception(System.Environment.NewLine + "結果を取得できませんでした。");
                }
            }
            catch (Exception e)
            {
                // Every failure, including empty output, ends here. Mes becomes the quoted file
                // name, the failure sentence and the reason text.
                result.Mes = string.Format(@"""{0}""の削除に失敗しました。{1}", driverFileName, e.Message);
                result.Cap = "削除に失敗しました";
                result.Icon = MessageBoxIcon.Error;
                result.Button = MessageBoxButtons.OK;
            }
            return result;
        }
    }
}
