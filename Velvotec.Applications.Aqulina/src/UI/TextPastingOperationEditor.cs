/*
 * Edits a text-pasting operation with a multiline text box on the left and a parameter editor on
 * the right, separated by a splitter. Every text change rescans the text for names wrapped in '$',
 * reloads the parameter editor with one new parameter per name, then stores the text and raises
 * ValueChanged. Edits made in the parameter editor flow back into Parameters and also raise
 * ValueChanged. InitializeBy loads an operation into both child controls, and callers read the
 * results through Text and Parameters because BuildData cannot be used.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries;
using Velvotec.Libraries.Collections;
using Velvotec.Libraries.Text;

#endregion

namespace Velvotec.Applications.Aqulina.UI
{
    /// <summary>
    ///     テキスト貼り付け演算を扱うコントロール
    /// </summary>
    [Serializable]
    public class TextPastingOperationEditor : UserControl, IEditor
    {
        /// <summary>
        /// The handler added in InitializeBy replaces this list wholesale, while the constructor's
        /// handler updates it in place, so a reference taken from Parameters earlier may not be the
        /// one that later edits reach.
        /// </summary>
        List<TextPastingParameter> _parameters = new List<TextPastingParameter>();
        /// <summary>
        /// Copy of the box text kept by the TextChanged handler; it stays empty until the first
        /// text change.
        /// </summary>
        string _text = "";
        #region 関数
        /// <summary>
        /// インスタンスを生成する
        /// </summary>
        public TextPastingOperationEditor()
        {
            InitializeComponent();

            // Registered before the handler below, so on each text change the parameter editor is
            // rebuilt before _text is updated and ValueChanged is raised.
            myTextBox.TextChanged += myTextBoxOnTextChanged;

            myTextBox.TextChanged += delegate(object sender, EventArgs e)
                                     {
													_text = myTextBox.Text;
													OnValueChanged(EventArgs.Empty);
											    };
			myTextPastingParameterEditor.ValueChanged += delegate(object sender, EventArgs e)
									                 {
									                     Parameters.Apply(myTextPastingParameterEditor.Parameters);
														OnValueChanged(EventArgs.Empty);
									                 };
            myTextBox.Font = Manager.Settings.OperationTreeEditorFont;
            myTextPastingParameterEditor.Font = Manager.Settings.OperationTreeEditorFont;
            // This later assignment wins, so the parameter editor uses a fixed 10-point font
            // rather than the configured one.
            myTextPastingParameterEditor.Font = new Font("MS UI Gothic", 10);
        }

		/// <summary>
		/// 演算に含まれているテキストを取得する
		/// </summary>
		public string Text
		{
			// Hides Control.Text and returns the stored copy rather than the text of this control
			// itself.
			get{ return _text; }
		}


		/// <summary>
		/// パラメータを取得する
		/// </summary>
		public List<TextPastingParameter> Parameters
		{
			get{ return _parameters; }
		}

		/// <summary>
		/// EventHandlerList のインスタンスを取得する
		/// </summary>
		private EventHandlerList EventHandlers
		{
			get
			{
				// The list is created on first use, and because the field is NonSerialized it is
				// null after deserialization and gets rebuilt here.
				if(_eventHandlers == null)
				{
					_eventHandlers = new EventHandlerList();
				}
				return _eventHandlers;
			}
		}
		#endregion

		#region IEditor メンバ

		/// <summary>
		/// 設定対象によって初期化する
		/// </summary>
		/// <param name="aSourceObject">設定対象</param>
		public void InitializeBy(object aSourceObject)
		{
			// A direct cast, so any other kind of object throws InvalidCastException before
			// anything is changed.
			TextPastingOperation sourceObject = (TextPastingOperation) aSourceObject;
			// Each call adds one more handler, which replaces _parameters with the editor's built
			// list and resyncs _text.
			myTextPastingParameterEditor.ValueChanged += delegate(object sender, EventArgs e)
									                 {
									                     _parameters = (List<TextPastingParameter>) myTextPastingParameterEditor.BuildData();
									                     _text = myTextBox.Text;
									                     OnValueChanged(EventArgs.Empty);
									                 };
			// Setting the text raises TextChanged when it differs, which regenerates parameters
			// from the '$' names; the next line then overwrites the parameter editor with the
			// operation's stored parameters.
			myTextBox.Text = sourceObject.Text;
			myTextPastingParameterEditor.InitializeBy(sourceObject.Parameters);
		}

		/// <summary>
		/// 編集結果を取得する
		/// </summary>
		/// <returns>編集結果</returns>
		[Obsolete("このメンバは動作が保証されていません。", true)]
        public object BuildData()
        {
            // The Obsolete attribute is marked as an error, so calls to this method do not
            // compile.
            throw new NotSupportedException();
        }

        private void myTextBoxOnTextChanged(object sender, EventArgs args)
        {
            List<TextPastingParameter> parameters = new List<TextPastingParameter>();
            // Each line is scanned on its own, so a name cannot span a line break. For example,
            // "Hi $name$ and $$" adds one parameter named name and skips the empty pair, while
            // "$a$ $a$" adds two parameters both named a because nothing removes duplicates.
            foreach (string aLine in myTextBox.Text.Lines())
            {
                CharacterVisitor visitor = new CharacterVisitor(aLine);
                StringBuilder builder = new StringBuilder();
                do
                {
                    visitor.MoveTo('$');
                    if (!visitor.HasNext)
                    {
                        break;
                    }
                    do
                    {
                        visitor.MoveNext();
                        if (visitor.Current != '$')
                        {
                            builder.Append(visitor.Current);
                        }
                        else
                            //次の文字も '$' であるか、最後が '$' で終わっているならば
                            if ((visitor.Current == '$') || (!visitor.HasNext))
                            {
                                // An empty or whitespace-only name yields no parameter, and the
                                // inner loop ends without resetting builder.
                                if (builder.ToString().IsEmptyByTrimmed())
                                {
                                    break;
                                }
                                parameters.Add(new TextPastingParameter(builder.ToString(),
                                                                        Macros.TextMacroKind.None, "", true));
                                builder = new StringBuilder();
                                if (!visitor.HasNext)
                                {
                                    break;
                                }
                                // Steps past the closing '$' so the outer MoveTo does not take it
                                // as the opening of another name.
                                visitor.MoveNext();
                                break;
                            }
                    } while (visitor.HasNext);
                } while (visitor.HasNext);
            }
            // Hands the freshly built list, with default settings for every name, to the parameter
            // editor, replacing whatever it showed before.
            myTextPastingParameterEditor.InitializeBy(parameters);
        }

        /// <summary>
        /// ValueChanged イベントを発生させる
        /// </summary>
        /// <param name="anEventArgs">引数</param>
        protected void OnValueChanged(EventArgs anEventArgs)
        {
            // EventHandlerList matches keys by reference, and both places use the same interned
            // literal, so the lookup finds the handler; it returns null when nothing is
            // subscribed.
            EventHandler<EventArgs> eventHandler = EventHandlers["ValueChanged"] as EventHandler<EventArgs>;
            if (eventHandler != null)
            {
                eventHandler(this, anEventArgs);
            }
        }

        /// <summary>
        /// 値の変更時に発生する
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged
        {
			// Synchronized locks on this instance while a handler is added or removed.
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

		[NonSerialized]
		private EventHandlerList _eventHandlers;
		#endregion

		#region IDisposable メンバ

		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so this null check keeps Dispose from
			// throwing.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region デザイナで生成されたコード
		private IContainer components;
		private TextPastingParameterEditor myTextPastingParameterEditor;
		private Panel myPanel;
		private Splitter mySplitter;
		private TextBox myTextBox;

		/// <summary>
		/// Docking follows reverse add order: the parameter editor docks right first (318 to 665,
		/// 347 wide), then the splitter beside it (315 to 318), and the text box fills the
		/// remaining 0 to 315.
		/// </summary>
		private void InitializeComponent()
		{
			this.myPanel = new System.Windows.Forms.Panel();
			this.myTextBox = new System.Windows.Forms.TextBox();
			this.mySplitter = new System.Windows.Forms.Splitter();
			this.myTextPastingParameterEditor = new Velvotec.Applications.Aqulina.UI.TextPastingParameterEditor();
			this.myPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// myPanel
			// 
			this.myPanel.AutoScroll = true;
			this.myPanel.Controls.Add(this.myTextBox);
			this.myPanel.Controls.Add(this.mySplitter);
			this.myPanel.Controls.Add(this.myTextPastingParameterEditor);
			this.myPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myPanel.Location = new System.Drawing.Point(0, 0);
			this.myPanel.Name = "myPanel";
			this.myPanel.Size = new System.Drawing.Size(665, 200);
			this.myPanel.TabIndex = 3;
			// 
			// myTextBox
			// 
			this.myTextBox.AcceptsReturn = true;
			this.myTextBox.AcceptsTab = true;
			this.myTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myTextBox.Location = new System.Drawing.Point(0, 0);
			this.myTextBox.Multiline = true;
			this.myTextBox.Name = "myTextBox";
			this.myTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.myTextBox.Size = new System.Drawing.Size(315, 200);
			this.myTextBox.TabIndex = 1;
			// 
			// mySplitter
			// 
			this.mySplitter.Dock = System.Windows.Forms.DockStyle.Right;
			this.mySplitter.Location = new System.Drawing.Point(315, 0);
			this.mySplitter.Name = "mySplitter";
			this.mySplitter.Size = new System.Drawing.Size(3, 200);
			this.mySplitter.TabIndex = 3;
			this.mySplitter.TabStop = false;
			// 
			// myTextPastingParameterEditor
			// 
			this.myTextPastingParameterEditor.AutoScroll = true;
			this.myTextPastingParameterEditor.Dock = System.Windows.Forms.DockStyle.Right;
			this.myTextPastingParameterEditor.Location = new System.Drawing.Point(318, 0);
			this.myTextPastingParameterEditor.Name = "myTextPastingParameterEditor";
			this.myTextPastingParameterEditor.Size = new System.Drawing.Size(347, 200);
			this.myTextPastingParameterEditor.TabIndex = 2;
			// 
			// TextPastingOperationEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.myPanel);
			this.Name = "TextPastingOperationEditor";
			this.Size = new System.Drawing.Size(665, 200);
			this.myPanel.ResumeLayout(false);
			this.myPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
    }
}
