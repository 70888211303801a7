/*
 * Shows Windows Forms message boxes centred over an owner window, and falls back to a plain,
 * unowned MessageBox.Show when that path is not taken. Each public Show family has one full
 * overload that chooses between the two paths, plus shorter overloads that fill missing arguments
 * from DefaultConfig and forward to it. The owned path goes through OriginalMessageBox, which
 * installs a CBT hook on the current thread just before calling MessageBox.Show. When the box is
 * activated, the hook moves it to the centre of the owner's window rectangle and then removes
 * itself. Overloads without an owner argument use the owner stored by SetOwner, so that call must
 * come first if those overloads are to centre anything.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace ValviNor
{
    /// <summary>
    /// Static, so the stored owner and the hook state further down are shared by every caller in
    /// the process. Every Show overload returns the DialogResult of whichever box was actually
    /// shown, owned or unowned.
    /// </summary>
    public static class CenterMessageBox
    {
		//////////////////////////////////////////////////////////////////////
		#region CenterMessageBox実装

		// メソッド フィールド
		private static IWin32Window _owner = null;
		/// <summary>
		/// Read by the overloads that take no owner argument. It stays null until SetOwner is
		/// called, and while it is null those overloads always show the unowned box.
		/// </summary>
		public static IWin32Window Owner { get { return _owner; } }

		/// <summary>Ownerを設定する。</summary>
		/// <param name="owner">Owner</param>
		public static void SetOwner(IWin32Window owner)
		{
			// No check is made, so passing null sends the owner-less overloads back to the unowned
			// box. The value is read afresh on each Show call, so a later SetOwner affects only
			// boxes shown after it.
			_owner = owner;
		}


		#region private クラス。メッセージボックスのデフォルト値を格納する。
		/// <summary>メッセージボックスのデフォルト値を格納するプロパティ</summary>
		private static class DefaultConfig
		{
			/// <summary>
			/// Values substituted by the shorter Show overloads for each argument the caller leaves
			/// out; together they describe a box with a single OK button and no icon.
			/// </summary>
			public static readonly string Caption = "";
			public static readonly MessageBoxButtons Button = MessageBoxButtons.OK;
			public static readonly MessageBoxIcon Icon = MessageBoxIcon.None;
			/// <summary>
			/// Focus starts on the first button, which is the only button under the default OK
			/// layout.
			/// </summary>
			public static readonly MessageBoxDefaultButton DefaultButton = MessageBoxDefaultButton.Button1;
		}
		#endregion



		#region public static Show

		#region (owner, ownerWindowFormState, messageBoxText, caption, button, icon, defaultButton)
		/// <summary>Windows Form最小化状態判定対応Show</summary>
		/// <param name="owner">Ownerの指定 指定なしはnullを指定</param>
		/// <param name="ownerWindowsState">Ownerの状態の指定</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <param name="button">メッセージボックスのボタン</param>
		/// <param name="icon">メッセージボックスのアイコン</param>
		/// <param name="defaultbutton">メッセージボックスの初期フォーカス</param>
		/// <returns></returns>
		public static DialogResult Show(IWin32Window owner, System.Windows.Forms.FormWindowState ownerWindowsState, string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton)
		{
			// Records whether the owned, centred box actually returned. Only this flag, not
			// dialogResult, decides whether the fallback runs.
			bool isShown = false;
			// Placeholder only: every path that reaches the return overwrites it, either with the
			// owned box's result or with the fallback's.
			DialogResult dialogResult = DialogResult.None;

			// CenterMessageBoxを利用する
			try
			{
				// The owned path is taken only for a non-null owner that is not minimized. With
				// Normal or Maximized state the box is centred on the owner; Minimized goes
				// straight to the unowned box.
				if ((owner != null) && (ownerWindowsState != FormWindowState.Minimized))
				{
					// If this call throws at any point before it returns, isShown stays false. The
					// empty catch swallows the exception, and the same text is then shown again as
					// an unowned box.
					dialogResult = OriginalMessageBox.Show(owner, messageBoxText, caption, button, icon, defaultbutton);
					// Set only after the owned box has returned, so a result from this call is
					// never followed by the fallback box.
					isShown = true;
				}
			}
			catch { }

			// 例外発生時はMessageBox.Showを利用する
			if (!isShown)
				dialogResult = MessageBox.Show(messageBoxText, caption, button, icon, defaultbutton);

			// No exception from the owned path ever leaves this method; only the fallback
			// MessageBox.Show can throw to the caller.
			return dialogResult;
		}
		#endregion

		#region (owner, ownerWindowFormState, messageBoxText, caption, button, icon)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="owner">Ownerの指定 指定なしはnullを指定</param>
        /// <param name="ownerWindowsState">オーナーフォームの状態</param>
        /// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <param name="button">メッセージボックスのボタン</param>
		/// <param name="icon">メッセージボックスのアイコン</param>
		/// <returns></returns>
		public static DialogResult Show(IWin32Window owner, FormWindowState ownerWindowsState, string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon)
		{
			// Fills in only the default button. As in every short overload here, the minimized
			// check and the fallback happen in the seven-argument version.
			return Show(owner, ownerWindowsState, messageBoxText, caption, button, icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (owner, ownerWindowFormState, messageBoxText, caption, button)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="owner">Ownerの指定 指定なしはnullを指定</param>
        /// <param name="ownerWindowsState">オーナーフォームの状態</param>
        /// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <param name="button">メッセージボックスのボタン</param>
		/// <returns></returns>
		public static DialogResult Show(IWin32Window owner, FormWindowState ownerWindowsState, string messageBoxText, string caption, MessageBoxButtons button)
		{
			// Icon and default button come from DefaultConfig.
			return Show(owner, ownerWindowsState, messageBoxText, caption, button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (owner, ownerWindowFormState, messageBoxText, caption)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="owner">Ownerの指定 指定なしはnullを指定</param>
        /// <param name="ownerWindowsState">オーナーフォームの状態</param>
        /// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <returns></returns>
		public static DialogResult Show(IWin32Window owner, FormWindowState ownerWindowsState, string messageBoxText, string caption)
		{
			// Only the owner, its state, the text and the caption are the caller's; everything
			// else is a default.
			return Show(owner, ownerWindowsState, messageBoxText, caption, DefaultConfig.Button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (owner, ownerWindowFormState, messageBoxText)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="owner">Ownerの指定 指定なしはnullを指定</param>
        /// <param name="ownerWindowsState">オーナーフォームの状態</param>
        /// <param name="messageBoxText">メッセージボックスのText</param>
		/// <returns></returns>
		public static DialogResult Show(IWin32Window owner, FormWindowState ownerWindowsState, string messageBoxText)
		{
			// The caption is taken from DefaultConfig as well.
			return Show(owner, ownerWindowsState, messageBoxText, DefaultConfig.Caption, DefaultConfig.Button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (owner, messageBoxText, caption, button, icon, defaultbutton)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="owner">Ownerの指定 指定なしはnullを指定</param>
		/// <param name="ownerVisible">Ownerの表示状態の指定</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <param name="button">メッセージボックスのボタン</param>
		/// <param name="icon">メッセージボックスのアイコン</param>
		/// <param name="defaultbutton">メッセージボックスの初期フォーカス</param>
		/// <returns></returns>
		public static DialogResult Show(IWin32Window owner, bool ownerVisible, string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton)
		{
			// Same flow as the FormWindowState variant, but the caller states visibility directly
			// as a bool instead of passing a window state.
			bool isShown = false;
			DialogResult dialogResult = DialogResult.None;

			// ownerが有効な場合はCenterMessageBoxを利用する
			try
			{
				// Non-short-circuit & evaluates both operands; with two plain bools the result
				// matches &&. Example: an owner is given but ownerVisible is false, so the result
				// is false and the unowned box is used.
				if (((owner != null) & ownerVisible))
				{
					// The owner here is the argument, not the stored Owner, so SetOwner has no
					// effect on this family.
					dialogResult = OriginalMessageBox.Show(owner, messageBoxText, caption, button, icon, defaultbutton);
					isShown = true;
				}

			}
			catch { }

			// 例外発生時はMessageBoxを利用する
			if (!isShown)
				dialogResult = MessageBox.Show(messageBoxText, caption, button, icon, defaultbutton);

			return dialogResult;
		}
		#endregion

		#region (owner, messageBoxText, caption, button, icon)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="owner">Ownerの指定 指定なしはnullを指定</param>
		/// <param name="ownerVisible">Ownerの表示状態の指定</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <param name="button">メッセージボックスのボタン</param>
		/// <param name="icon">メッセージボックスのアイコン</param>
		/// <returns></returns>
		public static DialogResult Show(IWin32Window owner, bool ownerVisible, string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon)
		{
			// Forwards with DefaultConfig.DefaultButton; the visibility decision stays in the
			// seven-argument overload.
			return Show(owner, ownerVisible, messageBoxText, caption, button, icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (owner, messageBoxText, caption, button)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="owner">Ownerの指定 指定なしは、nullを指定</param>
		/// <param name="ownerVisible">Ownerの表示状態を指定、Trueが表示状態</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <param name="button">メッセージボックスのボタン</param>
		/// <returns></returns>
		public static DialogResult Show(IWin32Window owner, bool ownerVisible, string messageBoxText, string caption, MessageBoxButtons button)
		{
			// Icon and default button come from DefaultConfig.
			return Show(owner, ownerVisible, messageBoxText, caption, button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (owner, messageBoxText, caption)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="owner">Ownerの指定 指定なしはnullを指定</param>
		/// <param name="ownerVisible">Ownerの表示状態の指定</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <returns></returns>
		public static DialogResult Show(IWin32Window owner, bool ownerVisible, string messageBoxText, string caption)
		{
			// Button layout, icon and default button all come from DefaultConfig.
			return Show(owner, ownerVisible, messageBoxText, caption, DefaultConfig.Button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (owner, messageBoxText)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="owner">Ownerの指定 指定なしはnullを指定</param>
		/// <param name="ownerVisible">Ownerの表示状態の指定</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <returns></returns>
		public static DialogResult Show(IWin32Window owner, bool ownerVisible, string messageBoxText)
		{
			// Only the owner, its visibility and the text come from the caller.
			return Show(owner, ownerVisible, messageBoxText, DefaultConfig.Caption, DefaultConfig.Button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
		}
		#endregion


		#region (owner, messageBoxText, caption, button, icon, defaultbutton)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="owner">Ownerの指定 指定なしはnullを指定</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <param name="button">メッセージボックスのボタン</param>
		/// <param name="icon">メッセージボックスのアイコン</param>
		/// <param name="defaultbutton">メッセージボックスの初期フォーカス</param>
		/// <returns></returns>
		public static DialogResult Show(IWin32Window owner, string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton)
		{
			// No visibility or state test in this family: any non-null owner takes the centred
			// path, even when that window is hidden or minimized.
			bool isShown = false;
			DialogResult dialogResult = DialogResult.None;

			// ownerが有効な場合はCenterMessageBoxを利用する
			try
			{
				// Passing a null owner is the way to ask this family for the unowned box directly.
				if ((owner != null))
				{
					dialogResult = OriginalMessageBox.Show(owner, messageBoxText, caption, button, icon, defaultbutton);
					isShown = true;
				}

			}
			catch { }

			// 例外発生時はMessageBoxを利用する
			if (!isShown)
				dialogResult = MessageBox.Show(messageBoxText, caption, button, icon, defaultbutton);

			return dialogResult;
		}
		#endregion

		#region (owner, messageBoxText, caption, button, icon)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="owner">Ownerの指定 指定なしはnullを指定</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <param name="button">メッセージボックスのボタン</param>
		/// <param name="icon">メッセージボックスのアイコン</param>
		/// <returns></returns>
		public static DialogResult Show(IWin32Window owner, string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon)
		{
			// Adds the default button and forwards to the six-argument owner overload.
			return Show(owner, messageBoxText, caption, button, icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (owner, messageBoxText, caption, button)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="owner">Ownerの指定 指定なしはnullを指定</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <param name="button">メッセージボックスのボタン</param>
		/// <returns></returns>
		public static DialogResult Show(IWin32Window owner, string messageBoxText, string caption, MessageBoxButtons button)
		{
			// Icon and default button come from DefaultConfig.
			return Show(owner, messageBoxText, caption, button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (owner, messageBoxText, caption)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="owner">Ownerの指定 指定なしはnullを指定</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <returns></returns>
		public static DialogResult Show(IWin32Window owner, string messageBoxText, string caption)
		{
			// Button layout, icon and default button are defaults.
			return Show(owner, messageBoxText, caption, DefaultConfig.Button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (owner, messageBoxText)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="owner">Ownerの指定 指定なしはnullを指定</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <returns></returns>
		public static DialogResult Show(IWin32Window owner, string messageBoxText)
		{
			// Every display option comes from DefaultConfig.
			return Show(owner, messageBoxText, DefaultConfig.Caption, DefaultConfig.Button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
		}
		#endregion


		#region (ownerWindowsState, messageBoxText, caption, button, icon, defaultbutton)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="ownerWindowsState">オーナーフォームの状態</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <param name="button">メッセージボックスのボタン</param>
		/// <param name="icon">メッセージボックスのアイコン</param>
		/// <param name="defaultbutton">メッセージボックスの初期フォーカス</param>
		/// <returns></returns>
		public static DialogResult Show(System.Windows.Forms.FormWindowState ownerWindowsState, string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton)
		{
			// Same decision as the owner-and-state variant, but the owner comes from the stored
			// Owner set by SetOwner; the caller still supplies that window's state.
			bool isShown = false;
			DialogResult dialogResult = DialogResult.None;

			// CenterMessageBoxを利用する
			try
			{
				// Example: after SetOwner(form), passing Minimized makes this false and the box
				// appears unowned. Without any SetOwner call it is false for every state.
				if ((Owner != null) && (ownerWindowsState != FormWindowState.Minimized))
				{
					dialogResult = OriginalMessageBox.Show(Owner, messageBoxText, caption, button, icon, defaultbutton);
					isShown = true;
				}
			}
			catch { }

			// 例外発生時はMessageBox.Showを利用する
			if (!isShown)
				dialogResult = MessageBox.Show(messageBoxText, caption, button, icon, defaultbutton);

			return dialogResult;
		}
		#endregion

		#region (ownerWindowsState, messageBoxText, caption, button, icon)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="ownerWindowsState">オーナーフォームの状態</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <param name="button">メッセージボックスのボタン</param>
		/// <param name="icon">メッセージボックスのアイコン</param>
		/// <returns></returns>
		public static DialogResult Show(FormWindowState ownerWindowsState, string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon)
		{
			// Forwards with the default button to the stored-owner state overload.
			return Show(ownerWindowsState, messageBoxText, caption, button, icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (ownerWindowsState, messageBoxText, caption, button)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="ownerWindowsState">オーナーフォームの状態</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <param name="button">メッセージボックスのボタン</param>
		/// <returns></returns>
		public static DialogResult Show(FormWindowState ownerWindowsState, string messageBoxText, string caption, MessageBoxButtons button)
		{
			// Icon and default button come from DefaultConfig.
			return Show(ownerWindowsState, messageBoxText, caption, button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (ownerWindowsState, messageBoxText, caption)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="ownerWindowsState">オーナーフォームの状態</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <returns></returns>
		public static DialogResult Show(FormWindowState ownerWindowsState, string messageBoxText, string caption)
		{
			// Button layout, icon and default button are defaults.
			return Show(ownerWindowsState, messageBoxText, caption, DefaultConfig.Button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (ownerWindowsState, messageBoxText)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="ownerWindowsState">オーナーフォームの状態</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <returns></returns>
		public static DialogResult Show(FormWindowState ownerWindowsState, string messageBoxText)
		{
			// Only the state and the text come from the caller.
			return Show(ownerWindowsState, messageBoxText, DefaultConfig.Caption, DefaultConfig.Button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
		}
		#endregion


		#region (ownerVisible, messageBoxText, caption, button, icon, defaultbutton)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="ownerVisible">Ownerの表示状態の指定</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <param name="button">メッセージボックスのボタン</param>
		/// <param name="icon">メッセージボックスのアイコン</param>
		/// <param name="defaultbutton">メッセージボックスの初期フォーカス</param>
		/// <returns></returns>
		public static DialogResult Show(bool ownerVisible, string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton)
		{
			// Stored-owner counterpart of the bool variant: the caller passes only whether that
			// window is visible.
			bool isShown = false;
			DialogResult dialogResult = DialogResult.None;

			// ownerが有効な場合はCenterMessageBoxを利用する
			try
			{
				// As above, & evaluates both sides. The result is true only when SetOwner has
				// supplied a window and ownerVisible is true.
				if (((Owner != null) & ownerVisible))
				{
					dialogResult = OriginalMessageBox.Show(Owner, messageBoxText, caption, button, icon, defaultbutton);
					isShown = true;
				}

			}
			catch { }

			// 例外発生時はMessageBoxを利用する
			if (!isShown)
				dialogResult = MessageBox.Show(messageBoxText, caption, button, icon, defaultbutton);

			return dialogResult;
		}
		#endregion

		#region (ownerVisible, messageBoxText, caption, button, icon)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="ownerVisible">Ownerの表示状態の指定</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <param name="button">メッセージボックスのボタン</param>
		/// <param name="icon">メッセージボックスのアイコン</param>
		/// <returns></returns>
		public static DialogResult Show(bool ownerVisible, string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon)
		{
			// Forwards with the default button to the stored-owner visibility overload.
			return Show(ownerVisible, messageBoxText, caption, button, icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (ownerVisible, messageBoxText, caption, button)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="ownerVisible">Ownerの表示状態の指定</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <param name="button">メッセージボックスのボタン</param>
		/// <returns></returns>
		public static DialogResult Show(bool ownerVisible, string messageBoxText, string caption, MessageBoxButtons button)
		{
			// Icon and default button come from DefaultConfig.
			return Show(ownerVisible, messageBoxText, caption, button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (ownerVisible, messageBoxText, caption)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="ownerVisible">Ownerの表示状態の指定</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <returns></returns>
		public static DialogResult Show(bool ownerVisible, string messageBoxText, string caption)
		{
			// Button layout, icon and default button are defaults.
			return Show(ownerVisible, messageBoxText, caption, DefaultConfig.Button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (ownerVisible, messageBoxText)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="ownerVisible">Ownerの表示状態の指定</param>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <returns></returns>
		public static DialogResult Show(bool ownerVisible, string messageBoxText)
		{
			// Only the visibility flag and the text come from the caller.
			return Show(ownerVisible, messageBoxText, DefaultConfig.Caption, DefaultConfig.Button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
		}
		#endregion


		#region (messageBoxText, caption, button, icon, defaultbutton)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <param name="button">メッセージボックスのボタン</param>
		/// <param name="icon">メッセージボックスのアイコン</param>
		/// <param name="defaultbutton">メッセージボックスの初期フォーカス</param>
		/// <returns></returns>
		public static DialogResult Show(string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton)
		{
			// Simplest family: whether the box is centred depends solely on whether SetOwner has
			// been given a non-null window.
			bool isShown = false;
			DialogResult dialogResult = DialogResult.None;

			// ownerが有効な場合はCenterMessageBoxを利用する
			try
			{
				// No state or visibility check, so a stored owner that is minimized or hidden
				// still takes the centred path.
				if ((Owner != null))
				{
					dialogResult = OriginalMessageBox.Show(Owner, messageBoxText, caption, button, icon, defaultbutton);
					isShown = true;
				}
			}
			catch { }

			// 例外発生時はMessageBoxを利用する
			if (!isShown)
				dialogResult = MessageBox.Show(messageBoxText, caption, button, icon, defaultbutton);

			return dialogResult;
		}
		#endregion

		#region (messageBoxText, caption, button, icon)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <param name="button">メッセージボックスのボタン</param>
		/// <param name="icon">メッセージボックスのアイコン</param>
		/// <returns></returns>
		public static DialogResult Show(string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon)
		{
			// Adds the default button and forwards to the five-argument overload.
			return Show(messageBoxText, caption, button, icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (messageBoxText, caption, button)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <param name="button">メッセージボックスのボタン</param>
		/// <returns></returns>
		public static DialogResult Show(string messageBoxText, string caption, MessageBoxButtons button)
		{
			// Icon and default button come from DefaultConfig.
			return Show(messageBoxText, caption, button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (messageBoxText, caption)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <param name="caption">メッセージボックスのタイトル</param>
		/// <returns></returns>
		public static DialogResult Show(string messageBoxText, string caption)
		{
			// Button layout, icon and default button are defaults.
			return Show(messageBoxText, caption, DefaultConfig.Button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#region (messageBoxText)
		/// <summary>network service/サービスexe対応Show</summary>
		/// <param name="messageBoxText">メッセージボックスのText</param>
		/// <returns></returns>
		public static DialogResult Show(string messageBoxText)
		{
			// Every display option comes from DefaultConfig, and the owner comes from SetOwner.
			return Show(messageBoxText, DefaultConfig.Caption, DefaultConfig.Button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
		}
		#endregion

		#endregion
		#endregion
		//////////////////////////////////////////////////////////////////////


		/// <summary>CenterMessageBoxの実装情報を格納した内部クラス</summary>
		private static class OriginalMessageBox
		{
			#region API宣言
			/// <summary>
			/// Sequential layout keeps the four ints in declaration order, so GetWindowRect can
			/// fill the struct in place through its ref argument.
			/// </summary>
			[StructLayout(LayoutKind.Sequential)]
			private struct RECT
			{
				/// <summary>
				/// The field order left, top, right, bottom is the order GetWindowRect writes in;
				/// reordering these fields would swap coordinates.
				/// </summary>
				private int _left;
				private int _top;
				private int _right;
				private int _bottom;
				public int Left
				{
					get { return _left; }
					set { _left = value; }
				}
				public int Top
				{
					get { return _top; }
					set { _top = value; }
				}
				public int Right
				{
					get { return _right; }
					set { _right = value; }
				}
				public int Bottom
				{
					get { return _bottom; }
					set { _bottom = value; }
				}
				/// <summary>
				/// Sets all four edges to the same value. The hook itself uses the default
				/// constructor, which gives all zeros.
				/// </summary>
				public RECT(int ini)
				{
					_left = ini;
					_top = ini;
					_right = ini;
					_bottom = ini;
				}
			}
			//API
			// GWL_HINSTANCE
			private static readonly System.IntPtr GWL_HINSTANCE = new System.IntPtr(-6);
			// WH_CBT
			private static readonly System.IntPtr WH_CBT = new System.IntPtr(5);
			// HCBT_ACTIVATE
			private static readonly System.IntPtr HCBT_ACTIVATE = new System.IntPtr(5);

			/// <summary>
			/// Called with GWL_HINSTANCE to read the module instance of the owner window, which is
			/// then passed on as the hook's instance handle.
			/// </summary>
			[DllImport("user32.dll")]
			private static extern System.IntPtr GetWindowLong(System.IntPtr hWnd, System.IntPtr nIndex);

			/// <summary>
			/// Thread id of the calling thread. The hook is limited to this thread, so only windows
			/// created on it trigger HookProc.
			/// </summary>
			[DllImport("kernel32.dll")]
			private static extern System.IntPtr GetCurrentThreadId();

			/// <summary>
			/// Matches the hook callback signature: nCode is the CBT event code, and wParam is the
			/// window handle for activation events.
			/// </summary>
			private delegate System.IntPtr HOOKPROC(System.IntPtr nCode, System.IntPtr wParam, System.IntPtr lParam);

			/// <summary>
			/// Returns the hook handle, stored in m_hHook, which HookProc needs both to chain to
			/// the next hook and to unhook.
			/// </summary>
			[DllImport("user32.dll")]
			private static extern System.IntPtr SetWindowsHookEx(System.IntPtr idHook, HOOKPROC lpfn, System.IntPtr hInstance, System.IntPtr threadId);

			[DllImport("user32.dll")]
			private static extern System.IntPtr UnhookWindowsHookEx(System.IntPtr hHook);

			/// <summary>
			/// Passes the event on to any other hooks on the thread; HookProc calls it on every
			/// event before returning.
			/// </summary>
			[DllImport("user32.dll")]
			private static extern System.IntPtr CallNextHookEx(System.IntPtr hHook, System.IntPtr nCode, System.IntPtr wParam, System.IntPtr lParam);

			// SetWindowPos uFlags
			private const uint SWP_NOSIZE = 0x0001 /*DO NOT CHANGE THE SIZE (X, Y, cx, cy are ignored)*/;
			/// <summary>
			/// Together with SWP_NOSIZE and SWP_NOACTIVATE, these flags make SetWindowPos change
			/// only the position: size, z-order and activation stay as they are.
			/// </summary>
			private const uint SWP_NOZORDER = 0x0004 /*RETAINS THE CURRENT ORDER (hWndInsertAfter is ignored)*/;
			private const uint SWP_NOACTIVATE = 0x0010 /*DO NOT ACTIVATE THE WINDOW*/;
			[DllImport("user32.dll")]
			private static extern System.IntPtr SetWindowPos(System.IntPtr hWnd, System.IntPtr hWndInsertAfter, System.IntPtr X, System.IntPtr Y, System.IntPtr cx, System.IntPtr cy, System.IntPtr uFlags);

			/// <summary>
			/// Fills a RECT with the window's bounds in screen coordinates, so the owner and box
			/// rectangles can be compared directly.
			/// </summary>
			[DllImport("user32.dll")]
			private static extern System.IntPtr GetWindowRect(System.IntPtr hwnd, ref RECT lpRect);

			#endregion


			// 直前処理に使用するウィンドウ
			private static IWin32Window m_ownerWindow = null;

			// フック解除用ハンドル
			private static System.IntPtr m_hHook = IntPtr.Zero;

			// フック関数のデリゲート (フック中にガベージコレクションで解放されないよう保持する)
			private static readonly HOOKPROC m_hookProc = new HOOKPROC(HookProc);


			/// <summary>
			/// Each Show here follows the same order. It stores the owner, installs the CBT hook on
			/// the current thread, and then calls MessageBox.Show, whose activation of the new box
			/// fires HookProc to reposition it.
			/// </summary>
			public static DialogResult Show(IWin32Window owner, string messageBoxText)
			{
				// Must be set before the hook is installed, because HookProc reads m_ownerWindow
				// to find the rectangle to centre on. The value stays in place after the box
				// closes.
				m_ownerWindow = owner;

				// Instance handle of the owner window's module, given to SetWindowsHookEx together
				// with the thread id.
				System.IntPtr instanceHandle = GetWindowLong(m_ownerWindow.Handle, GWL_HINSTANCE);
				System.IntPtr threadId = GetCurrentThreadId();
				// WH_CBT delivers window activation events. The returned handle is kept in m_hHook
				// so HookProc can remove the hook later.
				m_hHook = SetWindowsHookEx(WH_CBT, m_hookProc, instanceHandle, threadId);

				// The same owner is passed to MessageBox.Show so the box is modal to it. The
				// shorter overloads in this class fill omitted arguments from DefaultConfig.
				return MessageBox.Show(m_ownerWindow, messageBoxText, DefaultConfig.Caption, DefaultConfig.Button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
			}

			public static DialogResult Show(IWin32Window owner, string messageBoxText, string caption)
			{
				m_ownerWindow = owner;

				System.IntPtr instanceHandle = GetWindowLong(m_ownerWindow.Handle, GWL_HINSTANCE);
				System.IntPtr threadId = GetCurrentThreadId();
				m_hHook = SetWindowsHookEx(WH_CBT, m_hookProc, instanceHandle, threadId);

				// Only the text, caption and owner come from the caller here.
				return MessageBox.Show(m_ownerWindow, messageBoxText, caption, DefaultConfig.Button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
			}

			public static DialogResult Show(IWin32Window owner, string messageBoxText, string caption, MessageBoxButtons button)
			{
				m_ownerWindow = owner;

				System.IntPtr instanceHandle = GetWindowLong(m_ownerWindow.Handle, GWL_HINSTANCE);
				System.IntPtr threadId = GetCurrentThreadId();
				m_hHook = SetWindowsHookEx(WH_CBT, m_hookProc, instanceHandle, threadId);

				// Icon and default button are defaults; the hook setup is identical in each
				// overload.
				return MessageBox.Show(m_ownerWindow, messageBoxText, caption, button, DefaultConfig.Icon, DefaultConfig.DefaultButton);
			}

			public static DialogResult Show(IWin32Window owner, string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon)
			{
				m_ownerWindow = owner;

				System.IntPtr instanceHandle = GetWindowLong(m_ownerWindow.Handle, GWL_HINSTANCE);
				System.IntPtr threadId = GetCurrentThreadId();
				m_hHook = SetWindowsHookEx(WH_CBT, m_hookProc, instanceHandle, threadId);

				// Only the default button comes from DefaultConfig.
				return MessageBox.Show(m_ownerWindow, messageBoxText, caption, button, icon, DefaultConfig.DefaultButton);
			}

			/// <summary>
			/// Every public owned path calls this overload, and it passes all of its arguments
			/// through unchanged.
			/// </summary>
			public static DialogResult Show(IWin32Window owner, string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton)
			{
				m_ownerWindow = owner;

				System.IntPtr instanceHandle = GetWindowLong(m_ownerWindow.Handle, GWL_HINSTANCE);
				System.IntPtr threadId = GetCurrentThreadId();
				// A new hook is installed on every call, and m_hHook is overwritten with its
				// handle.
				m_hHook = SetWindowsHookEx(WH_CBT, m_hookProc, instanceHandle, threadId);

				return MessageBox.Show(m_ownerWindow, messageBoxText, caption, button, icon, defaultbutton);
			}


			// フック関数
			private static IntPtr HookProc(IntPtr nCode, IntPtr wParam, IntPtr lParam)
			{
				// メッセージボックスがアクティベートされたら, メッセージボックスの位置を変更する
				if (nCode.Equals(HCBT_ACTIVATE))
				{
					// フォームより大きいと原因でセンタリングできないことがある
					RECT rectOwner = new RECT();
					// Both rectangles start at zero and are filled in screen coordinates by
					// GetWindowRect.
					RECT rect = new RECT();
					// The owner bounds come from the shared m_ownerWindow, set by the Show call
					// that installed this hook.
					GetWindowRect(m_ownerWindow.Handle, ref rectOwner);
					// For HCBT_ACTIVATE, wParam is the handle of the window being activated, which
					// is the message box just created on this thread.
					GetWindowRect(wParam, ref rect);

					IntPtr x;
					IntPtr y;

					// x, y座標を決める(オーナーフォームサイズとメッセージボックスそれぞれのサイズの平均値を採用)
					x = new IntPtr(rectOwner.Left + ((rectOwner.Right - rectOwner.Left)) / 2 - (rect.Right - rect.Left) / 2);
					// Centres the box: x is the owner's left edge plus half the owner's width,
					// minus half the box's width, and y is worked out the same way with heights.
					// Example: an owner spanning 100 to 900 (800 wide) and a box 300 wide give x =
					// 100 + 400 - 150 = 350. An owner spanning 50 to 650 and a box 200 high give y
					// = 50 + 300 - 100 = 250. Integer division drops halves.
					y = new IntPtr(rectOwner.Top + ((rectOwner.Bottom - rectOwner.Top)) / 2 - (rect.Bottom - rect.Top) / 2);

					// Only X and Y are applied. Because of the flags, the zero cx and cy and the
					// insert-after handle are ignored, so the box keeps its size, stacking and
					// activation.
					SetWindowPos(wParam, IntPtr.Zero, x, y, IntPtr.Zero, IntPtr.Zero, new IntPtr(SWP_NOSIZE | SWP_NOZORDER | SWP_NOACTIVATE));

					// フックの解放
					IntPtr retIntptr = CallNextHookEx(m_hHook, nCode, wParam, lParam);
					// The hook is removed on the first activation it sees, so later activations on
					// this thread pass through no hook at all; each Show call installs a fresh
					// one.
					UnhookWindowsHookEx(m_hHook);
					// Zeroing the field marks that no hook is installed.
					m_hHook = System.IntPtr.Zero;

					// Returns the next hook's result, so other hooks on the thread still handle
					// this activation.
					return retIntptr;
				}
				else
				{
					// Any other CBT event is passed on untouched, and the hook stays installed
					// until an activation arrives.
					return CallNextHookEx(m_hHook, nCode, wParam, lParam);
				}
			}
		}
	}
}
