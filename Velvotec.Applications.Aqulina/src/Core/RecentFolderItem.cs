/*
 * A folder item described by two settings, a prefix string (default "recents") and an upper count
 * (default 100). Both setters call OnValueChanged only when the value really changes, so listeners
 * on the base FolderItem hear real edits only. Editing goes through a new editor from
 * CreateBindingControl; EditControl and InitializeByControls are marked obsolete with error. Clone
 * copies the two settings into a fresh item.
 */
using System;
using System.Windows.Forms;

using Velvotec.Applications.Aqulina.UI;
using Velvotec.Libraries;

namespace Velvotec.Applications.Aqulina.Core
{
    /// <summary>
    /// 最近使われたフォルダのアイテム
    /// </summary>
    [Serializable]
	public sealed class RecentFolderItem : FolderItem
    {

        #region " Properties "

            /// <summary>
            /// 操作種別のコントロール
            /// </summary>
            [Obsolete( "このメンバは動作が保証されていません。", true )]
            public override Control EditControl {
                get {
                    // The editor is created once and cached; the field is NonSerialized, so after
                    // deserialization it is null and gets rebuilt here. Editor changes are
                    // re-raised as this item's ValueChanged.
                    if ( _editControl == null ) {
                        this._editControl = new UI.RecentFolderItemEditor();
                        this._editControl.ValueChanged += ( s, e ) => {
                            OnValueChanged( EventArgs.Empty );
                        };
                        this._editControl.InitializeBy( this );
                    }
                    return _editControl;
                }
            }

            /// <summary>
            /// 直近の使用数
            /// </summary>
            public int RecentUpperCount {
                get { return _recentUpperCount; }
                set {
                    // Equal values return early, so no change event is raised for them.
                    if ( value == this._recentUpperCount ) {
                        return;
                    }
                    this._recentUpperCount = value;
                    OnValueChanged( EventArgs.Empty );
                }
            }

            /// <summary>
            /// 接頭語
            /// </summary>
            public string PrefixString {
                get { return _prefixString; }
                set {
                    if ( value == this._prefixString ) {
                        return;
                    }
                    this._prefixString = value;
                    OnValueChanged( EventArgs.Empty );
                }
            }
        #endregion

        #region " Methods "

            /// <summary>
            /// バインディング可能なコントロールを生成して返す
            /// </summary>
            /// <returns>バインディング可能なコントロールを返す</returns>
            public override Control CreateBindingControl() {
                // Each call builds a new editor docked to fill its parent; no ValueChanged wiring
                // is attached here.
                var editor = new UI.RecentFolderItemEditor();
                editor.InitializeBy( this );
                editor.Dock = DockStyle.Fill;
                return editor;
            }

            /// <summary>
            /// 操作種別のコントロールを初期化する
            /// </summary>
            /// <remarks>一度のみ有効</remarks>
            [Obsolete( "このメンバは動作が保証されていません。", true )]
            public override void InitializeByControls() {
                // Any call fails with NotSupportedException.
                throw new NotSupportedException();
            }

            /// <summary>
            /// アプリケーションのコピーを生成して返す
            /// </summary>
            /// <returns>アプリケーションのコピーを返す</returns>
            public override IItem Clone() {
                // Only the prefix and the count are copied; the initializer goes through the
                // setters, so a value that differs from the defaults raises OnValueChanged on the
                // new item.
                return new RecentFolderItem() {
                    PrefixString = this.PrefixString,
                    RecentUpperCount = this.RecentUpperCount
                };
            }
        #endregion


        #region " Fields "
            /// <summary>編集コントロール</summary>
            [NonSerialized]
            private UI.RecentFolderItemEditor _editControl;
            /// <summary>接頭語</summary>
            private string _prefixString = "recents";
            /// <summary>直近の使用数</summary>
            private int _recentUpperCount = 100;

		#endregion
	}
}
