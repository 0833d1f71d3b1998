/*
 * Gives the application typed access to its settings, which live in a string-keyed store named
 * Dictionary that the class does not declare itself. Most getters check Dictionary.ContainsKey and
 * either cast the stored object back to the property type or return a built-in default without
 * storing it. Each setter writes its value under the same key. The list, cache and recent-use
 * properties are different: on first read they insert a new object, so later changes made through
 * the returned reference land in the store. A few read-only properties combine other settings with
 * the current screen and cursor at read time.
 */
using System.Drawing;
using System.Windows.Forms;
using Velvotec.Libraries;
using Velvotec.Libraries.IO;
using Velvotec.Libraries.Data;
using Velvotec.Libraries.UI;
using Velvotec.Libraries.UI.Devices;
using Velvotec.Libraries.Collections;
using Velvotec.Applications.Aqulina;
using Velvotec.Applications.Aqulina.UI;
using Velvotec.Applications.Aqulina.Searching;
using Windows.APIs.User32;
using System;
using Velvotec.Applications.Aqulina.HotKeys;
using HotKey = Velvotec.Libraries.UI.HotKey;

namespace Velvotec.Applications.Aqulina.Data {
	/// <summary>
	/// Holds the application's settings on top of SettingData. Each entry is found by its key
	/// string, not by the property name. A getter and its setter must therefore use exactly the
	/// same key, and several keys here are spelled differently from their properties. Renaming a
	/// key makes values already stored under the old spelling unreachable, and the getter falls
	/// back to its default.
	/// </summary>
	public class AqulinaSettingData : SettingData {
		private StoragebleDictionary<string> _dictionary;


		/// <summary>
		/// Caches the folder list after the first read. From then on it is returned without looking
		/// at Dictionary again. It refers to the same List object held in the store, not a copy.
		/// </summary>
		private List<string> _dataImportTargetFolderPaths;

		/// <summary>
		/// Caches the extension hot key list after the first read. It points at the same List
		/// object as the "ExtensionHotKeyItems" entry, and the setter keeps the two in step.
		/// </summary>
		private List<HotKeyItem2> _extensionHotKeyItems;

		/// <summary>
		/// Only hands the directory to SettingData and writes no setting. Every property therefore
		/// reports its default until Dictionary holds a value under its key.
		/// </summary>
		public AqulinaSettingData( Velvotec.Libraries.IO.Directory aCurrentDirectory )
			: base( aCurrentDirectory )
		{

		}
		/// <summary>操作サブメニューの開く規定マウス</summary>
		public OperationSubMenuShowMouseKind OperationSubMenuShowMouseKind {
			get {
				// Returns None when nothing is stored. A stored value must be castable to this
				// enum type for the cast to succeed.
				if ( Dictionary.ContainsKey( "OperationSubMenuShowMouseKind" ) ) {
					return ( OperationSubMenuShowMouseKind ) Dictionary[ "OperationSubMenuShowMouseKind" ];
				} else {
					return OperationSubMenuShowMouseKind.None;
				}
			}
			set {
				Dictionary[ "OperationSubMenuShowMouseKind" ] = value;
			}
		}
		/// <summary>クリップボード通知が有効かどうか</summary>
		public bool ClipboardNotifyEnabled {
			get {
				// Defaults to false: when the key is missing, && short-circuits before the cast,
				// so no lookup or cast is attempted. The key is spelled "ClipboardNotidyEnabled",
				// unlike the property, and the setter below must keep that exact spelling.
				return ( Dictionary.ContainsKey( "ClipboardNotidyEnabled" ) && ( bool ) Dictionary[ "ClipboardNotidyEnabled" ] );
			}
			set {
				Dictionary[ "ClipboardNotidyEnabled" ] = value;
			}
		}
		/// <summary>クリップボード通知のマウスのオフセット</summary>
		public Point ClipboardNotifyMouseOffset {
			get {
				if ( Dictionary.ContainsKey( "ClipboardNotifyMouseOffset" ) ) {
					// Point is a struct, so both the stored value and the (32, 32) default come
					// back as the caller's own copy. Changing the returned point does not change
					// the setting.
					return ( Point ) Dictionary[ "ClipboardNotifyMouseOffset" ];
				} else {
					return new Point( 32, 32 );
				}
			}
			set {
				Dictionary[ "ClipboardNotifyMouseOffset" ] = value;
			}
		}
		/// <summary>クリップボード通知の最大サイズ</summary>
		public Size ClipboardNotifyMaxSize {
			get {
				if ( Dictionary.ContainsKey( "ClipboardNotifyMaxSize" ) ) {
					return ( Size ) Dictionary[ "ClipboardNotifyMaxSize" ];
				} else {
					// The 300 by 300 default is made fresh on each read and is never written back.
					// ContainsKey stays false until something is assigned.
					return new Size( 300, 300 );
				}
			}
			set {
				Dictionary[ "ClipboardNotifyMaxSize" ] = value;
			}
		}
		/// <summary>クリップボード通知のフォント</summary>
		public Font ClipboardNotifyFont {
			get {
				if ( Dictionary.ContainsKey( "ClipboardNotifyFont" ) ) {
					// A stored Font is the same instance on every read, so disposing it would
					// break later readers. The fallback builds a new Font of the named family at 8
					// points on every read, and that object belongs to the caller alone.
					return ( Font ) Dictionary[ "ClipboardNotifyFont" ];
				} else {
					return new Font( "メイリオ", 8 );
				}
			}
			set {
				Dictionary[ "ClipboardNotifyFont" ] = value;
			}
		}
		/// <summary>クリップボード通知の透明レベル</summary>
		public byte ClipboardNotifyTransparentLevel {
			get {
				if ( Dictionary.ContainsKey( "ClipboardNotifyTransparentLevel" ) ) {
					// The byte type limits the value to 0 through 255. The default is 255, the top
					// of that range; the getter does no other range check.
					return ( byte ) Dictionary[ "ClipboardNotifyTransparentLevel" ];
				} else {
					return 255;
				}
			}
			set {
				Dictionary[ "ClipboardNotifyTransparentLevel" ] = value;
			}
		}
		/// <summary>クリップボード通知が消えるときの動作をフェードアウトにするかどうか</summary>
		public bool ClipboardNotifyEnabledFadeout {
			get {
				// Defaults to true: when the key is missing, || short-circuits and no cast is
				// attempted. Storing false is the only way to turn it off. The key is spelled
				// "ClipboardNotifyEnabledFeedout", unlike the property.
				return ( !Dictionary.ContainsKey( "ClipboardNotifyEnabledFeedout" ) || ( bool ) Dictionary[ "ClipboardNotifyEnabledFeedout" ] );
			}
			set {
				Dictionary[ "ClipboardNotifyEnabledFeedout" ] = value;
			}
		}
		/// <summary>クリップボード通知を自動で消すまでのミリ秒</summary>
		public int ClipboardNotifyAutoCloseMillisecond {
			get {
				if ( Dictionary.ContainsKey( "ClipboardNotifyAutoCloseMillisecond" ) ) {
					// The value is in milliseconds. The default 1500 is one and a half seconds.
					return ( int ) Dictionary[ "ClipboardNotifyAutoCloseMillisecond" ];
				} else {
					return 1500;
				}
			}
			set {
				Dictionary[ "ClipboardNotifyAutoCloseMillisecond" ] = value;
			}
		}
		/// <summary>前へキー</summary>
		public Keys DiamondPreviousKey {
			get {
				if ( Dictionary.ContainsKey( "DiamondPreviousKey" ) ) {
					// Each of the six Diamond keys falls back to its own letter (I, L, K, J, U,
					// M). Nothing here stops two of them from being stored as the same key value.
					return ( Keys ) Dictionary[ "DiamondPreviousKey" ];
				} else {
					return Keys.I;
				}
			}
			set {
				Dictionary[ "DiamondPreviousKey" ] = value;
			}
		}
		/// <summary>右へキー</summary>
		public Keys DiamondRightKey {
			get {
				if ( Dictionary.ContainsKey( "DiamondRightKey" ) ) {
					return ( Keys ) Dictionary[ "DiamondRightKey" ];
				} else {
					return Keys.L;
				}
			}
			set {
				Dictionary[ "DiamondRightKey" ] = value;
			}
		}
		/// <summary>次へキー</summary>
		public Keys DiamondNextKey {
			get {
				if ( Dictionary.ContainsKey( "DiamondNextKey" ) ) {
					return ( Keys ) Dictionary[ "DiamondNextKey" ];
				} else {
					return Keys.K;
				}
			}
			set {
				Dictionary[ "DiamondNextKey" ] = value;
			}
		}
		/// <summary>左へキー</summary>
		public Keys DiamondLeftKey {
			get {
				if ( Dictionary.ContainsKey( "DiamondLeftKey" ) ) {
					return ( Keys ) Dictionary[ "DiamondLeftKey" ];
				} else {
					return Keys.J;
				}
			}
			set {
				Dictionary[ "DiamondLeftKey" ] = value;
			}
		}
		/// <summary>ページアップキー</summary>
		public Keys DiamondPageUpKey {
			get {
				if ( Dictionary.ContainsKey( "DiamondPageUpKey" ) ) {
					return ( Keys ) Dictionary[ "DiamondPageUpKey" ];
				} else {
					return Keys.U;
				}
			}
			set {
				Dictionary[ "DiamondPageUpKey" ] = value;
			}
		}
		/// <summary>ページダウンキー</summary>
		public Keys DiamondPageDownKey {
			get {
				if ( Dictionary.ContainsKey( "DiamondPageDownKey" ) ) {
					return ( Keys ) Dictionary[ "DiamondPageDownKey" ];
				} else {
					return Keys.M;
				}
			}
			set {
				Dictionary[ "DiamondPageDownKey" ] = value;
			}
		}
		/// <summary>操作ツリーメニューホットキー</summary>
		public HotKey OperationTreeMenuHotKey {
			get {
				if ( Dictionary.ContainsKey( "OperationTreeMenuHotKey" ) ) {
					return ( HotKey ) Dictionary[ "OperationTreeMenuHotKey" ];
				} else {
					// The default is Space with the Shift flag, built as a new HotKey object on
					// each read while nothing is stored.
					return new HotKey( Keys.Space, ToggleKeyFlags.Shift );
				}
			}
			set {
				Dictionary[ "OperationTreeMenuHotKey" ] = value;
			}
		}

