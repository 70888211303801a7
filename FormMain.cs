/*
 * Drives the window for listing and removing drivers on any drive that has a Windows folder at its
 * root. Loading fills the drive list. The load button takes the drive root from the selected item,
 * decides whether it is the running system, picks Dism or PnPUtil and lists the drivers. Listing
 * and removal are handed to a modal WaitForm as its BackgroundMethod, and those methods reach
 * controls through Invoke. The selected drive text is cached in beforeSelectDrive when loading so
 * later commands reuse it; the list is always read with Dism, while removal uses the chosen tool.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using ValviNor;

namespace DriverRemover
{
    public partial class FormMain : Form
    {
        // ウィンドウズのバージョン
        private NiSysCore.OS.OsVersion osVersion;

        // Dism クラスのオブジェクト
        private Dism dism;

        // PnPUtil クラスのオブジェクト
        private PnPUtil pnpUtil;

        // 選択されたドライブ
        private string selectDrive;

        // 変更前の ComboBox の Index
        private int beforeSelectedIndex;

        // 変更前に選択されたコンボボックス
        private string beforeSelectDrive;

        // 選択されたドライブがオンラインであるか
        private bool selectedDriveIsOnline;

        // 使用するアプリケーション
        private enum UsingApp 
        {
            /// <summary>
            /// Means no tool has been chosen; FormMain_Load sets it, and buttonSetDrive_Click lists
            /// drivers only once another value is set.
            /// </summary>
            Null,
            Dism,     // Dism: オフラインのドライブ、または Windows 10 以外
            PnPUtil,  // PnPUtil: 起動中の Windows 10
        }

        // 使用するアプリケーション
        private UsingApp usingApp;

        /// <summary>
        /// Column order of listViewDriver. The values index SubItems, so they must match the order
        /// in which columns and sub-items are added, with PublicName as the item text at index 0.
        /// </summary>
        private enum listViewDriverIndex
        {
            PublicName,
            FileName,
            ProviderName,
            ClassName,
            DateTime,
            Version
        }

        public FormMain()
        {
            // The OS version is read once here and later picks the removal tool for the running
            // system.
            osVersion = new NiSysCore.OS().GetOsVersion();

            // DISM クラスのインスタンスを初期化
            dism = new Dism();

            // PnPUtil のインスタンスを初期化
            pnpUtil = new PnPUtil();

            // The Dism constructor runs its encoding test first, so processes are started during
            // form construction, before the controls exist.
            InitializeComponent();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // Filling the list selects index 0, which fires comboBoxDrive_SelectedIndexChanged;
            // the assignments below run afterwards, so the driver group ends disabled whatever
            // that handler set.
            SetComboBoxHddList();

            groupBoxDriver.Enabled = false;
            buttonDriverRemove.Enabled = false;

            // -1 matches no combo index, so any selection change counts as a different drive until
            // the load button is pressed.
            beforeSelectedIndex = -1;

            usingApp = UsingApp.Null;
        }

        // コンボボックスの指定ドライブ一覧用に文字を作成
        private string CreateComboBoxListItemText(DriveInfo driveInfo)
        {
            // Builds the label plus the root in parentheses: label Data on D:\ gives "Data (D:\)",
            // and no label gives " (D:\)"; later parsing relies on the last parentheses holding
            // the root.
            string listItemText = "";

            try
            {
                if (!string.IsNullOrEmpty(driveInfo.VolumeLabel))
                {
                    listItemText = driveInfo.VolumeLabel;
                }
            }
            catch
            {
                
            }

            try
            {
                listItemText += string.Format(" ({0})", driveInfo.Name);
            }
            catch
            {

            }

            // This text is empty only when both reads failed; the exception makes
            // SetComboBoxHddList skip that drive.
            if(string.IsNullOrEmpty(listItemText))
            {
                throw new ArgumentException();
            }

            return listItemText;
        }

        // ディスク一覧保存
        private void SetComboBoxHddList()
        {
            comboBoxDrive.Items.Clear();

            DriveInfo[] drives = System.IO.DriveInfo.GetDrives();

            foreach (var d in drives)
            {
                try
                {
                    // 準備ができており、リムーバブルか固定ディスクの場合のみ対象
                    if (d.IsReady && (d.DriveType == DriveType.Fixed || d.DriveType == DriveType.Removable))
                    {
                        // Windowsがあるかのチェック
                        string dir = string.Format("{0}Windows", d.Name);

                        // A drive counts only if it is ready, fixed or removable and has a Windows
                        // folder at its root, such as D:\Windows; an exception from any drive
                        // skips just that drive.
                        if (Directory.Exists(dir))
                        {
                            comboBoxDrive.Items.Add(CreateComboBoxListItemText(d));
                        }
                    }
                }
                catch
                {

                }
            }

            // With no candidate drives nothing is selected, and buttonSetDrive_Click returns early
            // on index -1.
            if (comboBoxDrive.Items.Count > 0)
                comboBoxDrive.SelectedIndex = 0;
        }


        /// <summary>
        /// Reads the combo box through Invoke only when no drive text is cached; otherwise it uses
        /// the text cached by buttonSetDrive_Click, so commands keep targeting the loaded drive
        /// even if the combo box has changed since.
        /// </summary>
        private string GetBaseCommand(UsingApp usingApp)
        {
            // コンボボックスの値を安全に取得
            Func<string> getComboBoxText = () =>
            {
                return comboBoxDrive.SelectedItem.ToString();
            };

            string text = null;

            if (string.IsNullOrEmpty(beforeSelectDrive))
                text = (string)Invoke(getComboBoxText);
            else
                text = beforeSelectDrive;

            beforeSelectDrive = text;

            // 文字上からドライブレターを取得
            int first = text.LastIndexOf('(') + 1;
            int last = text.LastIndexOf(')');

            // For "Data (D:\)", first is 6 and last is 9, so the substring is "D:\"; using the
            // last parentheses keeps labels that contain parentheses working.
            text = text.Substring(first, last - first);

            // Windows のあるドライブ文字列の取得
            string windowsFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Windows);

            // Only the first characters are compared, so D:\ counts as online when the Windows
            // folder is D:\Windows.
            bool isOnline = false;

            // 現在起動してある Windows のドライブか
            if (text[0] == windowsFolder[0])
                isOnline = true;

            string cmd = null;

            // Any other tool value leaves cmd null.
            switch (usingApp)
            {
                case UsingApp.Dism:
                    cmd = dism.GetBaseCommand(isOnline, text);
                    break;

                case UsingApp.PnPUtil:
                    cmd = pnpUtil.GetBaseCommand(isOnline, text);
                    break;
            }

            return cmd;
        }

        // ドライバの一覧をセット
        private void SetDriverList()
        {
            // メッセージをWindows のスレッド上で表示
            Action<string, string, MessageBoxIcon> messageInvoke =
                (mes,cap,icon) =>
                {
                    ValviNor.CenterMessageBox.Show(this, mes, cap, MessageBoxButtons.OK, icon);
                };

           List<ListViewItem> listItems = new List<ListViewItem>();

            // ListViewをWindowsメッセージ上で更新
            Action listViewUpdate =
                () =>
                {
                    // Runs on the UI thread; the items gathered by the parser replace the whole
                    // list in one step between SuspendLayout and ResumeLayout.
                    listViewDriver.SuspendLayout();
                    listViewDriver.Items.Clear();
                    listViewDriver.Items.AddRange(listItems.ToArray());
                    listItems.Clear();
                    listViewDriver.ResumeLayout();
                };

            // The list is always read with Dism, even when removal will use PnPUtil; output
            // containing the error marker shows a message, and the list is then cleared because
            // listViewUpdate still runs with no items.
            string cmd = GetBaseCommand(UsingApp.Dism) + " " + @"/get-drivers";
            string result = dism.StartDism(cmd);

            if (result.Contains("エラー:"))
            {
                Invoke(messageInvoke, "ドライバの一覧を取得できませんでした。" + System.Environment.NewLine +
                                            System.Environment.NewLine +
                                            "対象ドライブの Windows が破損しているか、" + System.Environment.NewLine +
                                            "サポートされていないバージョンの Windows (Vista 以前) です。"
                                            , "取得に失敗", MessageBoxIcon.Error);
            }
            else
            {
                // \r を除去
                result = result.Replace("\r", "");

                // Carriage returns are removed before splitting, so each property is one array
                // element that can be reached by offset.
                string[] splitRes = result.Split('\n');

                for (int i = 0; i < splitRes.Length; i++)
                {
                    // ドライバのプロパティに対応する文字が含まれているか
                    if (
                        splitRes[i].Contains("公開名")
                       )
                    {
                        // A block cut short at the end of the output throws
                        // IndexOutOfRangeException, and the empty catch turns that into a skipped
                        // entry.
                        try
                        {
                            // A block starts at the public-name line. The lines after it are taken
                            // by fixed offset: file name, one skipped line, then ClassName,
                            // ProviderName, DateTime and Version. i ends on the last of these, so
                            // the loop goes on after the block.
                            string PublicName = splitRes[i];
                            string FileName = splitRes[++i];
                            i++;
                            string ClassName = splitRes[++i];
                            string ProviderName = splitRes[++i];
                            string DateTime = splitRes[++i];
                            string Version = splitRes[++i];

                            int index = PublicName.LastIndexOf(" : ") + 3;
                            PublicName = PublicName.Substring(index);

                            index = FileName.LastIndexOf(" : ") + 3;
                            FileName = FileName.Substring(index);

                            index = ProviderName.LastIndexOf(" : ") + 3;
                            ProviderName = ProviderName.Substring(index);

                            index = ClassName.LastIndexOf(" : ") + 3;
                            ClassName = ClassName.Substring(index);

                            index = DateTime.LastIndexOf(" : ") + 3;
                            DateTime = DateTime.Substring(index);

                            index = Version.LastIndexOf(" : ") + 3;
                            Version = Version.Substring(index);

                            // Sub-items follow the listViewDriverIndex order, so the zero-width
                            // first column holds the public name that removal uses.
                            ListViewItem item = new ListViewItem();
                            item.Text = PublicName;
                            item.SubItems.Add(FileName);
                            item.SubItems.Add(ProviderName);
                            item.SubItems.Add(ClassName);
                            item.SubItems.Add(DateTime);
                            item.SubItems.Add(Version);

                            listItems.Add((ListViewItem)item.Clone());

                            item = null;
                        }
                        catch
                        {
                        }
                    }
                }
            }


            // The list is updated on the UI thread whether or not parsing succeeded.
            this.Invoke(listViewUpdate);
        }

        // 指定ドライブからドライバを削除
        private void RemoveDriver()
        {
            // 選択されたドライバの公開名
            Func<string> selectPublicName =
                () =>
                {
                    // Both lambdas run through Invoke and assume a selected item, which
                    // buttonDriverRemove_Click checks before starting.
                    return listViewDriver.SelectedItems[0].SubItems[((int)listViewDriverIndex.PublicName)].Text;
                };

            // 選択されたドライバのファイル名
            Func<string> selectFileName =
                () =>
                {
                    return listViewDriver.SelectedItems[0].SubItems[((int)listViewDriverIndex.FileName)].Text;
                };

            // MessageBoxをWindowsメッセージ上で表示
            Action<string, string, MessageBoxIcon> messageInvoke =
                (mes, cap, icon) =>
                {
                    ValviNor.CenterMessageBox.Show(this, mes, cap, MessageBoxButtons.OK, icon);
                };

            string driverPublicName = (string)Invoke(selectPublicName);
            string driverFileName = (string)Invoke(selectFileName);

            MessageData message = null;

            // Uses the tool and online flag chosen by buttonSetDrive_Click, with selectDrive as a
            // bare root such as D:\; a usingApp of Null leaves message null, so nothing is shown.
            switch (usingApp)
            {
                case UsingApp.Dism:
                    message = dism.RemoveDriver(selectedDriveIsOnline, selectDrive, driverPublicName, driverFileName);
                    break;

                case UsingApp.PnPUtil:
                    message = pnpUtil.RemoveDriver(selectedDriveIsOnline, selectDrive, driverPublicName, driverFileName);
                    break;
            }

            if (message != null)
            {
                Invoke(messageInvoke, message.Mes, message.Cap, message.Icon);
            }

            return;
        }

        // ドライバの一覧の作成
        private void StartSetDriverList()
        {
            // SetDriverList is handed over as BackgroundMethod; ShowDialog returns only when the
            // WaitForm closes, and the using block then disposes it.
            using (WaitForm win = new WaitForm())
            {
                win.BackgroundMethod = SetDriverList;

                win.ShowDialog(this);
            }
        }

        // ドライバの削除
        private void StartRemoveDriver()
        {
            using (WaitForm win = new WaitForm())
            {
                win.BackgroundMethod = RemoveDriver;

                win.ShowDialog(this);
            }
        }

        private void buttonSetDrive_Click(object sender, EventArgs e)
        {
            // 何も選択されていないか
            if (comboBoxDrive.SelectedIndex < 0)
                return;

            // Hiding the colored panel behind the button marks the selection as loaded;
            // comboBoxDrive_SelectedIndexChanged shows it again when the selection moves away.
            panelButton.Visible = false;

            // Clearing the cache forces the current combo text to be read here and cached below,
            // so later GetBaseCommand calls target this drive.
            beforeSelectDrive = null;

            // Recording the index lets comboBoxDrive_SelectedIndexChanged re-enable the driver
            // group when the user returns to this drive.
            beforeSelectedIndex = comboBoxDrive.SelectedIndex;

            // ドライブが指定されているかの判定
            if (string.IsNullOrEmpty(beforeSelectDrive))
                selectDrive = comboBoxDrive.SelectedItem.ToString();
            else
                selectDrive = beforeSelectDrive;

            beforeSelectDrive = selectDrive;

            // 文字上からドライブレターを取得
            int first = selectDrive.LastIndexOf('(') + 1;
            int last = selectDrive.LastIndexOf(')');

            // For an item such as "Data (D:\)" this leaves "D:\", which RemoveDriver passes on as
            // the target.
            selectDrive = selectDrive.Substring(first, last - first);

            // Windows のあるドライブ文字列の取得
            string windowsFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Windows);
           

            // 現在起動してある Windows のドライブか
            if (selectDrive[0] == windowsFolder[0])
            {
                // The running system uses Dism on Vista through 8.1 and PnPUtil on Windows 10; any
                // other version shows an error and leaves usingApp as it was.
                selectedDriveIsOnline = true;

                switch (osVersion)
                {
                    case NiSysCore.OS.OsVersion.Vista:
                    case NiSysCore.OS.OsVersion.Windows7:
                    case NiSysCore.OS.OsVersion.Windows8:
                    case NiSysCore.OS.OsVersion.Windows8_1:
                        usingApp = UsingApp.Dism;           // Dism を使用するように設定
                        break;

                    case NiSysCore.OS.OsVersion.Windows10:
                        usingApp = UsingApp.PnPUtil;        // PnPUtil を使用するように設定
                        break;

                    default:
                        ValviNor.CenterMessageBox.Show(this, "ドライバの一覧を取得できませんでした。" + System.Environment.NewLine +
                                                              "サポートされていないバージョンの Windows (Vista 以前) です。"
                                                              , "取得に失敗", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            // オフラインの場合
            else
            {
                // Any other drive is treated as an offline image and always uses Dism.
                selectedDriveIsOnline = false;
                usingApp = UsingApp.Dism;               // Vista 以上なら Dism が使えるので Dism を使用
            }

            // 使用するアプリケーションが決定出来た場合のみ
            if (usingApp != UsingApp.Null)
            {            
                StartSetDriverList();

                groupBoxDriver.Enabled = true;

                // The rebuilt list has no selection, so removal stays disabled until
                // listViewDriver_SelectedIndexChanged sees exactly one item.
                buttonDriverRemove.Enabled = false;
            }
        }

        private void buttonDriverListReload_Click(object sender, EventArgs e)
        {
            // Reuses the cached drive text and the tool from the last load.
            StartSetDriverList();
        }

        private void buttonDriverRemove_Click(object sender, EventArgs e)
        {
            // 何も選択されていないか
            if (listViewDriver.SelectedItems.Count < 1)
                return;

            DialogResult dr;

            string message = string.Format("\"{0}\" を削除しますか？" + Environment.NewLine + Environment.NewLine + 
                                            "※Windowsの動作に必要なドライバを削除した場合、" + Environment.NewLine +
                                            "　Windowsやその他のソフトウェアを" +Environment.NewLine + 
                                            "　起動できなくなる可能性があります。", listViewDriver.SelectedItems[0].SubItems[((int)listViewDriverIndex.FileName)].Text);

            // Two confirmations are required, each defaulting to No through Button2; answering No
            // to either returns before anything runs.
            dr = CenterMessageBox.Show(this, message, @"削除の確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            
            if (dr == DialogResult.No)
                return;

            // 最終確認
            message = string.Format("\"{0}\" を本当に削除してよろしいですか？" + Environment.NewLine + Environment.NewLine + 
                                     "※処理中はコンピュータの電源を切らないでください。" + Environment.NewLine +
                                     "※処理内容、処理後のコンピュータの全ての動作については、" + Environment.NewLine+
                                     "　『全ての責任を製作者は一切負うことが出来ません。』" + Environment.NewLine + 
                                     "※リスク、上記内容を理解し、同意できる場合のみ処理を開始してください。" , listViewDriver.SelectedItems[0].SubItems[((int)listViewDriverIndex.FileName)].Text);

            dr = CenterMessageBox.Show(this, message, @"最終確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

            if (dr == DialogResult.No)
                return;

            // The button stays disabled through removal and relisting, and is enabled again
            // afterwards even though the rebuilt list has no selection.
            buttonDriverRemove.Enabled = false;

            // Removal and relisting each show their own WaitForm, one after the other, so the list
            // reflects the state after removal.
            StartRemoveDriver();

            // ドライバ削除完了後にリストを作り直す
            StartSetDriverList();

            buttonDriverRemove.Enabled = true;
        }

        // ドライブ指定用のコンボボックスの項目が変更された際
        private void comboBoxDrive_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 指定するドライブが変更されていないか
            if(beforeSelectedIndex != comboBoxDrive.SelectedIndex)
            {
                // Moving away from the loaded drive disables the driver group and shows the
                // highlight; returning to the loaded index re-enables the group, because the list
                // still belongs to that drive.
                groupBoxDriver.Enabled = false;
                panelButton.Visible = true;
            }
            else
            {
                groupBoxDriver.Enabled = true;
            }

        }

        private void listViewDriver_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Removal needs exactly one selected row, because RemoveDriver reads SelectedItems[0].
            if(listViewDriver.SelectedItems.Count == 1)
                buttonDriverRemove.Enabled = true;
            else
                buttonDriverRemove.Enabled = false;
        }

        // ブラウザを使用してクリックされたURLを開く
        private void linkLabelTwitter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Any error from starting the browser is shown in a message box instead of
                // propagating.
                System.Diagnostics.Process.Start(@"https://twitter.com/renretor");
            }
            catch (Exception exc)
            {
                ValviNor.CenterMessageBox.Show(this, exc.Message, @"", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
