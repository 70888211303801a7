using System.Windows.Forms;

namespace DriverRemover
{
    /* MessageData クラス - メッセージデータ */
    public class MessageData
    {
        /* メッセージ */
        public string Mes { get; set; }

        /* キャプション */
        public string Cap { get; set; }

        /* メッセージボタン */
        public MessageBoxButtons Button { get; set; }

        /* メッセージアイコン */
        public MessageBoxIcon Icon { get; set; }
    }
}