		/// <summary>USBメモリに保管する容量GB</summary>
		public int MirroringRemovableDriveGigabyte {
			get {
				// Read and written under the key "MirroingRemovableDriveGigabyte", which differs
				// from the property name. The default of 32 is a count of gigabytes, as the
				// summary states.
				if ( Dictionary.ContainsKey( "MirroingRemovableDriveGigabyte" ) ) {
					return ( int ) Dictionary[ "MirroingRemovableDriveGigabyte" ];
				} else {
					return 32;
				}
			}
			set {
				Dictionary[ "MirroingRemovableDriveGigabyte" ] = value;
			}
		}
		/// <summary>フォーム非アクティブ時の透明レベル</summary>
		public byte DeactiveFormTransparentLevel {
			get {
				if ( Dictionary.ContainsKey( "DeactiveFormTransparentLevel" ) ) {
					return ( byte ) Dictionary[ "DeactiveFormTransparentLevel" ];
				} else {
					// The default is 150 when nothing is stored, within the 0 to 255 byte range.
					return 150;
				}
			}
			set {
				Dictionary[ "DeactiveFormTransparentLevel" ] = value;
			}
		}
		/// <summary>アイコンのキャッシュを有効にするかどうか</summary>
		public bool EnabledIconCache {
			get {
				// Defaults to true: a missing key short-circuits the || before the cast.
				return ( !Dictionary.ContainsKey( "EnabledIconCache" ) || ( bool ) Dictionary[ "EnabledIconCache" ] );
			}
			set {
				Dictionary[ "EnabledIconCache" ] = value;
			}
		}

		/// <summary>レンダリング情報のキャッシュを有効にするかどうか</summary>
		public bool EnabledRenderingInfoCache {
			get {
				return ( !Dictionary.ContainsKey( "EnabledRenderingInfoCache" ) || ( bool ) Dictionary[ "EnabledRenderingInfoCache" ] );
			}
			set {
				Dictionary[ "EnabledRenderingInfoCache" ] = value;
			}
		}
		/// <summary>コマンド実行後、画面を閉じるかどうか</summary>
		public bool EnabledHideCommandExecutedAfter {
			get {
				return ( !Dictionary.ContainsKey( "EnabledHideCommandExecutedAfter" ) || ( bool ) Dictionary[ "EnabledHideCommandExecutedAfter" ] );
			}
			set {
				Dictionary[ "EnabledHideCommandExecutedAfter" ] = value;
			}
		}
		/// <summary>非アクティブ時に表示フォームをどうするか</summary>
		public DeactivFormViewKind DeactivFormViewKind {
			get {
				if ( Dictionary.ContainsKey( "DeactivFormViewKind" ) ) {
					return ( DeactivFormViewKind ) Dictionary[ "DeactivFormViewKind" ];
				} else {
					// Close is returned when nothing is stored, and the default is not written
					// back.
					return DeactivFormViewKind.Close;
				}
			}
			set {
				Dictionary[ "DeactivFormViewKind" ] = value;
			}
		}
		/// <summary>検索して、ヒットしなかった場合に実行する項目</summary>
		public string NoResultExecuteItemPath {
			get {
				if ( Dictionary.ContainsKey( "NoResultExecuteItemPath" ) ) {
					return ( string ) Dictionary[ "NoResultExecuteItemPath" ];
				} else {
					// The default item path is returned on every read while the key is missing.
					// The getter never stores it.
					return "searching/Google";
				}
			}
			set {
				Dictionary[ "NoResultExecuteItemPath" ] = value;
			}
		}


		/// <summary>現在の画面</summary>
		public Screen CurrentScreen {
			get {
				// Worked out on each read from ShowLocation. For the Center kind with mouse-based
				// screen choice, and for MouseLocation, that point depends on the pointer at that
				// moment, so two reads can name different screens.
				return Screen.FromPoint( ShowLocation );
			}
		}

