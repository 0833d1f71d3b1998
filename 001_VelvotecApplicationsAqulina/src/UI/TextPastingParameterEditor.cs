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
    /// 名前・マクロ・書式・編集可否を並べます。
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
        private EventHandlerList _eventHanders;
        #endregion

        #region コンストラクタ
        public TextPastingParameterEditor()
        {
            InitializeComponent();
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
            get { return Math.Max(24, Font.Height + 10); }
        }

        private EventHandlerList EventHandlers
        {
            get
            {
                if (_eventHanders == null)
                {
                    _eventHanders = new EventHandlerList();
                }
                return _eventHanders;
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
            var previous = _parameters;
            var parameters = new List<TextPastingParameter>();
            if (aParameters != null)
            {
                foreach (TextPastingParameter parameter in aParameters)
                {
                    parameters.Add(carryOver(parameter, previous));
                }
            }
            _parameters = parameters;
            buildRows();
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
            result.AddRange(_parameters);
            return result;
        }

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
                while (myRowPanel.Controls.Count > 0)
                {
                    Control control = myRowPanel.Controls[0];
                    myRowPanel.Controls.RemoveAt(0);
                    control.Dispose();
                }
                myEmptyLabel.Visible = _parameters.Count == 0;
                for (int i = 0; i < _parameters.Count; i++)
                {
                    addRow(i, _parameters[i]);
                }
            }
            finally
            {
                myRowPanel.ResumeLayout();
                _isBuildingRows = false;
            }
        }

        /// <summary>
        /// フォントが変わると見出しが拡大縮小されるので、行も作り直して見出しの位置へ揃えます。
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (myRowPanel != null)
            {
                buildRows();
            }
        }

        /// <summary>
        /// 一行分のコントロールを作ります。各列の位置と幅は見出しのラベルに揃えます。
        /// </summary>
        private void addRow(int anIndex, TextPastingParameter aParameter)
        {
            int top = anIndex * RowHeight + 2;

            var nameLabel = new Label();
            nameLabel.AutoEllipsis = true;
            nameLabel.Location = new Point(myNameHeaderLabel.Left, top + 3);
            nameLabel.Size = new Size(myNameHeaderLabel.Width, RowHeight - 6);
            nameLabel.Text = aParameter.Name;
            myToolTip.SetToolTip(nameLabel, aParameter.ToString());

            var macroComboBox = new ComboBox();
            macroComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            macroComboBox.DisplayMember = "JapaneseName";
            macroComboBox.Location = new Point(myMacroHeaderLabel.Left, top);
            macroComboBox.Width = myMacroHeaderLabel.Width;
            foreach (ITextMacro macro in TextMacroProvider.Macros)
            {
                macroComboBox.Items.Add(macro);
                if (macro.Kind == aParameter.Kind)
                {
                    macroComboBox.SelectedItem = macro;
                }
            }

            var formatTextBox = new TextBox();
            formatTextBox.Location = new Point(myFormatHeaderLabel.Left, top);
            formatTextBox.Width = myFormatHeaderLabel.Width;
            formatTextBox.Text = aParameter.FormatString;

            var editableCheckBox = new CheckBox();
            editableCheckBox.Location = new Point(myEditableHeaderLabel.Left + 5, top + 2);
            editableCheckBox.Size = new Size(16, 16);
            editableCheckBox.Checked = aParameter.IsEditable;
            myToolTip.SetToolTip(editableCheckBox, "貼り付け時に値を入力して編集します。");

            updateMacroState(macroComboBox, formatTextBox);

            macroComboBox.SelectedIndexChanged += delegate(object sender, EventArgs e)
            {
                if (_isBuildingRows) { return; }
                // 書式に対応したマクロへ切り替えて書式が空なら、そのマクロの既定の書式を入れます。
                var formatMacro = macroComboBox.SelectedItem as IFormatTextMacro;
                if (formatMacro != null && formatMacro.IsSupportStringFormat && formatTextBox.Text.Length == 0)
                {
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
            myRowPanel.Controls.Add(formatTextBox);
            myRowPanel.Controls.Add(editableCheckBox);
        }

        /// <summary>
        /// 書式欄は書式指定に対応したマクロのときだけ使えるようにし、マクロの概要をツールチップに出します。
        /// </summary>
        private void updateMacroState(ComboBox aMacroComboBox, TextBox aFormatTextBox)
        {
            var macro = aMacroComboBox.SelectedItem as ITextMacro;
            aFormatTextBox.Enabled = macro != null && macro.IsSupportStringFormat;
            myToolTip.SetToolTip(aMacroComboBox, macro == null ? "" : macro.Summary);
        }

        /// <summary>
        /// 行の内容から新しいパラメータを作り、一覧の同じ位置へ差し替えて ValueChanged を発生させます。
        /// </summary>
        private void applyRow(int anIndex, ComboBox aMacroComboBox, TextBox aFormatTextBox, CheckBox anEditableCheckBox)
        {
            if (anIndex < 0 || _parameters.Count <= anIndex) { return; }
            var macro = aMacroComboBox.SelectedItem as ITextMacro;
            var kind = macro == null ? TextMacroKind.None : macro.Kind;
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
            this.myFormatHeaderLabel.Location = new System.Drawing.Point(209, 4);
            this.myFormatHeaderLabel.Name = "myFormatHeaderLabel";
            this.myFormatHeaderLabel.Size = new System.Drawing.Size(96, 14);
            this.myFormatHeaderLabel.TabIndex = 2;
            this.myFormatHeaderLabel.Text = "書式";
            // 
            // myEditableHeaderLabel
            // 
            this.myEditableHeaderLabel.Location = new System.Drawing.Point(305, 4);
            this.myEditableHeaderLabel.Name = "myEditableHeaderLabel";
            this.myEditableHeaderLabel.Size = new System.Drawing.Size(40, 14);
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
