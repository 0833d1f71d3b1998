/*
 * Edits the wait time, in milliseconds, of a WaitOperation in a spin box. Changes in the spin box
 * are relayed through OnValueChanged into this control's own ValueChanged event, whose delegates
 * are kept in a lazily created EventHandlerList under the key "ValueChanged". InitializeBy loads
 * the operation's value and then subscribes a handler that writes every later change straight back
 * to that operation, so no separate save call is involved. BuildData is marked obsolete as an
 * error and throws NotSupportedException.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.UI;

namespace Velvotec.Applications.Aqulina.Operations
{
    /// <summary>
    /// エディタにて WaitOperation の待ち時間を編集するコントロールです。
    /// </summary>
    public class WaitOperationEditor : UserControl, IEditor
    {
        #region メンバ
        /// <summary>
        /// Holds the ValueChanged delegates; it stays null until first reached through
        /// EventHandlers.
        /// </summary>
        private EventHandlerList _eventHandlers;
        #endregion

        #region コンストラクタ
        public WaitOperationEditor()
        {
            InitializeComponent();

            // Each spin box change is raised again as this control's ValueChanged, with this
            // control as sender and EventArgs.Empty as arguments.
            myWaitMillisecondNumericUpDown.ValueChanged += delegate(object sender, EventArgs e)
            {
                OnValueChanged(EventArgs.Empty);
            };
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 入力されている待ち時間(ミリ秒)を取得します。
        /// </summary>
        public int WaitMillisecond
        {
            get
            {
                // The spin box allows 0 to 600,000 with no decimal places set, so the cast to int
                // cannot overflow; loading a value outside that range in InitializeBy throws from
                // NumericUpDown.
                return (int)myWaitMillisecondNumericUpDown.Value;
            }
        }

        private EventHandlerList EventHandlers
        {
            get
            {
                // The list is created on first use, so a control that never gets a subscriber
                // never allocates it.
                if (_eventHandlers == null)
                {
                    _eventHandlers = new EventHandlerList();
                }
                return _eventHandlers;
            }
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// 編集対象の WaitOperation を受け取ります。以後の編集はその操作の WaitMillisecond へ書き戻されます。
        /// </summary>
        public void InitializeBy(object aSourceObject)
        {
            // Any other type throws InvalidCastException here.
            WaitOperation operation = (WaitOperation)aSourceObject;

            // The value is set before the handler is attached, so loading it does not write back.
            myWaitMillisecondNumericUpDown.Value = operation.WaitMillisecond;

            // Handlers from earlier calls are not removed, so every operation passed in keeps
            // receiving later values.
            ValueChanged += delegate
            {
                operation.WaitMillisecond = WaitMillisecond;
            };
        }
        #endregion

        #region インタフェース実装
        /// <summary>
        /// Error-level Obsolete blocks direct compiled calls, but a call through an IEditor
        /// reference still compiles and reaches the throw.
        /// </summary>
        [Obsolete("このメンバは動作が保証されていません。", true)]
        public object BuildData()
        {
            throw new NotSupportedException();
        }
        #endregion

        #region イベント
        /// <summary>
        /// 値変更イベントを発生させます。
        /// </summary>
        protected void OnValueChanged(EventArgs anEventArgs)
        {
            (EventHandlers["ValueChanged"] as EventHandler<EventArgs>)?.Invoke(this, anEventArgs);
        }

        /// <summary>
        /// 値変更イベント
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged
        {
            // Synchronized locks on this instance, so concurrent add and remove calls do not race
            // on the list or its lazy creation.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { EventHandlers.AddHandler("ValueChanged", value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { EventHandlers.RemoveHandler("ValueChanged", value); }
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード
        private IContainer components = null;
        private Label myWaitMillisecondLabel;
        private NumericUpDown myWaitMillisecondNumericUpDown;
        private Label myUnitLabel;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.myWaitMillisecondLabel = new System.Windows.Forms.Label();
            this.myWaitMillisecondNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.myUnitLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.myWaitMillisecondNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // myWaitMillisecondLabel
            // 
            this.myWaitMillisecondLabel.AutoSize = true;
            this.myWaitMillisecondLabel.Location = new System.Drawing.Point(4, 10);
            this.myWaitMillisecondLabel.Name = "myWaitMillisecondLabel";
            this.myWaitMillisecondLabel.Size = new System.Drawing.Size(53, 12);
            this.myWaitMillisecondLabel.TabIndex = 0;
            this.myWaitMillisecondLabel.Text = "待ち時間";
            // 
            // myWaitMillisecondNumericUpDown
            // 
            this.myWaitMillisecondNumericUpDown.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.myWaitMillisecondNumericUpDown.Location = new System.Drawing.Point(63, 7);
            this.myWaitMillisecondNumericUpDown.Maximum = new decimal(new int[] {
            600000,
            0,
            0,
            0});
            this.myWaitMillisecondNumericUpDown.Name = "myWaitMillisecondNumericUpDown";
            this.myWaitMillisecondNumericUpDown.Size = new System.Drawing.Size(90, 19);
            this.myWaitMillisecondNumericUpDown.TabIndex = 1;
            this.myWaitMillisecondNumericUpDown.ThousandsSeparator = true;
            this.myWaitMillisecondNumericUpDown.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            // 
            // myUnitLabel
            // 
            this.myUnitLabel.AutoSize = true;
            this.myUnitLabel.Location = new System.Drawing.Point(159, 10);
            this.myUnitLabel.Name = "myUnitLabel";
            this.myUnitLabel.Size = new System.Drawing.Size(41, 12);
            this.myUnitLabel.TabIndex = 2;
            this.myUnitLabel.Text = "ミリ秒";
            // 
            // WaitOperationEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myUnitLabel);
            this.Controls.Add(this.myWaitMillisecondNumericUpDown);
            this.Controls.Add(this.myWaitMillisecondLabel);
            this.Name = "WaitOperationEditor";
            this.Size = new System.Drawing.Size(433, 35);
            ((System.ComponentModel.ISupportInitialize)(this.myWaitMillisecondNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
