/*
 * Runs a configured program or document with an argument string after expanding $name$
 * placeholders in both. Operate reads the selected text and the clipboard text, from the shared
 * Manager.OperationVariableDictionary when it holds them and otherwise from the system, and
 * substitutes the fixed placeholders. It then passes each remaining $name$ to replaceValue, which
 * takes a value from the dictionary, the queued argument texts or a prompt, and writes it back to
 * the dictionary. A cancelled prompt sets the cancel flag, which Operate checks after each
 * replaceValue call. The process starts on an AsynchronousProcessor, and if it fails the user can
 * delete or edit the item that holds this operation.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Web;
using System.Windows.Forms;
using static Velvotec.Assertions.Expects;
using Velvotec.Libraries;
using Velvotec.Libraries.IO;
using Velvotec.Libraries.Text;
using Velvotec.Libraries.UI;
using Velvotec.Libraries.UI.Devices;
using Velvotec.Libraries.Threading;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.Data;
using Velvotec.Applications.Aqulina.UI;
using Velvotec.Applications.Aqulina.Operations;

namespace Velvotec.Applications.Aqulina.Core
{
	/// <summary>
	/// 処理操作2です。
	/// </summary>
	[Serializable]
	public class ProcessOperation2 : IOperation, ICloneable
	{
		/// <summary>
		/// ウィンドウのスタイル種類を設定または取得します。
		/// </summary>
		public ProcessWindowStyle WindowStyle
		{
			// The cancel flag is NonSerialized, so after deserialization it comes back as false.
			get { return _showStyleKind; }
			set
 {

 if ( value == _showStyleKind )
 {
 return;
 	}
 
 _showStyleKind = value;
 
 			}
		}

		/// <summary>
		/// ウィンドウスタイルを取得します。
		/// </summary>
		public string WindowStyleJapaneseName
		{
			get
 
 			{
// Maps each of the four ProcessWindowStyle values to the label that CreateWindowStyle parses back,
// so the two stay inverse for these values.
switch ( WindowStyle )
			{
									case ProcessWindowStyle.Normal:
						return "通常";
					case ProcessWindowStyle.Maximized:
	 return "最大化";
								case ProcessWindowStyle.Minimized:
	 return "最小化";
								case ProcessWindowStyle.Hidden:
	 return "隠す";
								}
// Any other value, such as an undefined enum number, is shown as "通常", the same label as Normal.
return "通常";
							}
		}

		/// <summary>
		/// URLエンコードの有効化を設定または取得します。
		/// </summary>
		public bool IsValiableUrlEncode
		{
			get { return _isValiableUrlEncode; }
			set
 {

 if ( value == _isValiableUrlEncode ) {
 return; }
 

 			_isValiableUrlEncode = value;
 }
 		}

		/// <summary>
		/// ファイルパスを設定または取得します。
		/// </summary>
		public string FilePath
		{
			// Only the getter strips double quotes; the setter stores and compares the raw text.
			// For example, "\"C:\\a b\\x.exe\"" is stored as written but read back as C:\a
			// b\x.exe.
			get { return _filePath.Remove( "\"" ); }
			set {
				if ( value == _filePath )
				{
					return;
				}

				_filePath = value;
			}
		}

		/// <summary>
		/// 引数文字列を設定または取得します。
		/// </summary>
		public string ArgumentString
		{
			get { return _argumentString; }
			set {
				if ( value == _argumentString )
				{
					return;
				}

				_argumentString = value;
			}
		}

		/// <summary>
		/// 作業フォルダのパスを設定または取得します。
		/// </summary>
		public string WorkDirectoryPath
		{
			get {
				// A blank working folder falls back to the parent of the file path, but only when
				// the path is absolute (Path.IsPathRooted); a bare program name resolved from the
				// search path gets an empty working folder instead.
				if ( _workDirectoryPath.Trim().IsEmpty() && System.IO.Path.IsPathRooted( FilePath ) )
				{
					// For a path like C:\Tools\app.exe this is expected to yield the Directory
					// wrapper's parent, C:\Tools. Any exception from the wrapper is swallowed, and
					// the fallback below is used instead.
					Velvotec.Libraries.IO.Directory dir = null;
					try
					{
						dir = new Velvotec.Libraries.IO.Directory( FilePath ).ParentDirectory;
					}
					catch
					{
					}

					// When no parent could be built, the trimmed stored value is returned, which
					// here is blank.
					if ( dir == null )
					{
						return _workDirectoryPath.Trim().Remove( "\"" );
					}

					return dir.FullName.Remove( "\"" );
				}

				// A non-blank value is returned untrimmed, with only its quotes removed.
				return _workDirectoryPath.Remove( "\"" );
			}
			set {
				if ( value == _workDirectoryPath )
				{
					return;
				}

				_workDirectoryPath = value;
			}
		}

		/// <summary>
		/// この操作の実施をキャンセルするかどうかを設定または取得します。
		/// </summary>
		private bool IsCancelOperation
		{
			get { return _isCancelOperation; }
		}

		/// <summary>
		/// この操作を特徴づけるためのビットマップを取得します。
		/// </summary>
		public Bitmap SymbolBitmap
		{
			get { return Manager.Resources.ApplicationBitmap; }
		}

		/// <summary>
		/// バインド用コントロールを作成して取得します。
		/// </summary>
		/// <returns>
		/// バインド用コントロールです。
		/// </returns>
		/// <exception cref="System.NotSupportedException">
		/// このメンバはサポートされていません。</exception>
		[Obsolete( "このメンバは動作が保証されていません。", true )]
		public Control EditControl
		{
			// With error set to true on Obsolete, any compiled use of this property is rejected,
			// and a late-bound call throws NotSupportedException.
			get { throw new NotSupportedException(); }
		}

		/// <summary>
		/// バインド用コントロールを作成して取得します。
		/// </summary>
		/// <returns>
		/// バインド用コントロールです。
		/// </returns>
		public Control CreateBindingControl()
		{
			var result = new ProcessOperation2Editor();
			result.InitializeBy( this );

			// Every change in the editor copies all five values back. Setters given an unchanged
			// value return early, so the copy is harmless when only one field changed.
			result.ValueChanged +=
				( sender, args ) =>
					{
						this.WindowStyle = result.WindowStyle;
						this.IsValiableUrlEncode = result.EnabledUrlEncode;
						this.FilePath = result.FilePath;
						this.ArgumentString = result.Argument;
						this.WorkDirectoryPath = result.WorkDirectoryPath;
					};

			return result;
		}

		/// <summary>
		/// 操作を実施します。
		/// </summary>
		public void Operate()
		{
			// A blank path returns before IsProcessingClipboard is set, so nothing needs resetting
			// on this path.
			if ( FilePath.IsEmptyByTrimmed() )
			{
				return;
			}

			// Each early return below sets IsProcessingClipboard back to false before leaving.
			Manager.IsProcessingClipboard = true;
			_isCancelOperation = false;

			// 選択文字列を取得する。
			string selectionText = "";

			// Values already present in the shared dictionary take priority over reading the live
			// selection. "sel" is checked before "selection".
			if ( Manager.OperationVariableDictionary.ContainsKey( "sel" ) )
			{
				selectionText = Manager.OperationVariableDictionary["sel"];
			}
			else if ( Manager.OperationVariableDictionary.ContainsKey( "selection" ) )
			{
				selectionText = Manager.OperationVariableDictionary["selection"];
			}
			else if ( FilePath.ToLower().Has( "$sel$" ) ||
			          FilePath.ToLower().Has( "$selection$" ) ||
			          ArgumentString.ToLower().Has( "$sel$" ) ||
			          ArgumentString.ToLower().Has( "$selection$" ) )
			{
				// The live selection is captured only when a selection placeholder appears in any
				// letter case, because ToLower is applied before the Has check. The capture goes
				// through TextClipboard, followed by a short pause and SendKeys.Flush, and
				// newlines in the result become spaces.
				TextClipboard.SaveSelectionText();
				System.Threading.Thread.Sleep( 10 );
				SendKeys.Flush();

				selectionText = TextClipboard.SelectedText.NewLineToSpace();
			}
			else
			{
				selectionText = "";
			}

			// The foreground process is recorded now, before anything is launched, so the action
			// below can bring it back to the front afterwards.
			var activeProcess =	WindowUtility.GetActiveProcess();

			string tmpFilePath = FilePath;
			string tmpArgumentString = ArgumentString;

			// クリップボード文字列を取得する。
			string clipboardText = "";

			if ( Manager.OperationVariableDictionary.ContainsKey( "cb" ) )
			{
				clipboardText = Manager.OperationVariableDictionary["cb"];
			}
			else if ( Manager.OperationVariableDictionary.ContainsKey( "clipboard" ) )
			{
				clipboardText = Manager.OperationVariableDictionary["clipboard"];
			}
			else
			{
				// If the first clipboard access throws, the same read is attempted once more. An
				// exception from the second attempt propagates out of Operate.
				try
				{
					if ( Clipboard.ContainsText() )
					{
						System.Threading.Thread.Sleep( 10 );
						clipboardText = Clipboard.GetText().NewLineToSpace();
					}
				}catch
				{
					if ( Clipboard.ContainsText() )
					{
						System.Threading.Thread.Sleep( 10 );
						clipboardText = Clipboard.GetText().NewLineToSpace();
					}					
				}
			}

			// Encoding happens before insertion. HttpUtility.UrlEncode turns '$' into %24, so
			// encoded selection or clipboard text cannot introduce new placeholders for
			// replaceValue.
			if ( IsValiableUrlEncode )
			{
				selectionText = HttpUtility.UrlEncode( selectionText );
				clipboardText = HttpUtility.UrlEncode( clipboardText );
			}

			string appFilePath = Assembly.GetExecutingAssembly().Location;
			Velvotec.Libraries.IO.Directory appDirectory = new File( appFilePath ).ParentDirectory;

			// Application placeholders are replaced before the selection and clipboard ones, so a
			// $AqulinaFilePath$ inside selected or copied text stays literal. Only the three
			// spellings listed are recognised.
			tmpFilePath = tmpFilePath.Replace( "$AqulinaFilePath$", appFilePath );
			tmpFilePath = tmpFilePath.Replace( "$aqulinafilepath$", appFilePath );
			tmpFilePath = tmpFilePath.Replace( "$aqulinaFilePath$", appFilePath );

			tmpFilePath = tmpFilePath.Replace( "$AqulinaFolderPath$", appDirectory.FullName );
			tmpFilePath = tmpFilePath.Replace( "$aqulinaFolderPath$", appDirectory.FullName );
			tmpFilePath = tmpFilePath.Replace( "$aqulinafolderpath$", appDirectory.FullName );

			tmpArgumentString = tmpArgumentString.Replace( "$AqulinaFilePath$", appFilePath );
			tmpArgumentString = tmpArgumentString.Replace( "$aqulinafilepath$", appFilePath );
			tmpArgumentString = tmpArgumentString.Replace( "$aqulinaFilePath$", appFilePath );

			tmpArgumentString = tmpArgumentString.Replace( "$AqulinaFolderPath$", appDirectory.FullName );
			tmpArgumentString = tmpArgumentString.Replace( "$aqulinaFolderPath$", appDirectory.FullName );
			tmpArgumentString = tmpArgumentString.Replace( "$aqulinafolderpath$", appDirectory.FullName );

			// Only these spellings are replaced here. A placeholder such as $sEl$ is left for
			// replaceValue and treated as an ordinary variable. Unencoded selection text that
			// contains $cb$ is expanded by the clipboard replacements that follow.
			tmpFilePath = tmpFilePath.Replace( "$SEL$", selectionText );
			tmpFilePath = tmpFilePath.Replace( "$Sel$", selectionText );
			tmpFilePath = tmpFilePath.Replace( "$sel$", selectionText );
			tmpFilePath = tmpFilePath.Replace( "$SELECTION$", selectionText );
			tmpFilePath = tmpFilePath.Replace( "$Selection$", selectionText );
			tmpFilePath = tmpFilePath.Replace( "$selection$", selectionText );

			tmpFilePath = tmpFilePath.Replace( "$CB$", clipboardText );
			tmpFilePath = tmpFilePath.Replace( "$cb$", clipboardText );
			tmpFilePath = tmpFilePath.Replace( "$CLIPBOARD$", clipboardText );
			tmpFilePath = tmpFilePath.Replace( "$clipboard$", clipboardText );
			tmpFilePath = tmpFilePath.Replace( "$Clipboard$", clipboardText );
			tmpFilePath = tmpFilePath.Replace( "$ClipBoard$", clipboardText );

			tmpArgumentString = tmpArgumentString.Replace( "$SEL$", selectionText );
			tmpArgumentString = tmpArgumentString.Replace( "$Sel$", selectionText );
			tmpArgumentString = tmpArgumentString.Replace( "$sel$", selectionText );
			tmpArgumentString = tmpArgumentString.Replace( "$SELECTION$", selectionText );
			tmpArgumentString = tmpArgumentString.Replace( "$Selection$", selectionText );
			tmpArgumentString = tmpArgumentString.Replace( "$selection$", selectionText );

			tmpArgumentString = tmpArgumentString.Replace( "$CB$", clipboardText );
			tmpArgumentString = tmpArgumentString.Replace( "$cb$", clipboardText );
			tmpArgumentString = tmpArgumentString.Replace( "$CLIPBOARD$", clipboardText );
			tmpArgumentString = tmpArgumentString.Replace( "$clipboard$", clipboardText );
			tmpArgumentString = tmpArgumentString.Replace( "$Clipboard$", clipboardText );
			tmpArgumentString = tmpArgumentString.Replace( "$ClipBoard$", clipboardText );

			// replaceValue runs after the fixed substitutions, so any $name$ in inserted unencoded
			// text is also resolved as a variable.
			var characterVisitor = new CharacterVisitor( tmpFilePath );
			tmpFilePath = replaceValue( tmpFilePath, characterVisitor );

			// The cancel flag can only have been set by the prompt inside replaceValue. Stopping
			// here means the argument string is never prompted for.
			if ( this.IsCancelOperation )
			{
				Manager.IsProcessingClipboard = false;
				return;
			}

			characterVisitor = new CharacterVisitor( tmpArgumentString );
			tmpArgumentString = replaceValue( tmpArgumentString, characterVisitor );

			if ( this.IsCancelOperation )
			{
				Manager.IsProcessingClipboard = false;
				return;
			}

			// The flag is cleared before the launch, which runs asynchronously after Operate
			// returns.
			Manager.IsProcessingClipboard = false;

			// 処理を実施する。
			var psInfo = new ProcessStartInfo( tmpFilePath, tmpArgumentString );
			psInfo.WindowStyle = this.WindowStyle;
			psInfo.WorkingDirectory = WorkDirectoryPath;

			var processor = new AsynchronousProcessor();
			processor.Action += 
				argument =>
				{
					// Control and Alt are released under both their generic and left/right key
					// codes, before and after the start.
					Keyboard.Up( Keys.Control );
					Keyboard.Up( Keys.ControlKey );
					Keyboard.Up( Keys.LControlKey );
					Keyboard.Up( Keys.RControlKey );
					Keyboard.Up( Keys.Alt );
					Keyboard.Up( Keys.LMenu );
					Keyboard.Up( Keys.RMenu );
					try
					{
						// Process.Start can return null when no new process is started. A returned
						// Process is disposed at once, which releases only the handle, not the
						// started program.
						Process.Start( psInfo )?.Dispose();
					}
					catch ( Exception ) when ( Environment.OSVersion.Platform == PlatformID.Unix && ( tmpFilePath.Contains( "://" ) || File.Exists( tmpFilePath ) || Directory.Exists( tmpFilePath ) ) )
					{
						// Mono's shell execute finds xdg-open but never hands it the target (mono/mono#19836).
						Process.Start( "xdg-open", "\"" + tmpFilePath + "\"" )?.Dispose();
					}
					Keyboard.Up( Keys.Control );
					Keyboard.Up( Keys.ControlKey );
					Keyboard.Up( Keys.LControlKey );
					Keyboard.Up( Keys.RControlKey );
					Keyboard.Up( Keys.Alt );
					Keyboard.Up( Keys.LMenu );
					Keyboard.Up( Keys.RMenu );
					// Restores the window recorded before the launch, matched by its process name
					// and main window title.
					WindowUtility.SetForegroundWindow( activeProcess.ProcessName, activeProcess.MainWindowTitle ); // ←プロセス情報をもとに、過去にアクティブだったプロセスを戻す。
				};
			processor.ExceptionThrown +=
				( sender, args ) =>
				{
					// Exceptions not matched by the Unix filter arrive here through
					// args.Exception. The form offers three choices: cancel, delete or edit.
					var selector = new ProcessOperationProcessingSelectForm();
					selector.ShowDialog( this, args.Exception );

					if ( selector.IsSelectedCancel )
					{
						return;
					}

					// Deletion and editing act on the item that holds this operation.
					var itemPath = Manager.ItemData.TreeModel.Find( element => ( element.Value as OperationContainerItem )?.Operations.Contains( this ) == true )?.FullPath ?? "";

					// itemPath is "" when no tree item's operations contain this instance. Delete
					// and EditData then receive an empty path.
					if ( selector.IsSelectedDelete )
					{
						DialogResult result = MessageBox.Show( "削除してよろしいですか?", "確認", MessageBoxButtons.OKCancel );
	
						if ( result == DialogResult.Cancel )
						{
							return;
						}
	
						Manager.ItemData.Delete( itemPath );
						return;
					}

					if ( selector.IsSelectedEdit )
					{
						Manager.EditData( itemPath );
					}
				};
			processor.Start();


		}

		/// <summary>
		/// この操作を複製したインスタンスを作成して取得します。
		/// </summary>
		/// <returns>
		/// この操作を複製したインスタンスです。
		/// </returns>
		public IOperation Clone()
		{
			// The clone is built from the getters rather than the fields. It therefore receives
			// FilePath with its quotes removed, and a blank working folder is stored as the
			// derived parent folder.
			return
				new ProcessOperation2()
				{
					WindowStyle = this.WindowStyle,
					IsValiableUrlEncode = this.IsValiableUrlEncode,
					FilePath = this.FilePath,
					ArgumentString = this.ArgumentString,
					WorkDirectoryPath = this.WorkDirectoryPath
				};
		}

		/// <summary>
		/// このインスタンスの複製を作成して取得します。
		/// </summary>
		/// <returns>
		/// このインスタンスの複製です。
		/// </returns>
		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// <paramref name="aString"/>からウィンドウスタイルを作成して取得します。
		/// </summary>
		/// <param name="aString">
		/// ウィンドウスタイルの文字列。</param>
		/// <returns>
		/// <paramref name="aString"/>から作成したウィンドウスタイルです。</returns>
		public static ProcessWindowStyle CreateWindowStyle( string aString )
		{
			ForArgument.That( aString, "aString" ).InstanceIsCreated();

			// Parses the labels produced by WindowStyleJapaneseName. "通常" and any unknown text
			// both fall through to Normal. A null argument is rejected by the check above.
			switch ( aString )
			{
			case "通常":
				break;
				
			case "最大化":
				return ProcessWindowStyle.Maximized;

			case "最小化":
				return ProcessWindowStyle.Minimized;

			case "隠す":
				return ProcessWindowStyle.Hidden;
			}

			return ProcessWindowStyle.Normal;
		}

		/// <summary>
		/// このインスタンスの文字列表現を取得します。
		/// </summary>
		/// <returns>
		/// このインスタンスの文字列表現です。
		/// </returns>
		public override string ToString()
		{
			var builder = new StringBuilder();
			builder.Append( FilePath );

			// The space and arguments are appended only when ArgumentString has at least one
			// character, so a path with no arguments has no trailing space.
			if ( ArgumentString.HasCharacter() )
			{
				builder.Append( " " + ArgumentString );
			}

			return builder.ToString();
		}

		/// <summary>
		/// <paramref name="aParameterText"/>のパラメータ値をユーザの設定値に置換して取得します。
		/// </summary>
		/// <param name="aParameterText">
		/// 置換対象のパラメータ文字列。</param>
		/// <param name="aVisitor">
		/// 置換対象のパラメータ文字列に対するビジター。</param>
		/// <returns>
		/// <paramref name="aParameterText"/>のパラメータ値をユーザの設定値に置換したものです。</returns>
		private string replaceValue( string aParameterText, CharacterVisitor aVisitor )
		{
			// パラメータの置換を行う。
			var parameterNameBuilder = new StringBuilder();
			// Each pass finds the next pair of '$' in the visitor's text and collects the name
			// between them into parameterNameBuilder. For "run $a$ $b$", the first pass collects
			// "a" and the second collects "b".
			while ( aVisitor.HasNext )
			{
				// 最初の$に差し掛かるまで進む。
				if ( aVisitor.IsContains( "$" ) == false )
				{
					break;
				}
				aVisitor.MoveTo( "$" );
				aVisitor.MoveNext();

				// 次の$に差し掛かるまでの文字を取得する。
				if ( aVisitor.CurrentText.IsContains( "$" ) == false )
				{
					// An opening '$' with no closing '$' after it ends the scan, and the text
					// comes back as it currently stands.
					return aParameterText;
				}

				if ( aVisitor.HasNext == false )
				{
					break;
				}

				if ( aVisitor.IsContains( "$" ) == false )
				{
					break;
				}

				// The name is lowercased only for dictionary lookups. Replace uses it as written,
				// so $Name$ is looked up as "name" and only the exact spelling $Name$ is replaced.
				while ( aVisitor.Current != '$' )
				{
					parameterNameBuilder.Append( aVisitor.Current );
					aVisitor.MoveNext();
				}

				// キー引数が登録されている場合。
				if ( Manager.OperationVariableDictionary.ContainsKey( parameterNameBuilder.ToString().ToLower() ) )
				{
					// 指定されたパラメータ名を値情報に置換する。
					aParameterText =
						aParameterText.Replace( "$" + parameterNameBuilder + "$", Manager.OperationVariableDictionary[parameterNameBuilder.ToString().ToLower()] );
					// Here and below the visitor goes on over the text after this placeholder, with
					// its other occurrences (replaced all at once) taken out, so inserted text is not
					// scanned again; a value holding its own "$name$" would be replaced forever.
					aVisitor = new CharacterVisitor( aVisitor.CurrentText.Substring( 1 ).Replace( "$" + parameterNameBuilder + "$", "" ) );

					// A dictionary hit still consumes the first queued argument text when one is
					// queued.
					if ( Manager.ArgumentTexts.HasItem )
					{
						Manager.ArgumentTexts.RemoveFirst();
					}
				}
				// 引数キューによる置換設定が有効の場合。
				else if ( Manager.Settings.EnabledArgumentStartText && Manager.ArgumentTexts.HasItem )
				{
					// 指定されたパラメータ名を値情報に置換する。
					string argumentText = Manager.ArgumentTexts.FirstItem;
					// Queued texts are encoded here when encoding is on. The encoded form is
					// stored in the dictionary, so later uses of this name reuse it as it is.
					if ( IsValiableUrlEncode )
					{
						argumentText = HttpUtility.UrlEncode( argumentText );
					}
					aParameterText = aParameterText.Replace( "$" + parameterNameBuilder + "$", argumentText );
					aVisitor = new CharacterVisitor( aVisitor.CurrentText.Substring( 1 ).Replace( "$" + parameterNameBuilder + "$", "" ) );

					// 先頭の引数情報を削除する。
					Manager.ArgumentTexts.RemoveFirst();

					// パラメータ設定情報へ、今回の置換のパラメータ情報を追加する。
					Manager.OperationVariableDictionary[
						parameterNameBuilder.ToString().ToLower()] = argumentText;
				}
				// 手動にて、置換情報を編集させる。
				else
				{
					// When neither the dictionary nor the enabled argument queue supplies a value,
					// the user is prompted for it. The form receives the encoding flag and the
					// name as written.
					var editForm = new ProcessOperationParameterEditForm();
					editForm.IsEnabledURLEncode = this.IsValiableUrlEncode;
					editForm.ValueName = parameterNameBuilder.ToString();
					DialogResult result = editForm.ShowDialog();

					if ( result == DialogResult.Cancel )
					{
						editForm.Close();

						// Operate clears the flag again at its next start.
						_isCancelOperation = true;
						return aParameterText;
					}

					// 指定されたパラメータ名を値情報に置換する。
					aParameterText =
						aParameterText.Replace( "$" + parameterNameBuilder + "$", editForm.ValueText );
					aVisitor = new CharacterVisitor( aVisitor.CurrentText.Substring( 1 ).Replace( "$" + parameterNameBuilder + "$", "" ) );

					// パラメータ設定情報へ、今回の置換のパラメータ情報を追加する。
					Manager.OperationVariableDictionary[
						parameterNameBuilder.ToString().ToLower()] = editForm.ValueText;
					editForm.Close();
				}

				// The builder is shared across passes, so it must be emptied before the next name
				// is collected.
				parameterNameBuilder.Clear();
			}

			// Reached when no '$' remains or the visitor has run out. All replacements made so far
			// are returned.
			return aParameterText;
		}

		/// <summary>
		/// ウィンドウスタイル種類
		/// </summary>
		private ProcessWindowStyle _showStyleKind;

		/// <summary>
		/// 引数文字列
		/// </summary>
		private string _argumentString = "";

		/// <summary>
		/// ファイルパス
		/// </summary>
		private string _filePath = "";

		/// <summary>
		/// URLエンコードを有効にする場合はtrue、URLエンコードを無効にする場合はfalseです。
		/// </summary>
		private bool _isValiableUrlEncode;

		/// <summary>
		/// 作業フォルダパス
		/// </summary>
		private string _workDirectoryPath = "";

		/// <summary>
		/// この操作の実施をキャンセルする場合はtrueです。実施する場合はfalseです。
		/// </summary>
		[NonSerialized]
		private bool _isCancelOperation;
	}
}
