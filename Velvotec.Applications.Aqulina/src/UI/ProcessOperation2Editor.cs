/*
 * A WinForms user control edits the settings for launching a process: an executable path, an
 * argument string, a working directory, a window style and a URL-encode flag. InitializeBy copies
 * a ProcessOperation2's values into the controls, and callers read them back through the read-only
 * properties. Each control's change event is routed into one ValueChanged event, whose handlers
 * are kept in a lazily created EventHandlerList under the key "ValueChanged". The two "..."
 * buttons open file and folder dialogs. Both dialogs start in the directory of the current
 * executable path and fall back to Program Files.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Windows.APIs.Shell32;
using Velvotec.Libraries;
using Velvotec.Libraries.UI;
using Velvotec.Applications.Aqulina.Core;

namespace Velvotec.Applications.Aqulina.UI
{
	/// <summary>
	/// ProcessOperation2に対する情報を編集するエディタです。
	/// </summary>
	public class ProcessOperation2Editor : UserControl, IEditor
	{
		/// <summary>
		/// Not serialized, so after deserialization this is null; the EventHandlers getter
		/// recreates the list on first use.
		/// </summary>
		[NonSerialized]
		private EventHandlerList _eventHandlers;
		private IContainer components;
		private Label myFilePathLabel;
		private TextBox myFilePathTextBox;
		private Label myArgumentLabel;
		private TextBox myArgumentTextBox;
		private Button myFilePathButton;
		private ComboBox myWindowStyleComboBox;
		private Label myWindowStyleLabel;
		private System.Windows.Forms.CheckBox myUrlEncodeCheckBox;

		/// <summary>
		///     インスタンスを初期化します。
		/// </summary>
		public ProcessOperation2Editor()
		{
			// InitializeComponent has to run first, because the handler wiring below dereferences
			// the controls it creates, including myWorkDirectoryTextBox, which is declared in the
			// designer region.
			InitializeComponent();

			// Every field feeds the one ValueChanged event, so InitializeBy and the browse buttons
			// also raise it whenever they change a value.
			this.myFilePathTextBox.TextChanged += delegate { OnValueChanged(EventArgs.Empty); };
			this.myArgumentTextBox.TextChanged += delegate { OnValueChanged(EventArgs.Empty); };


			this.myWindowStyleComboBox.SelectedIndexChanged += delegate { OnValueChanged(EventArgs.Empty); };
			this.myUrlEncodeCheckBox.CheckedChanged += delegate { OnValueChanged(EventArgs.Empty); };
			this.myWorkDirectoryTextBox.TextChanged += delegate { OnValueChanged(EventArgs.Empty); };

			this.myWindowStyleComboBox.Items.AddRange(new string[] { "最大化",
																	 "通常",
																	 "最小化",
																	 "隠す" });
			// The combo box is a DropDownList, so this text can only select an item because the
			// four items were added just above. Keep this step after AddRange.
			this.myWindowStyleComboBox.Text = "通常";
		}

		/// <summary>
		///		起動するファイル名
		/// </summary>
		public string FilePath
		{
			get { return this.myFilePathTextBox.Text; }
		}

		/// <summary>
		///		引数
		/// </summary>
		public string Argument
		{
			get { return this.myArgumentTextBox.Text; }
		}

		/// <summary>
		///		作業パス
		/// </summary>
		public string WorkDirectoryPath
		{
			get { return this.myWorkDirectoryTextBox.Text; }
		}

		/// <summary>
		///		ProcessWindowStyle
		/// </summary>
		public ProcessWindowStyle WindowStyle
		{
			get
			{
				// The conversion is driven by the combo box's displayed text rather than its
				// index. Reordering the four items changes nothing here, but renaming one changes
				// the string passed to ProcessOperation2.CreateWindowStyle.
				return ProcessOperation2.CreateWindowStyle(this.myWindowStyleComboBox.Text);
			}
		}

		/// <summary>
		///		URLエンコードするかどうか
		/// </summary>
		public bool EnabledUrlEncode
		{
			get
			{
				return this.myUrlEncodeCheckBox.Checked;
			}
		}

		private EventHandlerList EventHandlers
		{
			get
			{
				if (this._eventHandlers == null)
				{
					this._eventHandlers = new EventHandlerList();
				}

				return this._eventHandlers;
			}
		}

		#region IEditor メンバ

		/// <summary>
		///		aSourceObject に指定されたインスタンスの情報で初期化します。
		/// </summary>
		/// <param name="aSourceObject">ProcessOperation2type のインスタンス</param>
		public void InitializeBy(object aSourceObject)
		{
			// 渡されたインスタンスを ProcessOperation2Type にキャストする
			ProcessOperation2 aProcessOperation2 = (ProcessOperation2)aSourceObject;

			// 値で初期化する。
			this.myFilePathTextBox.Text = aProcessOperation2.FilePath;
			this.myArgumentTextBox.Text = aProcessOperation2.ArgumentString;
			// WindowStyleJapaneseName has to equal one of the four item strings, since a
			// DropDownList can only show a listed item.
			this.myWindowStyleComboBox.Text = aProcessOperation2.WindowStyleJapaneseName;
			// TextChanged and CheckedChanged fire only when a value actually differs. So
			// InitializeBy raises ValueChanged once for each control it changes, and not at all
			// when every control already holds the source's value.
			this.myUrlEncodeCheckBox.Checked = aProcessOperation2.IsValiableUrlEncode;
			this.myWorkDirectoryTextBox.Text = aProcessOperation2.WorkDirectoryPath;
		}

		/// <summary>
		///		編集エリアの情報に基づいて ProcessOperation2 を構築します。
		///		このメンバは動作を保証していません。
		/// </summary>
		[Obsolete("このメンバは動作が保証されていません。", true)]
		public object BuildData()
		{
			// The Obsolete attribute with error set to true turns any compiled call into a build
			// error, so the edited values can only be taken through the read-only properties.
			throw new NotSupportedException();
		}

		/// <summary>
		///		値が変更されたことを通知するイベントを発生させます。
		/// </summary>
		protected void OnValueChanged(EventArgs anEventArgs)
		{
			// The key must match the one used in the event's add and remove accessors, or no
			// handler is ever found.
			EventHandler<EventArgs> aHandler = this.EventHandlers["ValueChanged"] as EventHandler<EventArgs>;

			// The EventHandlerList indexer yields null when nothing has been added under the key,
			// so this check covers the case where no subscriber exists yet.
			if (aHandler != null)
			{
				aHandler(this, anEventArgs);
			}
		}

		private void myFilePathButton_Click(object sender, System.EventArgs e)
		{
			using OpenFileDialog aFileDialog = new OpenFileDialog();
			// The single "*.*" filter lets any file be chosen, not just executables.
			aFileDialog.Filter = "全てのファイル(*.*)|*.*";

			string aInitialFilePath = this.myFilePathTextBox.Text;
			string aInitialDirectoryPath = "";

			try
			{
				// GetDirectoryName throws on an empty path or invalid characters, and the catch
				// then falls back to Program Files. For "C:\Tools\app.exe" it yields "C:\Tools".
				aInitialDirectoryPath = Path.GetDirectoryName(aInitialFilePath);

				// For a root path such as "C:\", GetDirectoryName returns null without throwing.
				// Directory.Exists(null) is false, so that case also lands in the Program Files
				// branch.
				if (Directory.Exists(aInitialDirectoryPath))
				{
					aFileDialog.InitialDirectory = aInitialDirectoryPath;
				}
				else
				{
					aFileDialog.InitialDirectory = Velvotec.Libraries.IO.Directory.GetSpecialDirectory(SpecialFolderKind.CSIDL_PROGRAM_FILES);
				}
			}
			catch
			{
				aFileDialog.InitialDirectory = Velvotec.Libraries.IO.Directory.GetSpecialDirectory(SpecialFolderKind.CSIDL_PROGRAM_FILES);
			}

			DialogResult aResult = aFileDialog.ShowDialog();

			// Any result other than Cancel takes the chosen path, and setting the text raises
			// ValueChanged.
			if (aResult == DialogResult.Cancel)
			{
				return;
			}

			// FileName holds the full path of the chosen file, and it replaces whatever was typed.
			this.myFilePathTextBox.Text = aFileDialog.FileName;
		}

		private void myWorkDirectoryPathDialogButton_Click(object sender, System.EventArgs e)
		{
			using FolderBrowserDialog aFolderDialog = new FolderBrowserDialog();
			// The user can create the working directory from inside the dialog.
			aFolderDialog.ShowNewFolderButton = true;

			// The starting folder comes from the executable path box, not from the work directory
			// box.
			string aInitialFilePath = this.myFilePathTextBox.Text;
			string aInitialDirectoryPath = "";

			try
			{
				aInitialDirectoryPath = Path.GetDirectoryName(aInitialFilePath);

				// When the executable's folder exists, the dialog opens with it preselected. For
				// example, "C:\Tools\app.exe" preselects "C:\Tools".
				if (Directory.Exists(aInitialDirectoryPath))
				{
					aFolderDialog.SelectedPath = aInitialDirectoryPath;
				}
				else
				{
					aFolderDialog.SelectedPath = Velvotec.Libraries.IO.Directory.GetSpecialDirectory(SpecialFolderKind.CSIDL_PROGRAM_FILES);
				}
			}
			catch
			{
				aFolderDialog.SelectedPath =
				  Velvotec.Libraries.IO.Directory.GetSpecialDirectory(SpecialFolderKind.CSIDL_PROGRAM_FILES);
			}

			DialogResult aResult = aFolderDialog.ShowDialog();

			if (aResult == DialogResult.Cancel)
			{
				return;
			}

			// Setting this text fires the work directory box's TextChanged, which raises
			// ValueChanged.
			this.myWorkDirectoryTextBox.Text = aFolderDialog.SelectedPath;
		}

		#endregion

		#region IEditor メンバ

		/// <summary>
		///		値が変更された時引き起こされるイベントです。
		/// </summary>
		public event EventHandler<EventArgs> ValueChanged
		{
			// Synchronized locks this instance, so concurrent add and remove calls do not
			// interleave on the handler list.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.EventHandlers.AddHandler("ValueChanged", value);
			}

			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.EventHandlers.RemoveHandler("ValueChanged", value);
			}
		}

		#endregion

		/// <summary>
		///		使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The base UserControl.Dispose still runs afterwards and releases the child controls
			// added to Controls.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// These three fields are declared inside the designer region but are used by the
		/// constructor, WorkDirectoryPath and InitializeBy like the fields above.
		/// </summary>
		private Label myWorkDirectoryLabel;
		private TextBox myWorkDirectoryTextBox;
		private Button myWorkDirectoryPathDialogButton;

		/// <summary>
		/// The rows sit at y 11, 36, 62 and 87 in the order path, argument, working directory and
		/// style. Text boxes anchored left and right stretch with the control's width, while the
		/// "..." buttons, anchored top and right, stay at the right edge. The combo box is set to
		/// DropDownList here, which is why the constructor must add its items before setting its
		/// text.
		/// </summary>
		private void InitializeComponent()
		{
			this.myFilePathLabel = new System.Windows.Forms.Label();
			this.myFilePathTextBox = new System.Windows.Forms.TextBox();
			this.myArgumentLabel = new System.Windows.Forms.Label();
			this.myArgumentTextBox = new System.Windows.Forms.TextBox();
			this.myFilePathButton = new System.Windows.Forms.Button();
			this.myWindowStyleComboBox = new System.Windows.Forms.ComboBox();
			this.myWindowStyleLabel = new System.Windows.Forms.Label();
			this.myUrlEncodeCheckBox = new System.Windows.Forms.CheckBox();
			this.myWorkDirectoryTextBox = new System.Windows.Forms.TextBox();
			this.myWorkDirectoryLabel = new System.Windows.Forms.Label();
			this.myWorkDirectoryPathDialogButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// myFilePathLabel
			// 
			this.myFilePathLabel.AutoSize = true;
			this.myFilePathLabel.Location = new System.Drawing.Point(11, 15);
			this.myFilePathLabel.Name = "myFilePathLabel";
			this.myFilePathLabel.Size = new System.Drawing.Size(24, 12);
			this.myFilePathLabel.TabIndex = 0;
			this.myFilePathLabel.Text = "パス";
			// 
			// myFilePathTextBox
			// 
			this.myFilePathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.myFilePathTextBox.Location = new System.Drawing.Point(95, 11);
			this.myFilePathTextBox.Name = "myFilePathTextBox";
			this.myFilePathTextBox.Size = new System.Drawing.Size(433, 19);
			this.myFilePathTextBox.TabIndex = 1;
			// 
			// myArgumentLabel
			// 
			this.myArgumentLabel.AutoSize = true;
			this.myArgumentLabel.Location = new System.Drawing.Point(11, 40);
			this.myArgumentLabel.Name = "myArgumentLabel";
			this.myArgumentLabel.Size = new System.Drawing.Size(29, 12);
			this.myArgumentLabel.TabIndex = 2;
			this.myArgumentLabel.Text = "引数";
			// 
			// myArgumentTextBox
			// 
			this.myArgumentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.myArgumentTextBox.Location = new System.Drawing.Point(95, 36);
			this.myArgumentTextBox.Name = "myArgumentTextBox";
			this.myArgumentTextBox.Size = new System.Drawing.Size(433, 19);
			this.myArgumentTextBox.TabIndex = 3;
			// 
			// myFilePathButton
			// 
			this.myFilePathButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.myFilePathButton.Location = new System.Drawing.Point(534, 12);
			this.myFilePathButton.Name = "myFilePathButton";
			this.myFilePathButton.Size = new System.Drawing.Size(25, 18);
			this.myFilePathButton.TabIndex = 2;
			this.myFilePathButton.Text = "...";
			this.myFilePathButton.UseVisualStyleBackColor = true;
			this.myFilePathButton.Click += new System.EventHandler(this.myFilePathButton_Click);
			// 
			// myWindowStyleComboBox
			// 
			this.myWindowStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.myWindowStyleComboBox.FormattingEnabled = true;
			this.myWindowStyleComboBox.Location = new System.Drawing.Point(95, 87);
			this.myWindowStyleComboBox.Name = "myWindowStyleComboBox";
			this.myWindowStyleComboBox.Size = new System.Drawing.Size(121, 20);
			this.myWindowStyleComboBox.TabIndex = 6;
			// 
			// myWindowStyleLabel
			// 
			this.myWindowStyleLabel.AutoSize = true;
			this.myWindowStyleLabel.Location = new System.Drawing.Point(11, 90);
			this.myWindowStyleLabel.Name = "myWindowStyleLabel";
			this.myWindowStyleLabel.Size = new System.Drawing.Size(41, 12);
			this.myWindowStyleLabel.TabIndex = 8;
			this.myWindowStyleLabel.Text = "スタイル";
			// 
			// myUrlEncodeCheckBox
			// 
			this.myUrlEncodeCheckBox.AutoSize = true;
			this.myUrlEncodeCheckBox.Location = new System.Drawing.Point(222, 86);
			this.myUrlEncodeCheckBox.Name = "myUrlEncodeCheckBox";
			this.myUrlEncodeCheckBox.Size = new System.Drawing.Size(140, 16);
			this.myUrlEncodeCheckBox.TabIndex = 7;
			this.myUrlEncodeCheckBox.Text = "変数をURLエンコード(&U)";
			this.myUrlEncodeCheckBox.UseVisualStyleBackColor = true;
			// 
			// myWorkDirectoryTextBox
			// 
			this.myWorkDirectoryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.myWorkDirectoryTextBox.Location = new System.Drawing.Point(95, 62);
			this.myWorkDirectoryTextBox.Name = "myWorkDirectoryTextBox";
			this.myWorkDirectoryTextBox.Size = new System.Drawing.Size(433, 19);
			this.myWorkDirectoryTextBox.TabIndex = 4;
			// 
			// myWorkDirectoryLabel
			// 
			this.myWorkDirectoryLabel.AutoSize = true;
			this.myWorkDirectoryLabel.Location = new System.Drawing.Point(11, 65);
			this.myWorkDirectoryLabel.Name = "myWorkDirectoryLabel";
			this.myWorkDirectoryLabel.Size = new System.Drawing.Size(78, 12);
			this.myWorkDirectoryLabel.TabIndex = 9;
			this.myWorkDirectoryLabel.Text = "作業ディレクトリ";
			// 
			// myWorkDirectoryPathDialogButton
			// 
			this.myWorkDirectoryPathDialogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.myWorkDirectoryPathDialogButton.Location = new System.Drawing.Point(534, 62);
			this.myWorkDirectoryPathDialogButton.Name = "myWorkDirectoryPathDialogButton";
			this.myWorkDirectoryPathDialogButton.Size = new System.Drawing.Size(25, 19);
			this.myWorkDirectoryPathDialogButton.TabIndex = 5;
			this.myWorkDirectoryPathDialogButton.Text = "...";
			this.myWorkDirectoryPathDialogButton.UseVisualStyleBackColor = true;
			this.myWorkDirectoryPathDialogButton.Click += new System.EventHandler(this.myWorkDirectoryPathDialogButton_Click);
			// 
			// ProcessOperation2Editor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.myWorkDirectoryPathDialogButton);
			this.Controls.Add(this.myWorkDirectoryTextBox);
			this.Controls.Add(this.myWorkDirectoryLabel);
			this.Controls.Add(this.myWindowStyleComboBox);
			this.Controls.Add(this.myUrlEncodeCheckBox);
			this.Controls.Add(this.myWindowStyleLabel);
			this.Controls.Add(this.myFilePathButton);
			this.Controls.Add(this.myArgumentTextBox);
			this.Controls.Add(this.myArgumentLabel);
			this.Controls.Add(this.myFilePathTextBox);
			this.Controls.Add(this.myFilePathLabel);
			this.Name = "ProcessOperation2Editor";
			this.Size = new System.Drawing.Size(582, 120);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
