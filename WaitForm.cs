/*
 * A modal busy dialog that runs BackgroundMethod on a thread-pool task once shown. When that task
 * ends, whether it completed or threw, it closes itself through Invoke on the UI thread.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DriverRemover
{
    // 処理中に表示し、指定されたメソッドを別スレッドで実行するフォーム
    public partial class WaitForm : Form
    {
        // 別スレッドで実行するメソッド
        public Action BackgroundMethod { get; set; }

        public WaitForm()
        {
            InitializeComponent();
        }

        private void WaitForm_Shown(object sender, EventArgs e)
        {
            // メソッドの終了後に UI スレッド上でフォームを閉じる
            Task.Run(BackgroundMethod).ContinueWith(task => Invoke(new Action(Close)));
        }
    }
}