		/// <summary>USBメモリにミラーリングを行うかどうか</summary>
		public bool EnabledMirroringToUSBMemory {
			get {
				return ( Dictionary.ContainsKey( "EnabledMirroringToUSBMemory" ) && ( bool ) Dictionary[ "EnabledMirroringToUSBMemory" ] );
			}
			set {
				Dictionary[ "EnabledMirroringToUSBMemory" ] = value;
			}
		}
		/// <summary>ミラーリングするかどうか</summary>
		public bool EnabledMirroring {
			get {
				// True when either mirroring flag is set; with neither key stored, both flags read
				// false and so does this. There is no setter: change EnabledMirroringToUSBMemory
				// or EnabledMirroringToPC instead.
				if ( EnabledMirroringToUSBMemory ) {
					return true;
				} else if ( EnabledMirroringToPC ) {
					return true;
				} else {
					return false;
				}
			}
		}
		/// <summary>PCにミラーリングを行うかどうか</summary>
		public bool EnabledMirroringToPC {
			get {
				// Defaults to false: a missing key short-circuits the && before the cast.
				return ( Dictionary.ContainsKey( "EnabledMirroringToPC" ) && ( bool ) Dictionary[ "EnabledMirroringToPC" ] );
			}
			set {
				Dictionary[ "EnabledMirroringToPC" ] = value;
			}
		}
		/// <summary>ミラーリングを行うときにダイアログを表示するかどうか</summary>
		public bool EnabledShowDialogForMirroring {
			get {
				// Defaults to true: a missing key short-circuits the || before the cast.
				return ( !Dictionary.ContainsKey( "EnabledShowDialogForMirroring" ) || ( bool ) Dictionary[ "EnabledShowDialogForMirroring" ] );
			}
			set {
				Dictionary[ "EnabledShowDialogForMirroring" ] = value;
			}
		}
		/// <summary>データのインポートのフォームを表示したか</summary>
		public bool ShownDataImportForm {
			get {
				// Defaults to false until true is stored. The getter itself never sets it.
				return ( Dictionary.ContainsKey( "ShownDataImportForm" ) && ( bool ) Dictionary[ "ShownDataImportForm" ] );
			}
			set {
				Dictionary[ "ShownDataImportForm" ] = value;
			}
		}
		/// <summary>インポートの対象のフォルダパス</summary>
		public List<string> DataImportTargetFolderPaths {
			get {
				// Dictionary is checked only while the cache is empty. A value written straight
				// into Dictionary under this key after the first read is not picked up by this
				// property.
				if ( _dataImportTargetFolderPaths == null ) {
					if ( Dictionary.ContainsKey( "DataImportTargetFolderPaths" ) ) {
						// The cast keeps the stored reference. Adding to or removing from the
						// returned list therefore changes the stored entry directly, and no setter
						// is needed.
						_dataImportTargetFolderPaths = ( List<string> ) Dictionary[ "DataImportTargetFolderPaths" ];
					} else {
						// With nothing stored, five special folders are resolved at first read, in
						// this order: common start menu, common startup, per-user start menu,
						// per-user startup and desktop. Their paths come from GetSpecialDirectory
						// on the current machine and user.
						_dataImportTargetFolderPaths = new List<string>();
						_dataImportTargetFolderPaths.Add( Velvotec.Libraries.IO.Directory.GetSpecialDirectory( Windows.APIs.Shell32.SpecialFolderKind.CommonStartMenu ) );
						_dataImportTargetFolderPaths.Add( Velvotec.Libraries.IO.Directory.GetSpecialDirectory( Windows.APIs.Shell32.SpecialFolderKind.CommonStartup ) );
						_dataImportTargetFolderPaths.Add( Velvotec.Libraries.IO.Directory.GetSpecialDirectory( Windows.APIs.Shell32.SpecialFolderKind.StartMenu ) );
						_dataImportTargetFolderPaths.Add( Velvotec.Libraries.IO.Directory.GetSpecialDirectory( Windows.APIs.Shell32.SpecialFolderKind.Startup ) );
						_dataImportTargetFolderPaths.Add( Velvotec.Libraries.IO.Directory.GetSpecialDirectory( Windows.APIs.Shell32.SpecialFolderKind.Desktop ) );

						// Storing the new list means the key now exists. Other code reading
						// Dictionary sees this same list object, and the folder lookups are not
						// repeated.
						Dictionary[ "DataImportTargetFolderPaths" ] = _dataImportTargetFolderPaths;
					}
				}
				return _dataImportTargetFolderPaths;
			}
		}
		/// <summary>アンチエイリアスを利用するかどうか</summary>
		public bool EnabledAntiAlias {
			get {
				// Defaults to false: a missing key short-circuits the && before the cast.
				return ( Dictionary.ContainsKey( "EnabledAntiAlias" ) && ( bool ) Dictionary[ "EnabledAntiAlias" ] );
			}
			set {
				Dictionary[ "EnabledAntiAlias" ] = value;
			}
		}


