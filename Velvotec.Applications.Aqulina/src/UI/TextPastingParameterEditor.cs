using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.Macros;
using Velvotec.Libraries.Collections;

namespace Velvotec.Applications.Aqulina.UI
{
    /// <summary>
    /// テキスト貼り付けのパラメータ一覧を編集するコントロールです。パラメータごとに一行、
    /// 名前・マクロ・貼り付け時に入力するかどうか・書式を並べます。
    /// </summary>
    public class TextPastingParameterEditor : UserControl
    {
        #region フィールド
        /// <summary>
        /// 編集中のパラメータです。InitializeBy で受け取った一覧の写しで、受け取った一覧そのものは変更しません。
        /// </summary>
        private List<TextPastingParameter> _parameters = new List<TextPastingParameter>();
        /// <summary>
        /// 行を組み立てている間は true にして、コントロールの変更を編集として扱いません。
        /// </summary>
        private bool _isBuildingRows;
        /// <summary>
        /// 行ごとのコントロール(名前・マクロ・入力の有無・書式)です。
        /// </summary>
        private readonly System.Collections.Generic.List<Control[]> _rows = new System.Collections.Generic.List<Control[]>();
        /// <summary>
        /// Created on first use by EventHandlers; ValueChanged handlers are stored under the key
        /// "ValueChanged".
        /// </summary>
        private EventHandlerList _eventHandlers;
        #endregion

