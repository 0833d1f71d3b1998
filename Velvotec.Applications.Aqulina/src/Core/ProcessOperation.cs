/*
 * Launches a program or document from a stored path and argument string after expanding
 * placeholders in both. Operate captures the selected text only when a selection token appears,
 * reads the clipboard text, optionally URL-encodes both, and substitutes fixed spellings of tokens
 * for the application file, its folder, the selection and the clipboard. Each remaining $name$
 * pair is then filled in through a modal dialog in replaceValue; cancelling any dialog sets a
 * cancel flag that Operate checks before launching. The process starts on an
 * AsynchronousProcessor, and errors on either side are reported through
 * Manager.ShowExceptionMessage, while Manager.IsProcessingClipboard is held true during the
 * clipboard and prompt phase.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Web;

using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.Data;
using Velvotec.Applications.Aqulina.UI;
using Velvotec.Libraries;
using Velvotec.Libraries.IO;
using Velvotec.Libraries.Text;
using Velvotec.Libraries.Threading;
using Velvotec.Libraries.UI.Devices;
using Velvotec.Assertions.Constraints;
using Convert = System.Convert;

namespace Velvotec.Applications.Aqulina.Core
{
	/// <summary>
	/// プロセスを開始する操作の設定操作
	/// </summary>
	[Serializable]
	public class ProcessOperation : IOperation, ICloneable
	{

		#region " Properties "

            /// <summary>
            /// プロセスウィンドウのスタイル
            /// </summary>
            public ProcessWindowStyle WindowStyle {
                // Backed by _showStyleKind, which starts as Normal.
                get { return _showStyleKind; }
                set {
                    if ( value == this._showStyleKind ) {
                        return;
                    }
                    this._showStyleKind = value;
                }
            }

            /// <summary>
            /// プロセスウィンドウのスタイルの日本語名
            /// </summary>
            public string WindowStyleJapaneseName {
                get {
                    // Unknown enum values fall to "通常" because default shares the Normal case;
                    // these labels are the exact strings CreateWindowStyle maps back, e.g. Hidden
                    // gives "隠す", and "隠す" gives Hidden.
                    switch ( this.WindowStyle ) {
                    case ProcessWindowStyle.Maximized:
                        return "最大化";
                    default:
                    case ProcessWindowStyle.Normal:
                        return "通常";
                    case ProcessWindowStyle.Minimized:
                        return "最小化";
                    case ProcessWindowStyle.Hidden:
                        return "隠す";
                    }
                }
            }

            /// <summary>
            /// URLエンコードを行うかどうか
            /// </summary>
            public bool IsValiableUrlEncode {
                // Controls encoding of the inserted selection and clipboard text in Operate, and
                // is also handed to the parameter dialog in replaceValue.
                get { return _isValiableUrlEncode; }
                set {
                    if ( value == this._isValiableUrlEncode ) {
                        return;
                    }
                    this._isValiableUrlEncode = value;
                }
            }

            /// <summary>
            /// ファイルパス
            /// </summary>
            public string FilePath {
                // Starts as an empty string; Operate does nothing when the value is blank after
                // trimming.
                get {
                    return _filePath;
                }
                set {
                    if ( value == this._filePath ) {
                        return;
                    }
                    this._filePath = value;
                }
            }

            /// <summary>
            /// プロセスへ渡す引数
            /// </summary>
            public string ArgumentString {
                get {
                    return _argumentString;
                }
                set {
                    if ( value == this._argumentString ) {
                        return;
                    }
                    this._argumentString = value;
                }
            }

            /// <summary>
            /// 操作種別の残像ビットマップ
            /// </summary>
            public Bitmap SymbolBitmap {
                get { return Manager.Resources.ApplicationBitmap; }
            }

            /// <summary>
            /// 操作種別のコントロール
            /// </summary>
            [Obsolete( "このメンバは動作が保証されていません。", true )]
            public Control EditControl {
                get { throw new NotSupportedException(); }
            }

            /// <summary>
            /// 操作の終了を要求したかどうか
            /// </summary>
            private bool IsCancelOperation {
                // Set only by replaceValue when a dialog is cancelled and reset at the start of
                // every Operate call.
                get {
                    return _isCancelOperation;
                }
            }

        #endregion

		#region " Methods "
		
            /// <summary>
            /// 指定された文字列に対応するプロセスウィンドウスタイルを生成して返す
            /// </summary>
            /// <param name="aString">指定するプロセスウィンドウスタイルに対応した文字列</param>
            /// <returns>指定された文字列に対応するプロセスウィンドウスタイルを返す</returns>
            /// <exception cref="ArgumentNullException"><paramref name="aString"/>がnull参照です。</exception>
            /// <seealso cref="ProcessOperation.WindowStyleJapaneseName"/>
            public static ProcessWindowStyle CreateWindowStyle( string aString ) {

                ( ( IObjectConstraint )Velvotec.Assertions.Expects.ForArgument.That( aString, "aString" ) ).InstanceIsCreated();

                // Matching is exact and case-sensitive against the labels of
                // WindowStyleJapaneseName; any other text, including an empty string, yields
                // Normal, while null is rejected by the assertion above.
                switch ( aString ) {
                case "最小化":
                    return ProcessWindowStyle.Minimized;
                case "隠す":
                    return ProcessWindowStyle.Hidden;
                case "最大化":
                    return ProcessWindowStyle.Maximized;
                default:
                    return ProcessWindowStyle.Normal;
                }
            }

            /// <summary>
            /// バインディング可能なコントロールを生成して返す
            /// </summary>
            /// <returns>バインディング可能なコントロールを返す</returns>
            public Control CreateBindingControl() {

                // The ValueChanged handler copies all four editor values back on every change, so
                // this instance follows the editor's edits for as long as the editor raises the
                // event.
                var editor = new ProcessOperationEditor();
                editor.InitializeBy( this );
                editor.ValueChanged += ( s, e ) => {
                    this.WindowStyle = editor.WindowStyle;
                    this.IsValiableUrlEncode = editor.EnabledUrlEncode;
                    this.FilePath = editor.FilePath;
                    this.ArgumentString = editor.Argument;
                };

                return editor;
            }

            /// <summary>
            /// コマンドを実行する
            /// </summary>
            public void Operate() {

                try {

                    // Clearing the flag first keeps a cancel from an earlier run from stopping
                    // this one.
                    this._isCancelOperation = false;

                    // This return happens before IsProcessingClipboard is set, so nothing needs
                    // resetting on this path.
                    if ( FilePath.IsEmptyByTrimmed() ) {
                        return;
                    }

                    // Cleared again on both cancel returns and just before the process start info
                    // is built.
                    Manager.IsProcessingClipboard = true;

                    string selectedText = "";

                    //選択範囲を取り出す
                    if (
                        FilePath.ToLower().Has( "$sel$" )
                        || FilePath.ToLower().Has( "selection" )
                        || ArgumentString.ToLower().Has( "$sel$" )
                        || ArgumentString.ToLower().Has( "selection" )
                    ) {
                        // The test lowercases both strings and looks for "$sel$" or the bare word
                        // "selection", so a path such as C:\selection\tool.exe also triggers
                        // capture; SaveSelectionText restores the user's clipboard before it
                        // returns, and NewLineToSpace flattens the captured text to one line.
                        TextClipboard.SaveSelectionText();
                        selectedText = TextClipboard.SelectedText.NewLineToSpace();
                    } else {
                        selectedText = "";
                    }

                    string filePath = FilePath;
                    string argument = ArgumentString;

                    string clipboardText = "";

                    // Because SaveSelectionText has already restored the saved clipboard, this
                    // reads the user's clipboard content and not the copied selection; non-text
                    // content leaves an empty string.
                    if ( System.Windows.Forms.Clipboard.ContainsText() ) {
                        clipboardText = System.Windows.Forms.Clipboard.GetText().NewLineToSpace();
                    }

                    //エンコードの指定がある場合
                    if ( IsValiableUrlEncode ) {

                        // HttpUtility.UrlEncode turns a space into '+' and escapes reserved
                        // characters, so "a b&c" becomes "a+b%26c"; encoding happens after the
                        // newline flattening.
                        selectedText = HttpUtility.UrlEncode( selectedText );
                        clipboardText = HttpUtility.UrlEncode( clipboardText );
                    }

                    // The path of the running assembly and its parent folder feed the
                    // $AqulinaFilePath$ and $AqulinaFolderPath$ tokens.
                    var aqulinaFilePath = Assembly.GetExecutingAssembly().Location;
                    var aqulinaFolder = new File( aqulinaFilePath ).ParentDirectory;

                    #region アフリナ関連

                        //置換キーを全て置き換え
                        filePath = filePath.Replace( "$AqulinaFilePath$", aqulinaFilePath );
                        // string.Replace is case-sensitive, so only the listed spellings are
                        // expanded; another casing such as $AQULINAFILEPATH$ stays in the text and
                        // replaceValue later asks the user for it by that name.
                        filePath = filePath.Replace( "$aqulinafilepath$", aqulinaFilePath );
                        filePath = filePath.Replace( "$aqulinaFilePath$", aqulinaFilePath );

                        filePath = filePath.Replace( "$AqulinaFolderPath$", aqulinaFolder.FullName );
                        filePath = filePath.Replace( "$aqulinaFolderPath$", aqulinaFolder.FullName );
                        filePath = filePath.Replace( "$aqulinafolderpath$", aqulinaFolder.FullName );

                        //置換キーを全て置き換え
                        argument = argument.Replace( "$AqulinaFilePath$", aqulinaFilePath );
                        argument = argument.Replace( "$aqulinafilepath$", aqulinaFilePath );
                        argument = argument.Replace( "$aqulinaFilePath$", aqulinaFilePath );

                        argument = argument.Replace( "$AqulinaFolderPath$", aqulinaFolder.FullName );
                        argument = argument.Replace( "$aqulinaFolderPath$", aqulinaFolder.FullName );
                        argument = argument.Replace( "$aqulinafolderpath$", aqulinaFolder.FullName );

                    #endregion

                    #region 選択テキスト
                        //置換キーを全て置き換え
                        filePath = filePath.Replace( "$SEL$", selectedText );
                        // Because replaceValue runs after these replacements, any pair of '$'
                        // characters inside the inserted selection or clipboard text is also
                        // treated as a token to prompt for.
                        filePath = filePath.Replace( "$Sel$", selectedText );
                        filePath = filePath.Replace( "$sel$", selectedText );
                        filePath = filePath.Replace( "$SELECTION$", selectedText );
                        filePath = filePath.Replace( "$Selection$", selectedText );
                        filePath = filePath.Replace( "$selection$", selectedText );

                        //置換キーを全て置き換え
                        argument = argument.Replace( "$SEL$", selectedText );
                        argument = argument.Replace( "$Sel$", selectedText );
                        argument = argument.Replace( "$sel$", selectedText );
                        argument = argument.Replace( "$SELECTION$", selectedText );
                        argument = argument.Replace( "$Selection$", selectedText );
                        argument = argument.Replace( "$selection$", selectedText );
                    #endregion

                    #region クリップボード
                        //置換キーを全て置き換え
                        filePath = filePath.Replace( "$CB$", clipboardText );
                        // The same six-spelling approach as for the selection; other casings are
                        // left for replaceValue to prompt.
                        filePath = filePath.Replace( "$cb$", clipboardText );
                        filePath = filePath.Replace( "$CLIPBOARD$", clipboardText );
                        filePath = filePath.Replace( "$clipboard$", clipboardText );
                        filePath = filePath.Replace( "$Clipboard$", clipboardText );
                        filePath = filePath.Replace( "$ClipBoard$", clipboardText );

                        //置換キーを全て置き換え
                        argument = argument.Replace( "$CB$", clipboardText );
                        argument = argument.Replace( "$cb$", clipboardText );
                        argument = argument.Replace( "$CLIPBOARD$", clipboardText );
                        argument = argument.Replace( "$clipboard$", clipboardText );
                        argument = argument.Replace( "$Clipboard$", clipboardText );
                        argument = argument.Replace( "$ClipBoard$", clipboardText );
                    #endregion

                    // A new visitor is built over the already expanded path, so only tokens left
                    // after the fixed replacements are prompted.
                    CharacterVisitor visitor = new CharacterVisitor( filePath );
                    filePath = replaceValue( filePath, visitor );

                    // After a cancelled prompt, nothing is launched and the argument string is
                    // never prompted.
                    if ( IsCancelOperation ) {
                        Manager.IsProcessingClipboard = false;
                        return;
                    }

                    //置換キーを全て置き換え
                    visitor = new CharacterVisitor( argument );
                    // Argument prompts come only after every path prompt has been answered.
                    argument = replaceValue( argument, visitor );
                    if ( IsCancelOperation ) {
                        Manager.IsProcessingClipboard = false;
                        return;
                    }

                    Manager.IsProcessingClipboard = false;

                    //プロセス情報を生成
                    ProcessStartInfo startInfo = new ProcessStartInfo( filePath, argument );

                    //状態を渡す
                    startInfo.WindowStyle = this.WindowStyle;

                    //ファイルのパス指定がある場合
                    if ( filePath.Contains( ":\\" ) ) {

                        //ファイルオブジェクトを生成
                        var bufferFile = new File( filePath.Remove( "\"" ) );

                        // A ":\" in the path marks a drive path; the file object is built after
                        // filePath.Remove("\""). A FullName of exactly three characters, such as
                        // C:\, is a drive root and becomes the working directory itself; otherwise
                        // the parent folder is used, so C:\Tools\app.exe runs in C:\Tools.
                        if ( bufferFile.FullName.Length == 3 ) {
                            startInfo.WorkingDirectory = bufferFile.FullName;
                        } else {
                            startInfo.WorkingDirectory = bufferFile.ParentDirectory.FullName;
                        }

                    }

                    // Starting on an AsynchronousProcessor lets Operate return without waiting for
                    // the launch; the lambda captures startInfo.
                    var processor = new AsynchronousProcessor();
                    processor.Action += ( _ ) => {

                        // Process.Start can return null when no new process is created, so the
                        // null-conditional Dispose only releases a process object that was
                        // returned.
                        try {

                            //プロセスを開始
                            Process.Start( startInfo )?.Dispose();

                            // Release events for both Alt and both Ctrl keys follow the launch, so
                            // modifiers still registered as pressed do not carry over into the new
                            // window.
                            new KeyboardOperation( Keys.LMenu, StrokeKind.Release ).Operate();
                            new KeyboardOperation( Keys.RMenu, StrokeKind.Release ).Operate();
                            new KeyboardOperation( Keys.LControlKey, StrokeKind.Release ).Operate();
                            new KeyboardOperation( Keys.RControlKey, StrokeKind.Release ).Operate();

                        } catch ( Exception ) {
                            //起動の失敗は ExceptionThrown でユーザーへ知らせる
                            throw;
                        }
                    };
                    // Exceptions thrown inside Action reach the user through ExceptionThrown; both
                    // handlers are attached before Start.
                    processor.ExceptionThrown += ( s, e ) => Manager.ShowExceptionMessage( e.Exception );

                    processor.Start();

                } catch ( Exception exception ) {
                    // Catches synchronous failures in Operate, such as a failed clipboard read or
                    // a malformed path, and shows them instead of letting them propagate.
                    Manager.ShowExceptionMessage( exception );
                }
            }

            /// <summary>
            /// アプリケーションのコピーを生成して返す
            /// </summary>
            /// <returns>アプリケーションのコピーを返す</returns>
            public IOperation Clone() {
                // Only the four settings are copied; the clone's cancel flag starts false.
                return new ProcessOperation() {
                    WindowStyle = this.WindowStyle,
                    IsValiableUrlEncode = this.IsValiableUrlEncode,
                    FilePath = this.FilePath,
                    ArgumentString = this.ArgumentString
                };
            }
        #endregion

        #region ICloneable メンバ

            /// <summary>
            /// アプリケーションのコピーを生成して返す
            /// </summary>
            /// <returns>アプリケーションのコピーを返す</returns>
            object ICloneable.Clone() {
                // Forwards to the typed Clone so both cloning paths agree.
                return this.Clone();
            }
        #endregion

        #region " Private "

            /// <summary>
            /// 指定されたテキストに埋め込まれた情報を置き換える
            /// </summary>
            /// <param name="aParameterText">指定された置き換える予定のテキスト</param>
            /// <param name="aVisitor">文字列を走査するオブジェクト</param>
            /// <returns>置き換えたテキスト</returns>
            private string replaceValue( string aParameterText, CharacterVisitor aVisitor ) {

                // Each pass finds the next $name$ pair, asks for a value, replaces every
                // occurrence of that token in the whole text and restarts from the beginning with
                // a new visitor. Example: "find $word$ on $site$" prompts for word, then for site,
                // and returns the text with both filled.
                var name = new StringBuilder();

                while ( aVisitor.HasNext ) {
                    name.Clear();

                    // When the visitor reports no further '$', the loop ends and the text is
                    // returned as it stands.
                    if ( !aVisitor.IsContains( "$" ) ) {
                        break;
                    }
                    aVisitor.MoveTo( "$" );
                    aVisitor.MoveNext();

                    // A lone opening '$' with no '$' in the visitor's current text ends the method
                    // with the text unchanged.
                    if ( !aVisitor.CurrentText.IsContains( "$" ) ) {
                        return aParameterText;
                    }

                    // A closing '$' is still needed after the opening one; without it the loop
                    // ends.
                    if ( !aVisitor.HasNext || !aVisitor.IsContains( "$" ) ) {
                        break;
                    }

                    // Characters are collected up to the closing '$'; with "$$" the name is empty
                    // and the dialog is shown with an empty ValueName.
                    while ( aVisitor.Current != '$' ) {
                        name.Append( aVisitor.Current );
                        aVisitor.MoveNext();
                    }

                    //ユーザーへ値指定を求める
                    var form = new ProcessOperationParameterEditForm();
                    // The dialog receives this operation's encoding setting and the token name.
                    form.IsEnabledURLEncode = this.IsValiableUrlEncode;
                    form.ValueName = name.ToString();


                    // The form is shown modally, then closed and disposed right away; ValueText is
                    // read from it afterwards.
                    var dialogResult = form.ShowDialog();
                    form.Close();
                    form.Dispose();

                    // Only Cancel aborts and sets the flag Operate checks; any other result takes
                    // ValueText.
                    if ( dialogResult == DialogResult.Cancel ) {
                        this._isCancelOperation = true;
                        return aParameterText;
                    }

                    // Every occurrence of the same token is replaced at once, so "$q$ and $q$"
                    // with the value abc becomes "abc and abc" after one prompt.
                    aParameterText = aParameterText.Replace( "$" + name + "$", form.ValueText );

                    //次のパターンを探す
                    aVisitor = new CharacterVisitor( aParameterText );
                }
                // Reached when no token pair remains or the last pass found no closing '$'.
                return aParameterText;
            }
            #endregion


        #region " Fields "
            /// <summary>プロセスウィンドウの状態</summary>
            private ProcessWindowStyle _showStyleKind = ProcessWindowStyle.Normal;
            /// <summary>操作の終了を要求したかどうか</summary>
            private bool _isCancelOperation = false;

            /// <summary>URLエンコードをするかどうか</summary>
            private bool _isValiableUrlEncode = false;
            /// <summary>プロセスを開始する対象のファイルパス</summary>
            private string _filePath = "" ;
            /// <summary>ファイルパスのついでに渡す引数</summary>
            private string _argumentString = "" ;

		#endregion
    }
}