		/// <summary>起動時に動作させるかどうか</summary>
		public bool EnabledExecuteStartup {
			get {
				// Defaults to false until true is stored.
				return ( Dictionary.ContainsKey( "EnabledExecuteStartup" ) && ( bool ) Dictionary[ "EnabledExecuteStartup" ] );
			}
			set {
				Dictionary[ "EnabledExecuteStartup" ] = value;
			}
		}
		/// <summary>プロセス優先度を高にするかどうか</summary>
		public bool EnabledProcessPriorityHigh {
			get {
				// Defaults to false until true is stored.
				return ( Dictionary.ContainsKey( "EnabledProcessPriorityHigh" ) && ( bool ) Dictionary[ "EnabledProcessPriorityHigh" ] );
			}
			set {
				Dictionary[ "EnabledProcessPriorityHigh" ] = value;
			}
		}
		/// <summary>マウスの位置で画面を判定するかどうか（false ならば、プライマリースクリーン）</summary>
		public bool IsShowScreenByMouseLocation {
			get {
				// Defaults to true. ShowLocation reads this flag in its Center case to choose
				// between the screen under the cursor and the primary screen.
				return ( !Dictionary.ContainsKey( "IsShowScreenByMouseLocation" ) || ( bool ) Dictionary[ "IsShowScreenByMouseLocation" ] );
			}
			set {
				Dictionary[ "IsShowScreenByMouseLocation" ] = value;
			}
		}
		/// <summary>パス選択を拡張したホットキー</summary>
		public List<HotKeyItem2> ExtensionHotKeyItems {
			get {
				// Loaded once. After that the field is returned, so the setter below is the way to
				// replace the whole list and keep field and store the same object.
				if ( _extensionHotKeyItems == null ) {
					if ( Dictionary.ContainsKey( "ExtensionHotKeyItems" ) ) {
						_extensionHotKeyItems = ( List<HotKeyItem2> ) Dictionary[ "ExtensionHotKeyItems" ];
					} else {
						_extensionHotKeyItems = new List<HotKeyItem2>();
						// The default holds one item: the digit 1 key with Alt, paired with a
						// search selection path. It is stored right away.
						_extensionHotKeyItems.Add( new HotKeyItem2( new HotKey( Keys.D1, ToggleKeyFlags.Alt ), "searching/selections/Google" ) );
						Dictionary[ "ExtensionHotKeyItems" ] = _extensionHotKeyItems;
					}
				}
				return _extensionHotKeyItems;
			}
			set {
				// The field is updated together with the store. Writing only Dictionary would
				// leave the cached field returning the old list from this getter.
				_extensionHotKeyItems = value;
				Dictionary[ "ExtensionHotKeyItems" ] = value;
			}
		}
		/// <summary>編集アクションの領域のショートカット貼り付けのホットキー</summary>
		public HotKey ShortcutPastingHotKey {
			get {
				if ( Dictionary.ContainsKey( "ShortcutPastingHotKey" ) ) {
					return ( HotKey ) Dictionary[ "ShortcutPastingHotKey" ];
				} else {
					// The default is S with Alt, built fresh per read. The direct pasting hot key
					// below defaults to V with Alt.
					return new HotKey( Keys.S, ToggleKeyFlags.Alt );
				}
			}
			set {
				Dictionary[ "ShortcutPastingHotKey" ] = value;
			}
		}
		/// <summary>編集アクションの領域の直接貼り付けのホットキー</summary>
		public HotKey DirectPastingHotKey {
			get {
				if ( Dictionary.ContainsKey( "DirectPastingHotKey" ) ) {
					return ( HotKey ) Dictionary[ "DirectPastingHotKey" ];
				} else {
					return new HotKey( Keys.V, ToggleKeyFlags.Alt );
				}
			}
			set {
				Dictionary[ "DirectPastingHotKey" ] = value;
			}
		}
		/// <summary>編集アクションの領域の直接置き換え貼り付けのホットキー</summary>
		public HotKey ReplacableDirectPastingHotKey {
			get {
				if ( Dictionary.ContainsKey( "ReplacableDirectPastingHotKey" ) ) {
					return ( HotKey ) Dictionary[ "ReplacableDirectPastingHotKey" ];
				} else {
					// The default combines Alt and Control with a bitwise OR on ToggleKeyFlags, so
					// both flags are set in one value.
					return new HotKey( Keys.A, ToggleKeyFlags.Alt | ToggleKeyFlags.Control );
				}
			}
			set {
				Dictionary[ "ReplacableDirectPastingHotKey" ] = value;
			}
		}
		/// <summary>ホットキー</summary>
		public HotKey HotKey {
			get {
				if ( Dictionary.ContainsKey( "HotKey" ) ) {
					// Stored under "HotKey" as a single HotKey object. This is separate from the
					// HotKeys and HotKeyModufuerKind entries further down: setting one does not
					// change the others.
					return ( HotKey ) Dictionary[ "HotKey" ];
				} else {
					return new HotKey( Keys.Space, ToggleKeyFlags.Control );
				}
			}
			set {
				Dictionary[ "HotKey" ] = value;
			}
		}
		/// <summary>クリップボードに値が設定されたときに音を再生するかどうか</summary>
		public bool IsEnabledClipboardChangedSound {
			get {
				// Defaults to false, so the file path below matters only after true is stored.
				return ( Dictionary.ContainsKey( "IsEnabledClipboardChangedSound" ) && ( bool ) Dictionary[ "IsEnabledClipboardChangedSound" ] );
			}
			set {
				Dictionary[ "IsEnabledClipboardChangedSound" ] = value;
			}
		}
		/// <summary>クリップボードに値が設定されたときに音を再生するときのファイルパス</summary>
		public string ClipboardChangedSoundFilePath {
			get {
				if ( Dictionary.ContainsKey( "ClipboardChangedSoundFilePath" ) ) {
					return ( string ) Dictionary[ "ClipboardChangedSoundFilePath" ];
				} else {
					// The default is a bare file name with no folder part. The getter does not
					// turn it into a full path.
					return "ClipboardChangedNotify.wav";
				}
			}
			set {
				Dictionary[ "ClipboardChangedSoundFilePath" ] = value;
			}
		}
		/// <summary>テキストの計測キャッシュ</summary>
		public TextMeasureCache TextMeasureCache {
			get {
				if ( Dictionary.ContainsKey( "TextMeasureCache" ) ) {
					// Returns the same stored cache instance on every read once the key exists.
					return ( TextMeasureCache ) Dictionary[ "TextMeasureCache" ];
				} else {
					// Assigning through the property stores a new cache under the key. The next
					// line reads through the getter again, now takes the stored branch, and
					// returns that instance, so every later read shares it.
					this.TextMeasureCache = new TextMeasureCache();
					return this.TextMeasureCache;
				}
			}
			set {
				Dictionary[ "TextMeasureCache" ] = value;
			}
		}
		/// <summary>要約のフォント</summary>
		public Font SummaryFont {
			get {
				if ( Dictionary.ContainsKey( "SummaryFont" ) ) {
					return ( Font ) Dictionary[ "SummaryFont" ];
				} else {
					// With no stored font, this is two thirds of the input font size, in float
					// arithmetic. 9.75 / 3 * 2 = 6.5. A new Font is built on each read; the
					// input font read for it is disposed when it is a default made for the read.
					Font anInputFormFont = this.InputFormFont;
					Font aSummaryFont = new Font( anInputFormFont.FontFamily, ( anInputFormFont.Size / 3 ) * 2 );
					if ( !Dictionary.ContainsKey( "InputFormFont" ) ) {
						anInputFormFont.Dispose();
					}
					return aSummaryFont;
				}
			}
			set {
				// A stored summary font replaces the derived one entirely; it is not scaled from
				// the input font.
				Dictionary[ "SummaryFont" ] = value;
			}
		}
		/// <summary>ショートカット文字列を表示するかどうか</summary>
		public bool IsVisibleShortcutCharacter {
			get {
				// Defaults to true: a missing key short-circuits the || before the cast.
				return ( !Dictionary.ContainsKey( "IsVisibleShortcutCharacter" ) || ( bool ) Dictionary[ "IsVisibleShortcutCharacter" ] );
			}
			set {
				Dictionary[ "IsVisibleShortcutCharacter" ] = value;
			}
		}
		/// <summary>開始日時</summary>
		public System.DateTime StartDateTime {
			get {
				if ( Dictionary.ContainsKey( "StartDateTime" ) ) {
					return ( System.DateTime ) Dictionary[ "StartDateTime" ];
				} else {
					// DateTime.MinValue comes back when the key is missing, so callers can tell
					// "never set" by comparing against it.
					return DateTime.MinValue;
				}
			}
			set {
				Dictionary[ "StartDateTime" ] = value;
			}
		}
		/// <summary>検索結果リストの目録を遅らせて表示するミリ秒</summary>
		public int FilterResultViewDelayMillisecond {
			get {
				// Read and written under "FilterResultViewDelayMillsecond", spelled differently
				// from the property. The default is 0 milliseconds.
				if ( Dictionary.ContainsKey( "FilterResultViewDelayMillsecond" ) ) {
					return ( int ) Dictionary[ "FilterResultViewDelayMillsecond" ];
				} else {
					return 0;
				}
			}
			set {
				Dictionary[ "FilterResultViewDelayMillsecond" ] = value;
			}
		}
		/// <summary>引数の前置記号を有効にするかどうか</summary>
		public bool EnabledArgumentStartText {
			get {
				// The prefix text is checked first. When ArgumentStartText.IsEmpty() holds, the
				// result is false whatever flag is stored, so storing true changes nothing until a
				// prefix exists. With nothing stored, the prefix is "<" and the flag defaults to
				// true, giving true.
				if ( this.ArgumentStartText.IsEmpty() ) {
					return false;
				} else {
					return ( !Dictionary.ContainsKey( "EnabledArgumentStartText" ) || ( bool ) Dictionary[ "EnabledArgumentStartText" ] );
				}
			}
			set {
				// Stores only the flag. The getter still combines it with ArgumentStartText, so
				// reading back right after setting true can give false.
				Dictionary[ "EnabledArgumentStartText" ] = value;
			}
		}
		/// <summary>引数の前置記号</summary>
		public string ArgumentStartText {
			get {
				if ( Dictionary.ContainsKey( "ArgumentStartText" ) ) {
					return ( string ) Dictionary[ "ArgumentStartText" ];
				} else {
					// The "<" default also decides EnabledArgumentStartText when nothing is
					// stored, because a non-empty prefix lets that flag's default of true through.
					return "<";
				}
			}
			set {
				Dictionary[ "ArgumentStartText" ] = value;
			}
		}
		/// <summary>キーストローク操作を行う前のミリ秒</summary>
		public int KeyStrokeOperationWaitMilliseconds {
			get {
				// Read and written under "KeyStokeOperationWaitMilliseconds", which differs from
				// the property name. The default is 0, a wait of zero milliseconds.
				if ( Dictionary.ContainsKey( "KeyStokeOperationWaitMilliseconds" ) ) {
					return ( int ) Dictionary[ "KeyStokeOperationWaitMilliseconds" ];
				} else {
					return 0;
				}
			}
			set {
				Dictionary[ "KeyStokeOperationWaitMilliseconds" ] = value;
			}
		}
		/// <summary>検索結果の一覧のアイコンの幅と高さ</summary>
		public int SearchResultIconWidthAndHeight {
			get {
				if ( Dictionary.ContainsKey( "SearchResultIconWidthAndHeight" ) ) {
					return ( int ) Dictionary[ "SearchResultIconWidthAndHeight" ];
				} else {
					// One number serves as both width and height. The default is 36.
					return 36;
				}
			}
			set {
				Dictionary[ "SearchResultIconWidthAndHeight" ] = value;
			}
		}
		/// <summary>ホットキー</summary>
		private List<HotKeyItem> _oldHotKeyItems;
		/// <summary>ホットキー</summary>
		public List<HotKeyItem> HotKeyItems {
			get {
				// Loaded once into the field, like the other list settings. There is no setter, so
				// changes go through the returned list, which is the same object as the stored
				// entry.
				if ( _oldHotKeyItems == null ) {
					if ( Dictionary.ContainsKey( "HotKeyItems" ) ) {
						_oldHotKeyItems = ( List<HotKeyItem> ) Dictionary[ "HotKeyItems" ];
					} else {
						_oldHotKeyItems = new List<HotKeyItem>();
						// The empty default list is stored right away. Items added by callers are
						// kept under "HotKeyItems".
						Dictionary[ "HotKeyItems" ] = _oldHotKeyItems;
					}
				}
				return _oldHotKeyItems;
			}
		}
		/// <summary>ワイルドカードをアスタリスクだけで完全に認めるかどうか</summary>
		public bool IsAllowAsteriskToWildCard { 
			get {
				// Defaults to true: a missing key short-circuits the || before the cast.
				return ( !Dictionary.ContainsKey( "IsAllowAsteriskToWildCard" ) || ( bool ) Dictionary[ "IsAllowAsteriskToWildCard" ] );
			}
			set {
				Dictionary[ "IsAllowAsteriskToWildCard" ] = value;
			}
		}
		/// <summary>コントロールキーを押しながらD押して、項目を削除するかどうか</summary>
		public bool IsEnabledDeleteItemByControlPlusDKey {
			get {
				// Defaults to true: a missing key short-circuits the || before the cast.
				return ( !Dictionary.ContainsKey( "IsEnabledDeleteItemByControlPlusDKey" ) || (bool)Dictionary[ "IsEnabledDeleteItemByControlPlusDKey" ] );
			}
			set {
				Dictionary[ "IsEnabledDeleteItemByControlPlusDKey" ] = value;
			}
		}
		/// <summary>検索結果リストを表示するのに必要なキーワードの長さ</summary>
		public int ShowResultKeywordLength {
			get {
				if ( Dictionary.ContainsKey( "ShowResultKeywordLength" ) ) {
					return ( int ) Dictionary[ "ShowResultKeywordLength" ];
				} else {
					// The default is 2 when nothing is stored.
					return 2;
				}
			}
			set {
				Dictionary[ "ShowResultKeywordLength" ] = value;
			}

		}
		/// <summary>選択領域のテキストを保存するまでのミリ秒</summary>
		public int SelectionTextSavingWaitMillisecond {
			get {
				if ( Dictionary.ContainsKey( "SelectionTextSavingWaitMillisecond" ) ) {
					return ( int ) Dictionary[ "SelectionTextSavingWaitMillisecond" ];
				} else {
					// The default is 0 milliseconds.
					return 0;
				}
			}
			set {
				Dictionary[ "SelectionTextSavingWaitMillisecond" ] = value;
			}
		}
		/// <summary>検索結果リストのパスの色</summary>
		public Color FilterResultListPathColor {
			get {
				if ( Dictionary.ContainsKey( "FilterResultListPathColor" ) ) {
					return ( Color ) Dictionary[ "FilterResultListPathColor" ];
				} else {
					// Gray is the default. FilterResultListPathTextColor below also defaults to
					// Gray but uses its own key, so changing one leaves the other as it was.
					return Color.Gray;
				}
			}
			set {
				Dictionary[ "FilterResultListPathColor" ] = value;
			}
		}
		/// <summary>検索結果リストの要約の色</summary>
		public Color FilterResultListSummaryColor {
			get {
				if ( Dictionary.ContainsKey( "FilterResultListSummaryColor" ) ) {
					return ( Color ) Dictionary[ "FilterResultListSummaryColor" ];
				} else {
					return Color.Silver;
				}
			}
			set {
				Dictionary[ "FilterResultListSummaryColor" ] = value;
			}
		}
		/// <summary>検索結果リストの奇数行背景色</summary>
		public Color FilterResultListOddBackColor {
			get {
				if ( Dictionary.ContainsKey( "FilterResultListOddBackColor" ) ) {
					return ( Color ) Dictionary[ "FilterResultListOddBackColor" ];
				} else {
					// Color.FromArgb with three arguments takes red, green and blue and sets alpha
					// to 255, so this default is fully opaque.
					return Color.FromArgb( 240, 244, 255 );
				}
			}
			set {
				Dictionary[ "FilterResultListOddBackColor" ] = value;
			}
		}
		/// <summary>検索結果リストの偶数行の背景色</summary>
		public Color FilterResultListEvenBackColor {
			get {
				if ( Dictionary.ContainsKey( "FilterResultListEvenBackColor" ) ) {
					return ( Color ) Dictionary[ "FilterResultListEvenBackColor" ];
				} else {
					return Color.White;
				}
			}
			set {
				Dictionary[ "FilterResultListEvenBackColor" ] = value;
			}
		}
		/// <summary>検索結果リストの選択行背景色</summary>
		public Color FilterResultListSelectedBackColor {
			get {
				if ( Dictionary.ContainsKey( "FilterResultListSelectedBackColor" ) ) {
					return ( Color ) Dictionary[ "FilterResultListSelectedBackColor" ];
				} else {
					// The default is built with the same three-argument FromArgb, so it too is
					// opaque.
					return Color.FromArgb( 43, 105, 200 );
				}
			}
			set {
				Dictionary[ "FilterResultListSelectedBackColor" ] = value;
			}
		}
		/// <summary>検索結果リストのテキストの文字色</summary>
		public Color FilterResultListTextColor {
			get {
				if ( Dictionary.ContainsKey( "FilterResultListTextColor" ) ) {
					return ( Color ) Dictionary[ "FilterResultListTextColor" ];
				} else {
					return Color.Black;
				}
			}
			set {
				Dictionary[ "FilterResultListTextColor" ] = value;
			}
		}
		/// <summary>検索結果リストのパスのテキストの文字色</summary>
		public Color FilterResultListPathTextColor {
			get {
				if ( Dictionary.ContainsKey( "FilterResultListPathTextColor" ) ) {
					return ( Color ) Dictionary[ "FilterResultListPathTextColor" ];
				} else {
					// Separate from FilterResultListPathColor: a different key with the same Gray
					// default.
					return Color.Gray;
				}
			}
			set {
				Dictionary[ "FilterResultListPathTextColor" ] = value;
			}
		}
		/// <summary>検索結果リストの選択行テキストの文字色</summary>
		public Color FilterResultListSelectedTextColor {
			get {
				// Read and written under "FilterResultListSelectedForeColor", which differs from
				// the property name. The default is White.
				if ( Dictionary.ContainsKey( "FilterResultListSelectedForeColor" ) ) {
					return ( Color ) Dictionary[ "FilterResultListSelectedForeColor" ];
				} else {
					return Color.White;
				}
			}
			set {
				Dictionary[ "FilterResultListSelectedForeColor" ] = value;
			}
		}

