/*
 * Wraps one editor control in a bordered frame with a toolbar of up, down and delete buttons and a
 * small symbol image at the top right. A caller passes the editor and image to Set, which docks
 * the editor under the toolbar and sizes the frame to fit both. Button clicks pass from the
 * designer-wired Click handlers through the protected On methods to subscribers kept in a lazily
 * created EventHandlerList under string keys. ValueChanged is stored the same way but is raised
 * only through OnValueChanged. Index exposes the frame's position among its parent's controls so a
 * host can reorder frames.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Velvotec.Applications.Aqulina.UI {
    /// <summary>
    /// オペレーションエディタを囲うコンテナを表します。
    /// </summary>
    public class OperationEditorContainer : UserControl {
        /// <summary>
        /// メソッドやイベントをホスティングするためのリストを表します。
        /// </summary>
        [NonSerialized]
        private EventHandlerList _eventHandlers;

        /// <summary>
        /// Designerが設定するコンテナです。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// myPanel fills this control and holds the toolbar, the editor panel and the symbol image;
        /// myEditorPanel receives the editor passed to Set.
        /// </summary>
        private Panel myPanel;
        private Panel myEditorPanel;
        private ToolStrip myToolStrip;
        private ToolStripButton myUpButton;
        private ToolStripButton myDownButton;
        private ToolStripButton myDeleteButton;
        private PictureBox mySymbolPictureBox;
    
        /// <summary>
        /// <see cref="OperationEditorContainer"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public OperationEditorContainer() {
            InitializeComponent();
        }

        /// <summary>
        /// 親の内部におけるZオーダーを取得または設定します。
        /// </summary>
        public int Index {
            // Returns -1 while the control has no parent, otherwise its position in
            // Parent.Controls, which also decides z-order and docking order among siblings.
            get {
                if (Parent == null) {
                    return -1;
                }
                return Parent.Controls.IndexOf(this);
            }
            // There is no null check here, so the control must already be in a parent's Controls
            // before this is set.
            set {
                Parent.Controls.SetChildIndex(this, value);
            }
        }

        /// <summary>
        /// メソッドやイベントをホスティングするためのリストを取得します。
        /// </summary>
        private EventHandlerList EventHandlers {
            // The list is created on first use, so a container that never gets a subscriber never
            // allocates it.
            get {
                if (_eventHandlers == null) {
                    _eventHandlers = new EventHandlerList();
                }
                return _eventHandlers;
            }
        }

        /// <summary>
        /// アップドロップダウンボタンを表示するかどうかを取得または設定します。
        /// </summary>
        public bool VisibleUpButton {
            get {
                return myUpButton.Visible;
            }
            set {
                myUpButton.Visible = value;
            }
        }

        /// <summary>
        /// ダウンドロップダウンボタンを表示するかどうかを取得または設定します。
        /// </summary>
        public bool VisibleDownButton {
            // InitializeComponent starts the down button hidden, while the up button starts
            // visible.
            get {
                return myDownButton.Visible;
            }
            set {
                myDownButton.Visible = value;
            }
        }

        /// <summary>
        /// ToolStripの高さを取得します。
        /// </summary>
        private int ToolStripHeight {
            [SuppressMessage("Microsoft.Design", "CA1024", Justification = "getter はコストがかかりません。")]
            get {
                return myToolStrip.Height;
            }
        }

        /// <summary>
        /// エディタを設定します。
        /// </summary>
        /// <param name="aControl"><see cref="IEditor"/>を実装したインスタンス。</param>
        /// <param name="aSymbolBitmap">シンボルのビットマップ。</param>
        public void Set(Control aControl, Bitmap aSymbolBitmap) {
            // The cast throws InvalidCastException for a control that does not implement IEditor,
            // before anything is added to the panel.
            IEditor editor = (IEditor) aControl;
            myEditorPanel.Controls.Add((Control) editor);
            mySymbolPictureBox.Image = aSymbolBitmap;
            // Height is read before Dock is set because Fill would resize the control to the panel
            // and lose its own height; a 25-pixel toolbar and a 147-pixel editor give 172, the
            // designer size.
            Height = ToolStripHeight + aControl.Height;
            aControl.Dock = DockStyle.Fill;
        }

        [Obsolete("このメンバは動作が保証されていません。", true)]
        public object BuildData() {
            throw new NotSupportedException();
        }
        /// <summary>
        /// ダウンドロップダウンボタンがクリックされたときに発生します。
        /// </summary>
        /// <param name="anEventArgs"><see cref="EventArgs" />オブジェクトを格納する<see cref="EventArgs" />。</param>
        protected void OnDownButtonClicked(EventArgs anEventArgs) {
            // EventHandlerList matches keys by reference, and identical string literals are
            // interned, so the literal here finds the entry added by the event accessor; the
            // result is null when nobody has subscribed.
            EventHandler<EventArgs> eventHandler = (EventHandler<EventArgs>) EventHandlers["DownButtonClicked"];
            if (eventHandler != null) {
                eventHandler(this, anEventArgs);
            }
        }
        /// <summary>
        /// 削除ボタンがクリックされたときに発生します。
        /// </summary>
        /// <param name="anEventArgs"><see cref="EventArgs" />オブジェクトを格納する<see cref="EventArgs" />。</param>
        protected void OnDeleteButtonClicked(EventArgs anEventArgs) {
            EventHandler<EventArgs> eventHandler = (EventHandler<EventArgs>) EventHandlers["DeleteButtonClicked"];
            if (eventHandler != null) {
                eventHandler(this, anEventArgs);
            }
        }
        /// <summary>
        /// アップドロップダウンボタンがクリックされたときに発生します。
        /// </summary>
        /// <param name="anEventArgs"><see cref="EventArgs" />オブジェクトを格納する<see cref="EventArgs" />。</param>
        protected void OnUpButtonClicked(EventArgs anEventArgs) {
            EventHandler<EventArgs> eventHandler = (EventHandler<EventArgs>) EventHandlers["UpButtonClicked"];
            if (eventHandler != null) {
                eventHandler(this, anEventArgs);
            }
        }

        /// <summary>
        /// Each Click handler, wired in InitializeComponent, forwards the button's EventArgs
        /// unchanged to the matching On method, so every raise goes through one path.
        /// </summary>
        private void myUpButton_Click(object sender, EventArgs e) {
            OnUpButtonClicked(e);
        }
        private void myDeleteButton_Click(object sender, EventArgs e) {
            OnDeleteButtonClicked(e);
        }
        private void myDownButton_Click(object sender, EventArgs e) {
            OnDownButtonClicked(e);
        }

        /// <summary>
        /// 値が変更されたときに発生します。
        /// </summary>
        /// <param name="anEventArgs"><see cref="EventArgs" />オブジェクトを格納する<see cref="EventArgs" />。</param>
        protected void OnValueChanged(EventArgs anEventArgs) {
            EventHandler<EventArgs> eventHandler = (EventHandler<EventArgs>) EventHandlers["ValueChanged"];
            if (eventHandler != null) {
                eventHandler(this, anEventArgs);
            }
        }

        /// <summary>
        /// ダウンドロップダウンボタンがクリックされたときに発生します。
        /// </summary>
        public event EventHandler<EventArgs> DownButtonClicked {
            // Synchronized locks on this instance for both add and remove, so concurrent
            // subscriptions do not interleave; a second handler under the same key is combined
            // with the first.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventHandlers.AddHandler("DownButtonClicked", value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                EventHandlers.RemoveHandler("DownButtonClicked", value);
            }
        }

        /// <summary>
        /// アップドロップダウンボタンがクリックされたときに発生します。
        /// </summary>
        public event EventHandler<EventArgs> UpButtonClicked {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventHandlers.AddHandler("UpButtonClicked", value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                EventHandlers.RemoveHandler("UpButtonClicked", value);
            }
        }

        /// <summary>
        /// 削除ボタンがクリックされたときに発生します。
        /// </summary>
        public event EventHandler<EventArgs> DeleteButtonClicked {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventHandlers.AddHandler("DeleteButtonClicked", value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                EventHandlers.RemoveHandler("DeleteButtonClicked", value);
            }
        }

        /// <summary>
        /// 値が変更されたときに発生します。
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                EventHandlers.AddHandler("ValueChanged", value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                EventHandlers.RemoveHandler("ValueChanged", value);
            }
        }

        /// <summary>
        /// <see cref="T:System.Windows.Forms.Control" />によって使用されているすべてのリソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true。アンマネージ リソースが解放される場合 false。</param>
        protected override void Dispose(bool disposing) {
            // The designer container is disposed only on an explicit Dispose; base.Dispose then
            // disposes the child controls.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The toolbar is added to myPanel last, so it is docked first along the top and
        /// myEditorPanel fills the remaining 147 pixels; the 16-pixel symbol picture sits at x 781
        /// (800 minus 16 minus 3) and is anchored top-right over the toolbar.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationEditorContainer));
            this.myPanel = new System.Windows.Forms.Panel();
            this.mySymbolPictureBox = new System.Windows.Forms.PictureBox();
            this.myEditorPanel = new System.Windows.Forms.Panel();
            this.myToolStrip = new System.Windows.Forms.ToolStrip();
            this.myUpButton = new System.Windows.Forms.ToolStripButton();
            this.myDownButton = new System.Windows.Forms.ToolStripButton();
            this.myDeleteButton = new System.Windows.Forms.ToolStripButton();
            this.myPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mySymbolPictureBox)).BeginInit();
            this.myToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // myPanel
            // 
            this.myPanel.Controls.Add(this.mySymbolPictureBox);
            this.myPanel.Controls.Add(this.myEditorPanel);
            this.myPanel.Controls.Add(this.myToolStrip);
            this.myPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myPanel.Location = new System.Drawing.Point(0, 0);
            this.myPanel.Name = "myPanel";
            this.myPanel.Size = new System.Drawing.Size(800, 172);
            this.myPanel.TabIndex = 0;
            // 
            // mySymbolPictureBox
            // 
            this.mySymbolPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mySymbolPictureBox.Location = new System.Drawing.Point(781, 3);
            this.mySymbolPictureBox.Name = "mySymbolPictureBox";
            this.mySymbolPictureBox.Size = new System.Drawing.Size(16, 16);
            this.mySymbolPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.mySymbolPictureBox.TabIndex = 2;
            this.mySymbolPictureBox.TabStop = false;
            // 
            // myEditorPanel
            // 
            this.myEditorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myEditorPanel.Location = new System.Drawing.Point(0, 25);
            this.myEditorPanel.Name = "myEditorPanel";
            this.myEditorPanel.Size = new System.Drawing.Size(800, 147);
            this.myEditorPanel.TabIndex = 1;
            // 
            // myToolStrip
            // 
            this.myToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myUpButton,
            this.myDownButton,
            this.myDeleteButton});
            this.myToolStrip.Location = new System.Drawing.Point(0, 0);
            this.myToolStrip.Name = "myToolStrip";
            this.myToolStrip.Size = new System.Drawing.Size(800, 25);
            this.myToolStrip.TabIndex = 0;
            this.myToolStrip.Text = "toolStrip1";
            // 
            // myUpButton
            // 
            this.myUpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.myUpButton.Image = ((System.Drawing.Image)(resources.GetObject("myUpButton.Image")));
            this.myUpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myUpButton.Name = "myUpButton";
            this.myUpButton.Size = new System.Drawing.Size(23, 22);
            this.myUpButton.Text = "下へ移動";
            this.myUpButton.Click += new System.EventHandler(this.myUpButton_Click);
            // 
            // myDownButton
            // 
            this.myDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.myDownButton.Image = ((System.Drawing.Image)(resources.GetObject("myDownButton.Image")));
            this.myDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myDownButton.Name = "myDownButton";
            this.myDownButton.Size = new System.Drawing.Size(23, 22);
            this.myDownButton.Text = "上へ移動";
            this.myDownButton.Visible = false;
            this.myDownButton.Click += new System.EventHandler(this.myDownButton_Click);
            // 
            // myDeleteButton
            // 
            this.myDeleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.myDeleteButton.Image = ((System.Drawing.Image)(resources.GetObject("myDeleteButton.Image")));
            this.myDeleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myDeleteButton.Name = "myDeleteButton";
            this.myDeleteButton.Size = new System.Drawing.Size(23, 22);
            this.myDeleteButton.Text = "削除";
            this.myDeleteButton.Click += new System.EventHandler(this.myDeleteButton_Click);
            // 
            // OperationEditorContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.myPanel);
            this.Name = "OperationEditorContainer";
            this.Size = new System.Drawing.Size(800, 172);
            this.myPanel.ResumeLayout(false);
            this.myPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mySymbolPictureBox)).EndInit();
            this.myToolStrip.ResumeLayout(false);
            this.myToolStrip.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
