/*
 * Edits one KeyStrokeOperation through a hot-key input box. Every text change in the box raises
 * ValueChanged. After InitializeBy, a handler on that event copies the box's modifier flags and
 * key into the current operation. InitializeBy therefore has to run before edits reach any
 * operation; until then, Operation only returns an empty operation it creates on demand. Handlers
 * are kept in an EventHandlerList, created on first use and keyed by the string "ValueChanged".
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries.UI;

namespace Velvotec.Applications.Aqulina.UI
{
    [global::Velvotec.Libraries.Class("EditorにてKeyStrokeOperationを編集するコントロールです。")]
    public partial class KeyStrokeOperationEditor : UserControl, IEditor
    {
        #region メンバ
        /// <summary>
        /// The list is not serialized and is created on first access through EventHandlers.
        /// </summary>
        [NonSerialized]
        EventHandlerList _eventHandlers;
        /// <summary>
        /// Set by InitializeBy, or created empty by the Operation getter.
        /// </summary>
        KeyStrokeOperation _operation;
        #endregion

        #region コンストラクタ
        public KeyStrokeOperationEditor()
        {
            InitializeComponent();

            // This is wired in the constructor, so every edit raises ValueChanged even before
            // InitializeBy. At that point no handler of this class copies anything.
            this.myInputBox.TextChanged += (object sender, EventArgs args) => { this.OnValueChanged(EventArgs.Empty); };
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// このエディタで生成を行った操作を読み込み専用で取得
        /// </summary>
        public KeyStrokeOperation Operation
        {
            get
            {
                // Creates an empty operation on first read so callers never get null.
                if (_operation == null)
                {
                    _operation = new KeyStrokeOperation();
                }

                return _operation;
            }
        }

        /// <summary>
        /// Altキーが押されているか
        /// </summary>
        public bool IsPushingAltKey
        {
            get
            {
                // Reads the box's current HotKey rather than the stored operation. It reflects the
                // latest input even before the handler copies it.
                return this.myInputBox.HotKey.IsPushedAlt;
            }
        }

        /// <summary>
        /// Controlキーが押されているか
        /// </summary>
        public bool IsPushingControlKey
        {
            get
            {
                return this.myInputBox.HotKey.IsPushedControl;
            }
        }

        /// <summary>
        /// Shiftキーが押されているか
        /// </summary>
        public bool IsPushingShiftKey
        {
            get
            {
                return this.myInputBox.HotKey.IsPushedShift;
            }
        }

        /// <summary>
        /// Windowsキーが押されているか
        /// </summary>
        public bool IsPushingWindowsKey
        {
            get
            {
                return this.myInputBox.HotKey.IsPushedWindows;
            }
        }

        /// <summary>
        /// 押されているキー
        /// </summary>
        public Keys PushingKeys
        {
            get
            {
                return this.myInputBox.HotKey.Keys;
            }
        }

        private EventHandlerList EventHandlers
        {
            get
            {
                if (null == _eventHandlers)
                {
                    _eventHandlers = new EventHandlerList();
                }
                return _eventHandlers;
            }
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// 編集対象を受け取りエディタにセットする
        /// </summary>
        public void InitializeBy(object aSourceObject)
        {
            // A non-KeyStrokeOperation argument throws InvalidCastException here. A null argument
            // passes the cast but throws NullReferenceException at CreateHotKey below.
            KeyStrokeOperation aOperation = (KeyStrokeOperation)aSourceObject;

            _operation = aOperation;

            // Each call adds another handler. Every handler copies the key state into the
            // operation of the latest call, so operations set by earlier calls are left alone.
            ValueChanged += (o, ea) =>
                 {
                     _operation.IsToggleAltKey = IsPushingAltKey;
                     _operation.IsToggleControlKey = IsPushingControlKey;
                     _operation.IsToggleShiftKey = IsPushingShiftKey;
                     _operation.IsToggleWindowsKey = IsPushingWindowsKey;

                     _operation.Key = PushingKeys;
                 };


            // The box is set up after the handler is attached, so any TextChanged raised by
            // loading the hot key already reaches it.
            this.myInputBox.Initialize(aOperation.CreateHotKey());
        }
        #endregion

        #region インタフェース実装
        [Obsolete("このメンバは動作が保証されていません。",true)]
        public object BuildData()
        {
            // Always throws; the Obsolete attribute with error set to true makes any compiled call
            // to it an error.
            throw new NotSupportedException();
        }
        #endregion

        #region パブリックイベント
        /// <summary>
        /// 値変更イベント
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged {

            // Synchronized makes add and remove lock on this instance, so concurrent subscriptions
            // do not interleave.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this.EventHandlers.AddHandler("ValueChanged", value); }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this.EventHandlers.RemoveHandler("ValueChanged", value); }
        }
        #endregion

        #region プロテクトメソッド
        /// <summary>
        /// 値変更イベントを発生させます
        /// </summary>
        protected void OnValueChanged(EventArgs anEventArgs)
        {
            // Uses the same "ValueChanged" key as add and remove. The as-cast yields null when
            // nothing is subscribed, and the event is then skipped.
            EventHandler<EventArgs> aHandler = this.EventHandlers["ValueChanged"] as EventHandler<EventArgs>;

            if (null != aHandler)
            {
                aHandler(this, anEventArgs);
            }
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// Builds a display string from the stored operation's modifiers in the fixed order Alt,
        /// Control, Shift, Windows, followed by the arranged name of aKey. For example, Control and
        /// Shift with A give "Control + Shift + " plus the arranged A.
        /// </summary>
        private void updateText(Keys aKey)
        {
            StringBuilder aBuilder = new StringBuilder();

            if (this.Operation.IsToggleAltKey)
            {
                aBuilder.Append("Alt + ");
            }

            if (this.Operation.IsToggleControlKey)
            {
                aBuilder.Append("Control + ");
            }

            if (this.Operation.IsToggleShiftKey)
            {
                aBuilder.Append("Shift + ");
            }

            if (this.Operation.IsToggleWindowsKey)
            {
                aBuilder.Append("Windows + ");
            }

            // The key name is left out when the stored key is itself a left or right Control,
            // Shift or Alt (LMenu/RMenu) key. Then only the modifier prefixes remain.
            if (this.Operation.Key != Keys.LControlKey &&
                this.Operation.Key != Keys.RControlKey &&
                this.Operation.Key != Keys.LShiftKey &&
                this.Operation.Key != Keys.RShiftKey &&
                this.Operation.Key != Keys.LMenu &&
                this.Operation.Key != Keys.RMenu)
            {
                aBuilder.Append(KeysUtility.Arrange(aKey));
            }

        }
        #endregion
    }
}