		/// <summary>最近使ったフォルダーやファイル辞書</summary>
		public System.Collections.Generic.Dictionary<string, int> RecentUsingDictionary {
			get {
				// Returns the stored dictionary itself. Counts that callers change through it stay
				// in the store without calling the setter.
				if ( Dictionary.ContainsKey( "RecentUsingDictionary" ) ) {
					return ( System.Collections.Generic.Dictionary<string, int> ) Dictionary[ "RecentUsingDictionary" ];
				} else {
					// Add is used instead of the indexer. It runs only after ContainsKey returned
					// false, so the key is new at this point. The read that follows returns the
					// instance just stored.
					Dictionary.Add( "RecentUsingDictionary", new System.Collections.Generic.Dictionary<string, int>() );
					return ( System.Collections.Generic.Dictionary<string, int> ) Dictionary[ "RecentUsingDictionary" ];
				}
			}
			set {
				Dictionary[ "RecentUsingDictionary" ] = value;
			}
		}
		/// <summary>検索結果リストの最近使った件数のグラフの色</summary>
		public Color FilterResultListPriorityGraphColor {
			get {
				if ( Dictionary.ContainsKey( "FilterResultListPriorityGraphColor" ) ) {
					return ( Color ) Dictionary[ "FilterResultListPriorityGraphColor" ];
				} else {
					return Color.Blue;
				}
			}
			set {
				Dictionary[ "FilterResultListPriorityGraphColor" ] = value;
			}
		}
		/// <summary>最近使ったカウントを元にソートを有効化するかどうか</summary>
		public bool IsEnabledSortByRecentCount {
			get {
				// Read and written under "IsEnabledSortByRecnetCount", spelled differently from
				// the property. The default is true.
				return ( !Dictionary.ContainsKey( "IsEnabledSortByRecnetCount" ) || ( bool ) Dictionary[ "IsEnabledSortByRecnetCount" ] );
			}
			set {
				Dictionary[ "IsEnabledSortByRecnetCount" ] = value;
			}
		}
		/// <summary>最近使ったカウントを検索結果リストに表示するかどうか</summary>
		public bool IsEnabledViewPriorityGraph {
			get {
				// Defaults to true: a missing key short-circuits the || before the cast.
				return ( !Dictionary.ContainsKey( "IsEnabledViewPriorityGraph" ) || ( bool ) Dictionary[ "IsEnabledViewPriorityGraph" ] );
			}
			set {
				Dictionary[ "IsEnabledViewPriorityGraph" ] = value;
			}
		}
		/// <summary>キャッシュが有効化どうか</summary>
		public bool IsEnabledCache {
			get {
				// Defaults to true: a missing key short-circuits the || before the cast.
				return ( !Dictionary.ContainsKey( "IsEnabledCache" ) || ( bool ) Dictionary[ "IsEnabledCache" ] );
			}
			set {
				Dictionary[ "IsEnabledCache" ] = value;
			}
		}
		/// <summary>キャッシュのキーワード数</summary>
		public int CacheKeywordCount {
			get {
				if ( Dictionary.ContainsKey( "CacheKeywordCount" ) ) {
					return ( int ) Dictionary[ "CacheKeywordCount" ];
				} else {
					// The default is 250 when nothing is stored.
					return 250;
				}
			}
			set {
				Dictionary[ "CacheKeywordCount" ] = value;
			}
		}
		/// <summary>コントロールキーを押しながら、I押し、あるいは、K押すと項目を下から上へすべて表示するかどうか</summary>
		public bool IsEnabledControlKeyAndIAndKKeyBindItemDownUp {
			get {
				// Defaults to true: a missing key short-circuits the || before the cast.
				return ( !Dictionary.ContainsKey( "IsEnabledControlKeyAndIAndKKeyBindItemDownUp" ) || ( bool ) Dictionary[ "IsEnabledControlKeyAndIAndKKeyBindItemDownUp" ] );
			}
			set {
				Dictionary[ "IsEnabledControlKeyAndIAndKKeyBindItemDownUp" ] = value;
			}
		}
		/// <summary>検索結果の一覧に表示する項目数</summary>
		public int SearchResultItemCount {
			get {
				if ( Dictionary.ContainsKey( "SearchResultItemCount" ) ) {
					return ( int ) Dictionary[ "SearchResultItemCount" ];
				} else {
					// The default is 8 items.
					return 8;
				}
			}
			set {
				Dictionary[ "SearchResultItemCount" ] = value;
			}
		}
		/// <summary>テキスト貼り付け操作を行うまでのミリ秒</summary>
		public int TextPastingWaitMillisecond {
			get {
				if ( Dictionary.ContainsKey( "TextPastingWaitMillisecond" ) ) {
					return ( int ) Dictionary[ "TextPastingWaitMillisecond" ];
				} else {
					// The default is 0 milliseconds.
					return 0;
				}
			}
			set {
				Dictionary[ "TextPastingWaitMillisecond" ] = value;
			}
		}
		/// <summary>呼び出しキーの種類</summary>
		public ModufuerKind HotKeyModufuerKind {
			get {
				if ( Dictionary.ContainsKey( "HotKeyModufuerKind" ) ) {
					// Control is the default. This entry is stored apart from the HotKey property,
					// which holds its own modifier flags.
					return ( ModufuerKind ) Dictionary[ "HotKeyModufuerKind" ];
				} else {
					return ModufuerKind.Control;
				}
			}
			set {
				Dictionary[ "HotKeyModufuerKind" ] = value;
			}
		}
		/// <summary>ホットキー</summary>
		public Keys HotKeys {
			get {
				if ( Dictionary.ContainsKey( "HotKeys" ) ) {
					// The default is Space. This entry is independent of the HotKey property even
					// though both default to Space.
					return ( Keys ) Dictionary[ "HotKeys" ];
				} else {
					return Keys.Space;
				}
			}
			set {
				Dictionary[ "HotKeys" ] = value;
			}
		}
		/// <summary>テキスト貼り付け操作を行った後にクリップボードにテキストを保存するかどうか</summary>
		public bool IsEnabledTextPastingTextSaveClipboard {
			get {
				// Defaults to true: a missing key short-circuits the || before the cast.
				return ( !Dictionary.ContainsKey( "IsEnabledTextPastingTextSaveClipboard" ) || ( bool ) Dictionary[ "IsEnabledTextPastingTextSaveClipboard" ] );
			}
			set {
				Dictionary[ "IsEnabledTextPastingTextSaveClipboard" ] = value;
			}
		}
		/// <summary>最近使ったフォルダーが適う一つも結果に出さないのは、検索の場合のみかどうか</summary>
		public bool IsContainsRecentFoldersItemPrefixNameOnlyBySearching {
			get {
				// Defaults to true: a missing key short-circuits the || before the cast.
				return ( !Dictionary.ContainsKey("IsContainsRecentFoldersItemPrefixNameOnlyBySearching") || ( bool ) Dictionary[ "IsContainsRecentFoldersItemPrefixNameOnlyBySearching" ] );
			}
			set {
				Dictionary[ "IsContainsRecentFoldersItemPrefixNameOnlyBySearching" ] = value;
			}
		}
		/// <summary>スペースキーでツリー見出しを見つけたとき、見送り・見戻りのとき、並び替えを強制するかどうか</summary>
		public bool IsEnabledTreeDataSort {
			get {
				// Defaults to true: a missing key short-circuits the || before the cast.
				return ( !Dictionary.ContainsKey("IsEnabledTreeDataSort") || ( bool ) Dictionary[ "IsEnabledTreeDataSort" ] );
			}
			set {
				Dictionary[ "IsEnabledTreeDataSort" ] = value;
			}
		}
		/// <summary>検索結果リストの結果によってメインの検索フォームは、大きさが変わるかどうか</summary>
		public bool EnabledAdjustMainSearchFormByResultList {
			get {
				// Defaults to true: a missing key short-circuits the || before the cast.
				return ( !Dictionary.ContainsKey("EnabledAdjustMainSearchFormByResultList") || ( bool ) Dictionary[ "EnabledAdjustMainSearchFormByResultList" ] );
			}
			set {
				Dictionary[ "EnabledAdjustMainSearchFormByResultList" ] = value;
			}
		}
		/// <summary>入力フォームを半透明にするかどうか</summary>
		public bool IsEnabledInputFormTransparent {
			get {
				// Defaults to false: a missing key short-circuits the && before the cast.
				return ( Dictionary.ContainsKey( "IsEnabledInputFormTransparent" ) && ( bool ) Dictionary[ "IsEnabledInputFormTransparent" ] );
			}
			set {
				Dictionary[ "IsEnabledInputFormTransparent" ] = value;
			}
		}

