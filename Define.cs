/*
 * Constant strings for driving Dism.exe and pnputil.exe: executable names, argument templates and
 * the Japanese markers looked for in their console output. The nested classes group each tool's
 * values by role (command, result, error), and templates holding {0} are meant to be filled with
 * string.Format before the arguments are passed.
 */
namespace DriverRemover
{
    public static class Define
    {
        public const string TWITTER_URL = "https://twitter.com/example_user";
        public static class Dism
        {
            public const string FILE_NAME = "Dism.exe";
            public static class Command
            {
                public const string ONLINE = @"/Online";
                /// <summary>
                /// {0} is replaced with the image path when formatted.
                /// </summary>
                public const string DRIVE = @"/image:{0}";
                public const string GET_DRIVERS = @"/get-drivers";
                /// <summary>
                /// {0} is replaced with the driver's name, so the result reads "/remove-driver
                /// /driver:" followed by that name.
                /// </summary>
                public const string REMOVE_DRIVER = @"/remove-driver /driver:{0}";
            }
            public static class Result
            {
                /// <summary>
                /// Output lines carrying this label hold a driver's public name, split from its
                /// value by SEPARATOR.
                /// </summary>
                public const string PUBLIC_FILE_NAME = @"公開名";
                public const string SEPARATOR = @" : ";
                public const string OK_MESSAGE = @"正常に完了しました";
                public static class Error
                {
                    public const string ERROR = "エラー:";
                    public const string ERROR_50 = "エラー: 50";
                }
            }
        }
        public static class PnPUtil
        {
            public const string FILE_NAME = "pnputil.exe";
            public static class Command
            {
                public const string GET_DRIVERS = @"-e";
                /// <summary>
                /// RemoveDriver formats this with the driver's public name, giving "-d " plus that
                /// name.
                /// </summary>
                public const string REMOVE_DRIVER = @"-d {0}";
            }
            public static class Result
            {
                public const string PUBLIC_FILE_NAME = @"公開名";
                public const string SEPARATOR = @" : ";
                /// <summary>
                /// RemoveDriver treats output containing this text as a successful removal.
                /// </summary>
                public const string OK_MESSAGE = @"正常に削除されました";
                public static class Error
                {
                    public const string ERROR = @"削除できませんでした";
                    /// <summary>
                    /// RemoveDriver looks for this text to report that the driver is still in use.
                    /// </summary>
                    public const string ERROR_USING = @"ひとつ以上のデバイスが現在、指定された INF を使用してインストールされています。";
                }
            }
        }
    }
}
