/*
 * Stores one key plus four modifier flags (Alt, Ctrl, Shift, Windows) and replays them as a
 * keystroke when run. Operate and CreateHotKey both fold the flags into one ToggleKeyFlags value
 * through CreateToggleKeys, so the keystroke that is sent and a hot key built from the same object
 * use the same combination. ToString renders those flags as text in the fixed order Alt, Control,
 * Shift, Windows, followed by the key. Clone copies all five settings into a new instance, and
 * editing goes through an editor control initialized from the instance.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.UI;
using Velvotec.Libraries;
using Velvotec.Libraries.UI;
using Velvotec.Libraries.UI.Devices;

namespace Velvotec.Applications.Aqulina.Core
{
	/// <summary>
	/// キーストローク操作
	/// </summary>
	[Serializable]
	public class KeyStrokeOperation : IOperation, ICloneable
	{

		#region " Properties "

            /// <summary>
            /// 操作種別の残像ビットマップ
            /// </summary>
            public Bitmap SymbolBitmap {
                // The bitmap comes from the shared Manager.Resources, so every keystroke operation
                // reports the same symbol.
                get { return Manager.Resources.KeyBitmap; }
            }

            /// <summary>
            /// 操作種別のコントロール
            /// </summary>
            [Obsolete( "このメンバは動作が保証されていません。", true )]
            public Control EditControl {
                // The error-level Obsolete attribute makes any compiled use fail, and a reflective
                // read throws NotSupportedException; editing goes through CreateBindingControl.
                get { throw new NotSupportedException(); }
            }

            /// <summary>
            /// Windowsキー同時押下を行うかどうか
            /// </summary>
            public bool IsToggleWindowsKey {
                get { return _isToggleWindowsKey; }
                set {
                    this._isToggleWindowsKey = value;
                }
            }

            /// <summary>
            /// キーストローク操作のキー
            /// </summary>
            public Keys Key {
                get { return _key; }
                set {
                    // Writing the same key again is skipped; no change event is raised here, so
                    // the guard only avoids a redundant store.
                    if ( value == this._key ) {
                        return;
                    }
                    this._key = value;
                }
            }

            /// <summary>
            /// Alt キー の 押下状態を切り替えるかどうか
            /// </summary>
            public bool IsToggleAltKey {
                get { return _isToggleAltKey; }
                set {
                    if ( value == this._isToggleAltKey ) {
                        return;
                    }
                    this._isToggleAltKey = value;
                }
            }

            /// <summary>
            /// Ctrl キー の 押下状態を切り替えるかどうか
            /// </summary>
            public bool IsToggleControlKey {
                get { return _isToggleControlKey; }
                set {
                    if ( value == this._isToggleControlKey ) {
                        return;
                    }
                    this._isToggleControlKey = value;
                }
            }

            /// <summary>
            /// Shift キー の 押下状態を切り替えるかどうか
            /// </summary>
            public bool IsToggleShiftKey {
                get { return _isToggleShiftKey; }
                set {
                    if ( value == this._isToggleShiftKey ) {
                        return;
                    }
                    this._isToggleShiftKey = value;
                }
            }

        #endregion

		#region " Methods "
		
            /// <summary>
            /// コマンドを実行する
            /// </summary>
            public void Operate() {
                // Keyboard.CreateToggledKeyOperations turns the key and the combined flags into a
                // sequence of operations, which run one by one in the order returned; for example
                // Ctrl+Shift+C passes Key C with Control|Shift.
                var operations = Keyboard.CreateToggledKeyOperations( this.Key, CreateToggleKeys() );
                foreach ( var operation in operations ) {
                    operation.Operate();
                }
            }

            /// <summary>
            /// アプリケーションのコピーを生成して返す
            /// </summary>
            /// <returns>アプリケーションのコピーを返す</returns>
            public IOperation Clone() {
                // The initializer goes through the property setters; the new instance starts with
                // all flags false and the default key, so only settings that differ are actually
                // written.
                return new KeyStrokeOperation() {
                    IsToggleAltKey = this.IsToggleAltKey,
                    IsToggleControlKey = this.IsToggleControlKey,
                    IsToggleShiftKey = this.IsToggleShiftKey,
                    IsToggleWindowsKey = this.IsToggleWindowsKey,
                    Key = this.Key
                };
            }

            /// <summary>
            /// バインディング可能なコントロールを生成して返す
            /// </summary>
            /// <returns>バインディング可能なコントロールを返す</returns>
            public Control CreateBindingControl() {
                // No ValueChanged handler is attached here, so this method itself copies nothing
                // back from the editor into this instance.
                var editor = new KeyStrokeOperationEditor();
                editor.InitializeBy( this );
                return editor;
            }

            /// <summary>
            /// 文字列へ変換する
            /// </summary>
            /// <returns>文字列</returns>
            public override string ToString() {

                // Example: with Alt and Shift set and Key F5 the text is "Alt + Shift + " followed
                // by what KeysUtility.Arrange returns for F5; with no flags it is just the
                // arranged key.
                var buffer = new StringBuilder();

                if ( this.IsToggleAltKey ) {
                    buffer.Append( "Alt + " );
                }
                if ( this.IsToggleControlKey ) {
                    buffer.Append( "Control + " );
                }
                if ( this.IsToggleShiftKey ) {
                    buffer.Append( "Shift + " );
                }
                if ( this.IsToggleWindowsKey ) {
                    buffer.Append( "Windows + " );
                }
                buffer.Append( Libraries.UI.KeysUtility.Arrange( this.Key ) );

                return buffer.ToString();
            }
            #endregion

            #region " Private "

                /// <summary>
                /// 押下状態を切り替えるキーを生成して返す
                /// </summary>
                /// <returns>押下状態を切り替えるキーを返す</returns>
                private ToggleKeyFlags CreateToggleKeys() {

                    // Starting from zero means no modifier when every flag is false; because
                    // result is still zero at the Windows check, plain assignment there equals an
                    // OR.
                    ToggleKeyFlags result = 0;

                    if ( this.IsToggleWindowsKey ) {
                        result = ToggleKeyFlags.Windows;
                    }

                    if ( this.IsToggleAltKey ) {
                        result |= ToggleKeyFlags.Alt;
                    }
                    if ( this.IsToggleControlKey ) {
                        result |= ToggleKeyFlags.Control;
                    }
                    if ( this.IsToggleShiftKey ) {
                        result |= ToggleKeyFlags.Shift;
                    }

                    // Example: Alt and Control set gives Alt|Control; Windows alone gives Windows.
                    return result;
                }
            #endregion

        #region ICloneable メンバ

            /// <summary>
            /// アプリケーションのコピーを生成して返す
            /// </summary>
            /// <returns>アプリケーションのコピーを返す</returns>
            object ICloneable.Clone() {
                // The explicit ICloneable member forwards to the typed Clone, so both cloning
                // paths give the same copy.
                return this.Clone();
            }
        #endregion

        #region " Other Methods "

            /// <summary>
            /// HotKeyを生成して返す
            /// </summary>
            /// <returns>HotKeyを返す</returns>
            public HotKey CreateHotKey() {
                // Uses the same key and the same CreateToggleKeys result as Operate, so a hot key
                // made here matches the keystroke this object replays.
                return new HotKey( Key, CreateToggleKeys() );
            }
        #endregion


        #region " Fields "
            /// <summary>Shiftキーを一時的に無視するかどうか</summary>
            private bool _isToggleShiftKey;
            /// <summary>Ctrlキーを一時的に無視するかどうか</summary>
            private bool _isToggleControlKey;
            /// <summary>Altキーを一時的に無視するかどうか</summary>
            private bool _isToggleAltKey;
            /// <summary>キー</summary>
            private Keys _key;
            /// <summary>Windowsキーを一時的に無視するかどうか</summary>
            private bool _isToggleWindowsKey;

		#endregion

    }
}