        #region コンストラクタ
        public TextPastingParameterEditor()
        {
            InitializeComponent();
            // Building the rows for the empty list here makes the empty-list hint visible from the
            // start.
            buildRows();
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 編集中のパラメータ一覧を取得します。
        /// </summary>
        public List<TextPastingParameter> Parameters
        {
            get { return _parameters; }
        }

        /// <summary>
        /// 一行の高さです。フォントに合わせて広がります。
        /// </summary>
        private int RowHeight
        {
            // For example, a Font.Height of 12 gives 24, and a Font.Height of 18 gives 28.
            get { return Math.Max(24, Font.Height + 10); }
        }

        private EventHandlerList EventHandlers
        {
            get
            {
                if (_eventHandlers == null)
                {
                    _eventHandlers = new EventHandlerList();
                }
                return _eventHandlers;
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// パラメータ一覧で初期化し、ValueChanged を発生させます。
        /// </summary>
        /// <remarks>
        /// テキストの変更ごとに既定値(マクロなし・書式なし・編集可)のパラメータが渡されるので、
        /// 既定値のままのパラメータは、同じ名前の編集済みパラメータがあればその設定を引き継ぎます。
        /// 保存済みの一覧を読み込む場合は、渡された値がそのまま使われます。
        /// </remarks>
        /// <param name="aParameters">表示するパラメータ一覧です。null は空の一覧として扱います。</param>
        public void InitializeBy(List<TextPastingParameter> aParameters)
        {
            // The old list is kept so that carryOver can look up earlier settings by name after
            // _parameters is replaced.
            var previous = _parameters;
            var parameters = new List<TextPastingParameter>();
            if (aParameters != null)
            {
                foreach (TextPastingParameter parameter in aParameters)
                {
                    parameters.Add(carryOver(parameter, previous));
                }
            }
            // This must be assigned before buildRows, which reads _parameters.
            _parameters = parameters;
            buildRows();
            // This is raised on every call, even when null or an unchanged list is passed.
            OnValueChanged(EventArgs.Empty);
        }

        /// <summary>
        /// 編集結果を、編集中の一覧の写し(List&lt;TextPastingParameter&gt;)として返します。
        /// </summary>
        /// <remarks>
        /// 写しを返すので、受け取った側がその一覧へ Apply しても、このコントロールの一覧は変わりません。
        /// </remarks>
        public object BuildData()
        {
            var result = new List<TextPastingParameter>();
            // This is a shallow copy. applyRow replaces entries instead of changing them, so later
            // edits don't reach a list that was already returned.
            result.AddRange(_parameters);
            return result;
        }

        /// <summary>
        /// Only a parameter whose macro, format and editable flag are all defaults is replaced, and
        /// only by a previous one with the same name. With duplicate names, the first match wins.
        /// The previous object itself is reused.
        /// </summary>
        private static TextPastingParameter carryOver(TextPastingParameter aParameter, List<TextPastingParameter> aPrevious)
        {
            bool isDefault = aParameter.Kind == TextMacroKind.None && aParameter.FormatString.Length == 0 && aParameter.IsEditable;
            if (!isDefault || aPrevious == null)
            {
                return aParameter;
            }
            foreach (TextPastingParameter previous in aPrevious)
            {
                if (previous.Name == aParameter.Name)
                {
                    return previous;
                }
            }
            return aParameter;
        }

        /// <summary>
        /// 一覧の内容で行を作り直します。
        /// </summary>
        private void buildRows()
        {
            _isBuildingRows = true;
            myRowPanel.SuspendLayout();
            try
            {
                // Removing a control from the collection does not dispose it, so each control is
                // disposed here together with its handlers.
                while (myRowPanel.Controls.Count > 0)
                {
                    Control control = myRowPanel.Controls[0];
                    myRowPanel.Controls.RemoveAt(0);
                    control.Dispose();
                }
                _rows.Clear();
                myEmptyLabel.Visible = _parameters.Count == 0;
                for (int i = 0; i < _parameters.Count; i++)
                {
                    addRow(i, _parameters[i]);
                }
                // Layout runs after all rows are added, because the scroll bar check depends on
                // _rows.Count.
                layoutColumns();
            }
            finally
            {
                myRowPanel.ResumeLayout();
                // The flag is reset in finally, because if it stayed true every later edit would
                // be ignored.
                _isBuildingRows = false;
            }
        }

        /// <summary>
        /// フォントが変わると行の高さも変わるので、行を作り直します。
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // myRowPanel is null until InitializeComponent has created it.
            if (myRowPanel != null)
            {
                buildRows();
            }
        }

        private void myRowPanel_Resize(object sender, EventArgs e)
        {
            layoutColumns();
        }

        /// <summary>
        /// 一行分のコントロールを作ります。位置と幅は layoutColumns で決めます。
        /// </summary>
        private void addRow(int anIndex, TextPastingParameter aParameter)
        {
            var nameLabel = new Label();
            nameLabel.AutoEllipsis = true;
            nameLabel.TextAlign = ContentAlignment.MiddleLeft;
            nameLabel.Text = aParameter.Name;
            // The tooltip shows the whole parameter, because the name label may be cut off with an
            // ellipsis.
            myToolTip.SetToolTip(nameLabel, aParameter.ToString());

            var macroComboBox = new ComboBox();
            macroComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            macroComboBox.DisplayMember = "JapaneseName";
            foreach (ITextMacro macro in TextMacroProvider.Macros)
            {
                macroComboBox.Items.Add(macro);
                // If no macro matches Kind, nothing is selected and applyRow stores
                // TextMacroKind.None. If several match, the last one stays selected.
                if (macro.Kind == aParameter.Kind)
                {
                    macroComboBox.SelectedItem = macro;
                }
            }

            var editableCheckBox = new CheckBox();
            // The check box has a fixed size so that layoutColumns can center it by its own width
            // and height.
            editableCheckBox.Size = new Size(16, 16);
            editableCheckBox.Checked = aParameter.IsEditable;
            myToolTip.SetToolTip(editableCheckBox, "貼り付け時に値を入力して編集します。");

            var formatTextBox = new TextBox();
            formatTextBox.Text = aParameter.FormatString;

            updateMacroState(macroComboBox, formatTextBox);

            // anIndex is captured per row. It stays valid because the rows are rebuilt whenever
            // _parameters is replaced.
            macroComboBox.SelectedIndexChanged += delegate(object sender, EventArgs e)
            {
                if (_isBuildingRows) { return; }
                // 書式に対応したマクロへ切り替えて書式が空なら、そのマクロの既定の書式を入れます。
                var formatMacro = macroComboBox.SelectedItem as IFormatTextMacro;
                if (formatMacro != null && formatMacro.IsSupportStringFormat && formatTextBox.Text.Length == 0)
                {
                    // The flag stops TextChanged from calling applyRow a second time. applyRow
                    // below stores the default format once.
                    _isBuildingRows = true;
                    formatTextBox.Text = formatMacro.DefaultFormatString;
                    _isBuildingRows = false;
                }
                updateMacroState(macroComboBox, formatTextBox);
                applyRow(anIndex, macroComboBox, formatTextBox, editableCheckBox);
            };
            formatTextBox.TextChanged += delegate(object sender, EventArgs e)
            {
                if (_isBuildingRows) { return; }
                applyRow(anIndex, macroComboBox, formatTextBox, editableCheckBox);
            };
            editableCheckBox.CheckedChanged += delegate(object sender, EventArgs e)
            {
                if (_isBuildingRows) { return; }
                applyRow(anIndex, macroComboBox, formatTextBox, editableCheckBox);
            };

            myRowPanel.Controls.Add(nameLabel);
            myRowPanel.Controls.Add(macroComboBox);
            myRowPanel.Controls.Add(editableCheckBox);
            myRowPanel.Controls.Add(formatTextBox);
            // The array order is fixed: layoutColumns reads row[0] to row[3] as name, macro, check
            // box and format.
            _rows.Add(new Control[] { nameLabel, macroComboBox, editableCheckBox, formatTextBox });
        }

        /// <summary>
        /// 列を幅に合わせて並べます。左からパラメータ名・マクロ・入力の有無・書式で、
        /// 書式の欄が残りの幅を使います。見出しも同じ位置へ揃えます。
        /// </summary>
        private void layoutColumns()
        {
            if (myRowPanel == null) { return; }
            // The width leaves room for the vertical scroll bar once the rows overflow, so no
            // horizontal scroll bar appears.
            int rowHeight = RowHeight;
            // The 4 pixels are margin. For example, 8 rows of height 24 need 196 pixels, so a
            // panel 180 pixels high shows a scroll bar.
            bool hasScrollBar = myRowPanel.Height < _rows.Count * rowHeight + 4;
            int width = Math.Max(200, myRowPanel.Width - (hasScrollBar ? SystemInformation.VerticalScrollBarWidth : 0) - 2);
            int editableWidth = Math.Max(24, TextRenderer.MeasureText(myEditableHeaderLabel.Text, Font).Width + 6);
            int nameLeft = 3;
            // Example: with width 345 and editableWidth 30, the name column is 315*24/100 = 75,
            // the macro column is 113, editableLeft is 197, formatLeft is 230 and formatWidth is
            // 112.
            int nameWidth = (width - editableWidth) * 24 / 100;
            int macroLeft = nameLeft + nameWidth + 3;
            int macroWidth = (width - editableWidth) * 36 / 100;
            int editableLeft = macroLeft + macroWidth + 3;
            int formatLeft = editableLeft + editableWidth + 3;
            // The format column is never narrower than 20 pixels, so on a narrow panel the row can
            // be wider than width.
            int formatWidth = Math.Max(20, width - formatLeft - 3);

            myHeaderPanel.Height = Font.Height + 6;
            setBounds(myNameHeaderLabel, nameLeft, 3, nameWidth, Font.Height + 2);
            setBounds(myMacroHeaderLabel, macroLeft, 3, macroWidth, Font.Height + 2);
            setBounds(myEditableHeaderLabel, editableLeft, 3, editableWidth, Font.Height + 2);
            setBounds(myFormatHeaderLabel, formatLeft, 3, formatWidth, Font.Height + 2);

            for (int i = 0; i < _rows.Count; i++)
            {
                // AutoScrollPosition.Y is zero or negative, so adding it keeps rows at their
                // scrolled place when the layout runs again.
                int top = myRowPanel.AutoScrollPosition.Y + i * rowHeight + 2;
                Control[] row = _rows[i];
                setBounds(row[0], nameLeft, top, nameWidth, rowHeight - 4);
                // The combo box and text box keep their own heights. Only the label is stretched
                // to rowHeight - 4.
                setBounds(row[1], macroLeft, top, macroWidth, row[1].Height);
                // The check box is centered horizontally in its column and vertically against the
                // combo box height.
                setBounds(row[2], editableLeft + (editableWidth - row[2].Width) / 2, top + (row[1].Height - row[2].Height) / 2, row[2].Width, row[2].Height);
                setBounds(row[3], formatLeft, top, formatWidth, row[3].Height);
            }
        }

        private static void setBounds(Control aControl, int aLeft, int aTop, int aWidth, int aHeight)
        {
            aControl.SetBounds(aLeft, aTop, aWidth, aHeight);
        }

        /// <summary>
        /// 書式欄は書式指定に対応したマクロのときだけ使えるようにし、マクロの概要をツールチップに出します。
        /// </summary>
        private void updateMacroState(ComboBox aMacroComboBox, TextBox aFormatTextBox)
        {
            var macro = aMacroComboBox.SelectedItem as ITextMacro;
            // A disabled format box keeps its text, and applyRow still stores that text.
            aFormatTextBox.Enabled = macro != null && macro.IsSupportStringFormat;
            myToolTip.SetToolTip(aMacroComboBox, macro == null ? "" : macro.Summary);
        }

        /// <summary>
        /// 行の内容から新しいパラメータを作り、一覧の同じ位置へ差し替えて ValueChanged を発生させます。
        /// </summary>
        private void applyRow(int anIndex, ComboBox aMacroComboBox, TextBox aFormatTextBox, CheckBox anEditableCheckBox)
        {
            // An index outside the current list is ignored and raises no event.
            if (anIndex < 0 || _parameters.Count <= anIndex) { return; }
            var macro = aMacroComboBox.SelectedItem as ITextMacro;
            var kind = macro == null ? TextMacroKind.None : macro.Kind;
            // The name is taken from the current entry, because the row offers no way to edit it.
            _parameters[anIndex] = new TextPastingParameter(_parameters[anIndex].Name, kind, aFormatTextBox.Text, anEditableCheckBox.Checked);
            OnValueChanged(EventArgs.Empty);
        }
        #endregion

        #region イベント
        /// <summary>
        /// ValueChanged イベントを発生させます。
        /// </summary>
        protected void OnValueChanged(EventArgs anEventArgs)
        {
            (EventHandlers["ValueChanged"] as EventHandler<EventArgs>)?.Invoke(this, anEventArgs);
        }

        /// <summary>
        /// パラメータ一覧が変わったときに発生します。
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged
        {
            // With Synchronized, add and remove lock on this instance. Raising the event takes no
            // lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                EventHandlers.AddHandler("ValueChanged", value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                EventHandlers.RemoveHandler("ValueChanged", value);
            }
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード
        private IContainer components;
        private Panel myHeaderPanel;
        private Label myNameHeaderLabel;
        private Label myMacroHeaderLabel;
        private Label myFormatHeaderLabel;
        private Label myEditableHeaderLabel;
        private Panel myRowPanel;
        private Label myEmptyLabel;
        private ToolTip myToolTip;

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
            this.components = new System.ComponentModel.Container();
            this.myHeaderPanel = new System.Windows.Forms.Panel();
            this.myNameHeaderLabel = new System.Windows.Forms.Label();
            this.myMacroHeaderLabel = new System.Windows.Forms.Label();
            this.myFormatHeaderLabel = new System.Windows.Forms.Label();
            this.myEditableHeaderLabel = new System.Windows.Forms.Label();
            this.myRowPanel = new System.Windows.Forms.Panel();
            this.myEmptyLabel = new System.Windows.Forms.Label();
            this.myToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.myHeaderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // myHeaderPanel
            // 
            this.myHeaderPanel.Controls.Add(this.myNameHeaderLabel);
            this.myHeaderPanel.Controls.Add(this.myMacroHeaderLabel);
            this.myHeaderPanel.Controls.Add(this.myFormatHeaderLabel);
            this.myHeaderPanel.Controls.Add(this.myEditableHeaderLabel);
            this.myHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.myHeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.myHeaderPanel.Name = "myHeaderPanel";
            this.myHeaderPanel.Size = new System.Drawing.Size(347, 20);
            this.myHeaderPanel.TabIndex = 0;
            // 
            // myNameHeaderLabel
            // 
            this.myNameHeaderLabel.Location = new System.Drawing.Point(3, 4);
            this.myNameHeaderLabel.Name = "myNameHeaderLabel";
            this.myNameHeaderLabel.Size = new System.Drawing.Size(80, 14);
            this.myNameHeaderLabel.TabIndex = 0;
            this.myNameHeaderLabel.Text = "パラメータ";
            // 
            // myMacroHeaderLabel
            // 
            this.myMacroHeaderLabel.Location = new System.Drawing.Point(86, 4);
            this.myMacroHeaderLabel.Name = "myMacroHeaderLabel";
            this.myMacroHeaderLabel.Size = new System.Drawing.Size(120, 14);
            this.myMacroHeaderLabel.TabIndex = 1;
            this.myMacroHeaderLabel.Text = "マクロ";
            // 
            // myFormatHeaderLabel
            // 
            this.myFormatHeaderLabel.Location = new System.Drawing.Point(249, 4);
            this.myFormatHeaderLabel.Name = "myFormatHeaderLabel";
            this.myFormatHeaderLabel.Size = new System.Drawing.Size(96, 14);
            this.myFormatHeaderLabel.TabIndex = 2;
            this.myFormatHeaderLabel.Text = "書式";
            // 
            // myEditableHeaderLabel
            // 
            this.myEditableHeaderLabel.Location = new System.Drawing.Point(209, 4);
            this.myEditableHeaderLabel.Name = "myEditableHeaderLabel";
            this.myEditableHeaderLabel.Size = new System.Drawing.Size(37, 14);
            this.myEditableHeaderLabel.TabIndex = 3;
            this.myEditableHeaderLabel.Text = "入力";
            // 
            // myRowPanel
            // 
            this.myRowPanel.AutoScroll = true;
            this.myRowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myRowPanel.Location = new System.Drawing.Point(0, 20);
            this.myRowPanel.Name = "myRowPanel";
            this.myRowPanel.Size = new System.Drawing.Size(347, 180);
            this.myRowPanel.TabIndex = 1;
            this.myRowPanel.Resize += new System.EventHandler(this.myRowPanel_Resize);
            // 
            // myEmptyLabel
            // 
            this.myEmptyLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.myEmptyLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.myEmptyLabel.Location = new System.Drawing.Point(0, 164);
            this.myEmptyLabel.Name = "myEmptyLabel";
            this.myEmptyLabel.Size = new System.Drawing.Size(347, 36);
            this.myEmptyLabel.TabIndex = 2;
            this.myEmptyLabel.Text = "テキスト中の $名前$ がパラメータになります。\r\n例: $sel$ (選択文字列)、$cb$ (クリップボード)";
            // 
            // TextPastingParameterEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myRowPanel);
            this.Controls.Add(this.myEmptyLabel);
            this.Controls.Add(this.myHeaderPanel);
            this.Name = "TextPastingParameterEditor";
            this.Size = new System.Drawing.Size(347, 200);
            this.myHeaderPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