		/// <summary>メイン検索フォームを常に最前面に表示するかどうか</summary>
		public bool IsTopMostMainSearchForm {
			get {
				// Defaults to true: a missing key short-circuits the || before the cast.
				return ( !Dictionary.ContainsKey( "IsTopMostMainSearchForm" ) || ( bool ) Dictionary[ "IsTopMostMainSearchForm" ] );
			}
			set {
				Dictionary[ "IsTopMostMainSearchForm" ] = value;
			}
		}
		/// <summary>ドライブ名までのパスを含めて検索するかどうか</summary>
		public bool IsContainsFullPathSearching {
			get {
				// Defaults to false: a missing key short-circuits the && before the cast.
				return ( Dictionary.ContainsKey( "IsContainsFullPathSearching" ) && ( bool ) Dictionary[ "IsContainsFullPathSearching" ] );
			}
			set {
				Dictionary[ "IsContainsFullPathSearching" ] = value;
			}
		}
		/// <summary>検索のメインフォームの表示の丸み</summary>
		public int MainSearchFormRound {
			get {
				if ( Dictionary.ContainsKey( "MainSearchFormRound" ) ) {
					return ( int ) Dictionary[ "MainSearchFormRound" ];
				} else {
					// The default is 4 when nothing is stored.
					return 4;
				}
			}
			set {
				Dictionary[ "MainSearchFormRound" ] = value;
			}
		}
		/// <summary>メイン検索フォームの背景色</summary>
		public Color MainSearchFormBackColor {
			get {
				if ( Dictionary.ContainsKey( "MainSearchFormBackColor" ) ) {
					return ( Color ) Dictionary[ "MainSearchFormBackColor" ];
				} else {
					// SystemColors.Control is read at each call, so the default follows the
					// current system color scheme. A stored color stays fixed.
					return SystemColors.Control;
				}
			}
			set {
				Dictionary[ "MainSearchFormBackColor" ] = value;
			}
		}
		/// <summary>ウィンドウの表示する位置の種類</summary>
		public WindowShowLocationKind WindowShowLocationKind {
			get {
				if ( Dictionary.ContainsKey( "WindowShowLocationKind" ) ) {
					return ( WindowShowLocationKind ) Dictionary[ "WindowShowLocationKind" ];
				} else {
					// Center is the default. ShowLocation reads this kind on every access to
					// decide how the point is found.
					return WindowShowLocationKind.Center;
				}
			}
			set {
				Dictionary[ "WindowShowLocationKind" ] = value;
			}
		}
		/// <summary>入力フォームのグラデーションの開始色</summary>
		public Color InputFormBackStartColor {
			get {
				if ( Dictionary.ContainsKey( "InputFormBackStartColor" ) ) {
					return ( Color ) Dictionary[ "InputFormBackStartColor" ];
				} else {
					// Like the other SystemColors fallbacks in this group, the value is taken from
					// the system at read time and is not stored.
					return SystemColors.Control;
				}
			}
			set {
				Dictionary[ "InputFormBackStartColor" ] = value;
			}
		}
		/// <summary>入力フォームのグラデーションの終了色</summary>
		public Color InputFormBackEndColor {
			get {
				if ( Dictionary.ContainsKey( "InputFormBackEndColor" ) ) {
					return ( Color ) Dictionary[ "InputFormBackEndColor" ];
				} else {
					// The end color defaults to ControlDark while the start color defaults to
					// Control, so an unset gradient goes from the lighter system color to the
					// darker one.
					return SystemColors.ControlDark;
				}
			}
			set {
				Dictionary[ "InputFormBackEndColor" ] = value;
			}
		}
		/// <summary>入力フォームの文字色</summary>
		public Color InputFormTextForeColor {
			get {
				if ( Dictionary.ContainsKey( "InputFormTextForeColor" ) ) {
					return ( Color ) Dictionary[ "InputFormTextForeColor" ];
				} else {
					return SystemColors.WindowText;
				}
			}
			set {
				Dictionary[ "InputFormTextForeColor" ] = value;
			}
		}
		/// <summary>入力フォームの文字の背景色</summary>
		public Color InputFormTextBackColor {
			get {
				if ( Dictionary.ContainsKey( "InputFormTextBackColor" ) ) {
					return ( Color ) Dictionary[ "InputFormTextBackColor" ];
				} else {
					return SystemColors.Window;
				}
			}
			set {
				Dictionary[ "InputFormTextBackColor" ] = value;
			}
		}
		/// <summary>メイン検索フォームの境界線の色</summary>
		public Color MainSearchFormBorderColor {
			get {
				if ( Dictionary.ContainsKey( "MainSearchFormBorderColor" ) ) {
					return ( Color ) Dictionary[ "MainSearchFormBorderColor" ];
				} else {
					return SystemColors.ActiveBorder;
				}
			}
			set {
				Dictionary[ "MainSearchFormBorderColor" ] = value;
			}
		}
		/// <summary>キー入力でパスを開くかどうか</summary>
		public bool IsEnabledOpenPathByKey { 
			get {
				// Defaults to true: a missing key short-circuits the || before the cast.
				return ( !Dictionary.ContainsKey( "IsEnabledOpenPathByKey" ) || ( bool ) Dictionary[ "IsEnabledOpenPathByKey" ] );
			}
			set {
				Dictionary[ "IsEnabledOpenPathByKey" ] = value;
			}
		}
		/// <summary>キー入力でパスでのホットキーで項目編集を行うようにするかどうか</summary>
		public bool IsEnabledEditSelectionItemByKey {
			get {
				// Defaults to true: a missing key short-circuits the || before the cast.
				return ( !Dictionary.ContainsKey( "IsEnabledEditSelectionItemByKey" ) || ( bool ) Dictionary[ "IsEnabledEditSelectionItemByKey" ] );
			}
			set {
				Dictionary[ "IsEnabledEditSelectionItemByKey" ] = value;
			}
		}
		/// <summary>
		/// A key-driven selection flag with no summary comment. It defaults to true by the same
		/// rule: a missing key or a stored true both give true.
		/// </summary>
		public bool IsEnabledMoveSelectionByKey {
			get {
				return ( !Dictionary.ContainsKey( "IsEnabledMoveSelectionByKey" ) || ( bool ) Dictionary[ "IsEnabledMoveSelectionByKey" ] );
			}
			set {
				Dictionary[ "IsEnabledMoveSelectionByKey" ] = value;
			}
		}
		/// <summary>ツリービューで見出しを検索するためのセパレーター</summary>
		public string TreeViewSeparator {
			get {
				if ( Dictionary.ContainsKey( "TreeViewSeparator" ) ) {
					return ( string ) Dictionary[ "TreeViewSeparator" ];
				} else {
					// The default separator is "/", one character, when nothing is stored.
					return "/";
				}
			}
			set {
				Dictionary[ "TreeViewSeparator" ] = value;
			}
		}
		/// <summary>検索エンジンの種類</summary>
		public SearchEngineKind SearchEngineKind {
			get {
				if ( Dictionary.ContainsKey( "SearchEngineKind" ) ) {
					return ( SearchEngineKind ) Dictionary[ "SearchEngineKind" ];
				} else {
					// WildCard is the default engine kind.
					return SearchEngineKind.WildCard;
				}
			}
			set {
				Dictionary[ "SearchEngineKind" ] = value;
			}
		}
		/// <summary>ウィンドウを表示する位置</summary>
		public Point ShowLocation {
			// The stored point is used only when the key exists. Until something is assigned,
			// Manual (and any kind not listed) gets the centre of the primary screen.
			get {
				if ( Dictionary.ContainsKey( "ShowLocation" ) || WindowShowLocationKind == WindowShowLocationKind.Center || WindowShowLocationKind == WindowShowLocationKind.MouseLocation ) {
					// Centre and MouseLocation ignore the stored point and are worked out again
					// on every read, whether or not a point is stored.
					switch ( WindowShowLocationKind ) {
						case WindowShowLocationKind.Center: {
								Screen aScreen = null;
								if ( IsShowScreenByMouseLocation ) {
									// Cursor.Position is in screen coordinates. FromPoint returns
									// the screen holding the pointer, so the window is centred on
									// whichever monitor the user is using.
									aScreen = Screen.FromPoint( Cursor.Position );
								} else {
									aScreen = Screen.PrimaryScreen;
								}
								Rectangle screenBounds = aScreen.Bounds;
								// Integer division gives the centre of that screen's bounds. For
								// example, a monitor at X=1920, Y=0 that is 1920 by 1080 gives
								// (1920 + 960, 0 + 540) = (2880, 540). An odd width such as 1365
								// gives 682, rounding down.
								return new Point( screenBounds.X + ( aScreen.Bounds.Width / 2 ), aScreen.Bounds.Y + ( aScreen.Bounds.Height / 2 ) );
							}
						case WindowShowLocationKind.Manual: {
								// Manual reaches this line only when the key exists, because of
								// the outer condition, so the indexer has a value to return.
								return ( Point ) Dictionary[ "ShowLocation" ];
							}
						case WindowShowLocationKind.MouseLocation: {
								// Returns the pointer position from Mouse on each read and ignores
								// any stored point.
								return Mouse.Location;
							}
						default: {
								// Any other kind also reaches this line only when the key exists,
								// so it is treated the same way as Manual.
								return ( Point ) Dictionary[ "ShowLocation" ];
							}
					}
				} else {
					// Unlike the Center case, the bounds' X and Y are not added: only half the
					// primary screen's width and height are used. On a 1920 by 1080 primary screen
					// this gives (960, 540).
					Rectangle screenBounds = Screen.PrimaryScreen.Bounds;
					return new Point( screenBounds.Width / 2, Screen.PrimaryScreen.Bounds.Height / 2 );
				}
			}
			set {
				// The point is always stored, but the getter reads it only for Manual and unlisted
				// kinds. Under Center or MouseLocation it has no effect until the kind changes.
				Dictionary[ "ShowLocation" ] = value;
			}
		}
		/// <summary>背景、境界線の透明レベル</summary>
		public byte FormTransparentLevel {
			get {
				if ( Dictionary.ContainsKey( "FormTransparentLevel" ) ) {
					return ( byte ) Dictionary[ "FormTransparentLevel" ];
				} else {
					// The default is 255, the top of the byte range.
					return 255;
				}
			}
			set {
				Dictionary[ "FormTransparentLevel" ] = value;
			}
		}
		/// <summary>入力領域の透明レベル</summary>
		public byte TextInputFormTransparentLevel {
			get {
				if ( Dictionary.ContainsKey( "TextInputFormTransparentLevel" ) ) {
					return ( byte ) Dictionary[ "TextInputFormTransparentLevel" ];
				} else {
					// The default is 235, a little below the 255 used by FormTransparentLevel.
					return 235;
				}
			}
			set {
				Dictionary[ "TextInputFormTransparentLevel" ] = value;
			}
		}
		/// <summary>アイコンが表示されるかどうか</summary>
		public bool IsEnabledVisibleIcon {
			get {
				// Defaults to true: a missing key short-circuits the || before the cast.
				return ( !Dictionary.ContainsKey( "IsEnabledVisibleIcon" ) || ( bool ) Dictionary[ "IsEnabledVisibleIcon" ] );
			}
			set {
				Dictionary[ "IsEnabledVisibleIcon" ] = value;
			}
		}
		/// <summary>入力フォームのフォント</summary>
		public Font InputFormFont {
			get {
				if ( Dictionary.ContainsKey( "InputFormFont" ) ) {
					return ( Font ) Dictionary[ "InputFormFont" ];
				} else {
					// Builds a new 9.75-point Font on every read while unset. SummaryFont relies
					// on this: it disposes this temporary object only when no input font is
					// stored.
					return new Font( "メイリオ", 9.75f );
				}
			}
			set {
				Dictionary[ "InputFormFont" ] = value;
			}
		}
		/// <summary>操作ツリーエディターのフォント</summary>
		public Font OperationTreeEditorFont {
			get {
				if ( Dictionary.ContainsKey( "OperationTreeEditorFont" ) ) {
					return ( Font ) Dictionary[ "OperationTreeEditorFont" ];
				} else {
					// Uses the same family and size default as InputFormFont but its own key, so
					// each font can be changed without affecting the other.
					return new Font( "メイリオ", 9.75f );
				}
			}
			set {
				Dictionary[ "OperationTreeEditorFont" ] = value;
			}
		}
	}
}
