/*
 * Fills a text template whose $Name$ placeholders are replaced by parameter values, then pastes
 * the result into the window that was active when the run started. Operate gets each value from
 * the shared Manager.OperationVariableDictionary, the current selection, the clipboard, queued
 * argument texts or an input dialog. It then puts the text on the clipboard, refocuses the
 * captured window and sends a paste, with Manager.IsProcessingClipboard held for the whole run.
 * The editor from CreateBindingControl writes back into Text and Parameters, and Clone and the
 * ISerializable members copy those same two values.
 */
namespace Velvotec.Applications.Aqulina.Core
{
    using Velvotec.Applications.Aqulina.UI;
    using Velvotec.Libraries;
    using Velvotec.Libraries.UI;
    using System;
    using System.Drawing;
    using System.Runtime.Serialization;
    using System.Threading;
    using System.Windows.Forms;
    using Windows.APIs.User32;
    using Velvotec.Libraries.Collections;
    using Velvotec.Applications.Aqulina.Data;
    using Velvotec.Libraries.UI.Devices;

    /// <summary>
    /// 指定された文字列を貼り付け操作を行うクラスです。
    /// </summary>
    [Serializable]
    public class TextPastingOperation : IOperation, ICloneable, ISerializable
    {
        #region フィールド
        string _text = "";
        /// <summary>
        /// Stays null until the Parameters getter first reads it, or until deserialization or the
        /// setter assigns it.
        /// </summary>
        List<TextPastingParameter> _parameters;
        #endregion

        #region コンストラクタ
        public TextPastingOperation()
        { 
   
        }

        /// <summary>
        /// シリアル化された情報からこのクラスのインスタンスを初期化する新しいインスタンスを初期化します。
        /// </summary>
        protected TextPastingOperation(SerializationInfo info, StreamingContext context)
        {
            // The keys read here must match the ones GetObjectData writes.
            this._text = info.GetString("Text");
            this._parameters = (List<TextPastingParameter>)info.GetValue("Parameters", typeof(List<TextPastingParameter>));
        }
        #endregion

        #region プロパティ
        public Bitmap SymbolBitmap
        {
            get
            {
                return Manager.Resources.TextWriteBitmap;
            }
        }

        /// <summary>
        /// Marked obsolete with the error flag, so any compiled reference fails to build, and the
        /// getter throws NotSupportedException; CreateBindingControl gives the editing control
        /// instead.
        /// </summary>
        [Obsolete("このメンバは動作が保証されていません。", true)]
        public Control EditControl
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 貼り付け操作する文字列を取得または設定します。
        /// </summary>
        public string Text
        {
            get
            {
                return this._text;
            }
            set
            {
                if (value == this._text)
                {
                    return;
                }

                this._text = value;
            }
        }

        /// <summary>
        /// The getter creates an empty list on first read, so it never returns null, and a null
        /// assigned through the setter is replaced on the next read.
        /// </summary>
        public List<TextPastingParameter> Parameters
        {
            get
            {
                if (this._parameters == null)
                { 
                    this._parameters = new List<TextPastingParameter>();                 
                }

                return this._parameters;
            }

            set
            {
                this._parameters = value;
            }
        }
        #endregion

        #region メソッド
        #region 貼り付け操作
        public void Operate()
        {
            // The flag stays set for the whole operation and is cleared in the finally below,
            // on the cancel path and the normal end alike.
            Manager.IsProcessingClipboard = true;
            // Window handles and the foreground process are captured before any dialog can open,
            // so the paste and the final refocus target the window in use when the run began.
            var activeWindowHandle = User32Api.GetActiveWindow();
            var lastActivePopupHandle = User32Api.GetLastActivePopup(activeWindowHandle);
            var foregroundProcess = WindowUtility.GetActiveProcess();

            try
            {
                // The selection is saved once, up front, only when some parameter is named sel or
                // selection in any letter case.
                if (this.Parameters.Has(parameter => parameter.Name.ToLower() == "sel" || parameter.Name.ToLower() == "selection"))
                {
                    TextClipboard.SaveSelectionText();
                }

                var text = this.Text;

                foreach (var parameter in this.Parameters)
                {
                    string argumentString = "";
                    // Dictionary keys are the lower-cased names, while placeholders use the name
                    // exactly as written, so Name and name share one stored value but match
                    // different $...$ tokens.
                    var parameterName = parameter.Name.ToLower();
                    // Taken before the selection and clipboard branches store their value just below.
                    var isStored = Manager.OperationVariableDictionary.ContainsKey(parameterName);

                    if (parameterName == "sel" || parameterName == "selection")
                    {
                        var selectionParameterValue="";

                        // A value stored earlier under this key is reused, otherwise the selected
                        // text is taken; either one passes through Macro before it is stored
                        // again.
                        if (Manager.OperationVariableDictionary.ContainsKey(parameterName))                    
                        {
                            selectionParameterValue = Manager.OperationVariableDictionary[parameterName];
                        }
                        else
                        {
                            selectionParameterValue = TextClipboard.SelectedText;
                        }

                        argumentString = parameter.Macro(selectionParameterValue);
                        Manager.OperationVariableDictionary[parameterName] = argumentString;
                    }
                    else if (parameterName == "cb" || parameterName == "clipboard")                
                    {
                        var clipboardParameterValue = "";

                        // Unlike the selection branch, a stored clipboard value is used as it is;
                        // only freshly read clipboard text, or an empty string when there is none,
                        // goes through Macro.
                        if (Manager.OperationVariableDictionary.ContainsKey(parameterName))
                        {
                            clipboardParameterValue = Manager.OperationVariableDictionary[parameterName];
                        }
                        else if (Clipboard.ContainsText())
                        {
                            clipboardParameterValue = Clipboard.GetText();
                            clipboardParameterValue = parameter.Macro(clipboardParameterValue);
                        }
                        else
                        {
                            clipboardParameterValue = parameter.Macro("");
                        }

                       argumentString = clipboardParameterValue;
                        Manager.OperationVariableDictionary[parameterName] = argumentString;                    
                    }
                    else if (Manager.OperationVariableDictionary.ContainsKey(parameterName))                
                    {
                        argumentString = Manager.OperationVariableDictionary[parameterName];
                    }
                    else
                    {
                        if (parameter.IsSupportStringFormat)
                        {
                            argumentString = parameter.Macro(parameter.FormatString);
                        }
                        else
                        {
                            argumentString = parameter.Macro(parameter.Name);
                        }
                    }

                    if (parameter.IsEditable)                
                    {
                        // When argument start texts are enabled and queued, the queue replaces the
                        // dialog: a stored value wins over the first queued item, but that item is
                        // removed in both cases, so each parameter uses up one queued text.
                        if (Manager.Settings.EnabledArgumentStartText && Manager.ArgumentTexts.HasItem)                        
                        {
                            if (isStored)
                            {
                                text = text.Replace("$" + parameter.Name + "$",
                                Manager.OperationVariableDictionary[parameterName]); 
                            }
                            else
                            {
                                text = text.Replace("$" + parameter.Name + "$",
                                Manager.ArgumentTexts.FirstItem);

                                Manager.OperationVariableDictionary[parameterName]=Manager.ArgumentTexts.FirstItem;
                            }

                            Manager.ArgumentTexts.RemoveFirst();
                        }
                        else
                        {
                            // The dialog is filled with the computed argument and the whole text,
                            // and a stored value for the name overrides the computed one; for sel
                            // and cb this is the value just stored above.
                            var form = new TextPastingOperationInputForm() { InputText = argumentString, ValueText = text, ValueName = parameter.Name };

                            if (Manager.OperationVariableDictionary.ContainsKey(parameterName))
                            {
                                form.InputText = Manager.OperationVariableDictionary[parameterName];
                            }

                            var dialogResult = form.ShowDialog();

                            // Cancelling ends the run before the clipboard is touched: nothing is
                            // pasted, and focus returns only to the captured popup, without the
                            // process-based refocus at the end.
                            if (dialogResult == DialogResult.Cancel)
                            {
                                form.Dispose();
                                Manager.IsProcessingClipboard = false;
                                User32Api.SetForegroundWindow(lastActivePopupHandle);
                                return;
                            }

                            text = text.Replace("$" + parameter.Name + "$", form.InputText);
                            Manager.OperationVariableDictionary[parameterName] = form.InputText;
                            form.Dispose();
                        }
                    }
                    else
                    {
                        if (Manager.Settings.EnabledArgumentStartText&& Manager.ArgumentTexts.HasItem)
                        {
                            if (isStored)
                            {
                                text = text.Replace("$" + parameter.Name + "$",
                                Manager.OperationVariableDictionary[parameterName]);
                            }
                            else
                            {
                                text = text.Replace("$" + parameter.Name + "$",
                                Manager.ArgumentTexts.FirstItem);

                                Manager.OperationVariableDictionary[parameterName] = Manager.ArgumentTexts.FirstItem;
                            }

                            Manager.ArgumentTexts.RemoveFirst();                        
                        }
                        else
                        {
                            // Example: with Text "Hello $Name$" and a plain parameter Name that
                            // has no stored value and no format string, the text becomes "Hello "
                            // followed by Macro("Name"), and that result is stored under the key
                            // name.
                            text = text.Replace("$" + parameter.Name + "$",
                           argumentString);                    
                            Manager.OperationVariableDictionary[parameterName] = argumentString;
                        }
                    }
                }

                // The current clipboard content is saved before it is overwritten so that it can
                // be put back after the paste.
                TextClipboard.Save();

                // An empty result clears the clipboard instead of setting it.
                if (text.IsNull() || text.IsEmpty())
                {
                    Clipboard.Clear();
                }
                else
                {
                    try
                    {
                        Clipboard.SetText(text);                
                    }
                    catch
                    {
                        // If SetText throws, SetDataObject is tried with the data kept after the
                        // application exits and with up to 20 retries 50 milliseconds apart.
                        Clipboard.SetDataObject(text, true, 20, 50);
                    }
                }
            
                // The wait comes before the refocus and keystrokes, and its length is read from
                // the settings on each run.
                Thread.Sleep(Manager.Settings.TextPastingWaitMillisecond);            
                User32Api.SetForegroundWindow(lastActivePopupHandle);
                // Control and Alt in their generic, left and right forms are passed to Keyboard.Up
                // before the paste keystroke is sent.
                Keyboard.Up(Keys.Control);
                Keyboard.Up(Keys.ControlKey);
                Keyboard.Up(Keys.LControlKey);
                Keyboard.Up(Keys.RControlKey);
                Keyboard.Up(Keys.Alt);
                Keyboard.Up(Keys.LMenu);
                Keyboard.Up(Keys.RMenu);
            
                // ProcessName has no extension, so the comparison is against the bare lower-cased
                // name; for that process F2 is sent and waited on before the paste.
                if (foregroundProcess.ProcessName.ToLower() == "excel")            
                {
                    SendKeys.SendWait("{F2}");
                }

                Keyboard.OperatePaste();
                SendKeys.Flush();
           
                // The saved clipboard is put back only when IsEnabledTextPastingTextSaveClipboard
                // is false. A failing restore is tried once more, and if that also throws, the
                // exception leaves the method after the finally clears the flag.
                if (!Manager.Settings.IsEnabledTextPastingTextSaveClipboard)
                {
                    try
                    {
                        TextClipboard.Restore();
                    }
                    catch
                    {
                        TextClipboard.Restore();
                    }
                }
            }
            finally
            {
                // Cleared even when reading, setting or restoring the clipboard throws, or the
                // clipboard history would stay stopped.
                Manager.IsProcessingClipboard = false;
            }

            // Reached only after a completed paste: focus goes back to the captured process's
            // window, found by name and title, and then to the captured popup.
            WindowUtility.SetForegroundWindow(foregroundProcess.ProcessName, foregroundProcess.MainWindowTitle);
            User32Api.SetForegroundWindow(lastActivePopupHandle);
        }
        #endregion

        public Control CreateBindingControl()
        {
            var editor = new TextPastingOperationEditor();

            // The editor starts from this operation's values, and each ValueChanged copies its
            // Text and Parameters back, so edits reach this instance at once.
            editor.InitializeBy(this);

            editor.ValueChanged += (sender, e) =>
            {
                this.Text = editor.Text;                
                this.Parameters.Apply(editor.Parameters);
            };

            return editor;
        }

        public IOperation Clone()
        {
            // The clone's list comes from its own lazy getter, so the two operations never share a
            // list object, and Apply fills it from a clone of this list.
            var clone=new TextPastingOperation();
            
            clone.Text = this.Text;
            clone.Parameters.Apply(this.Parameters.Clone());
            return clone;
        }

        /// <summary>
        /// The explicit interface member routes to the typed Clone, so both return the same kind of
        /// copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// このクラスのインスタンスからシリアル化された情報を取得します。
        /// </summary>
        /// <param name="info">インスタンスの状態情報を返す情報。</param>
        /// <param name="context">保存先のインスタンスのシリアル化された情報。</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the raw field, so a list that was never read is stored as null and stays null
            // after deserialization until the Parameters getter replaces it.
            info.AddValue("Text", this._text);
            info.AddValue("Parameters", this._parameters);
        }

        /// <summary>
        /// このクラスのインスタンスの文字列表現を返します。
        /// </summary>
        public override string ToString()
        {
            // Texts up to 50 characters after trimming are shown whole; longer ones keep the first
            // 50 characters of the untrimmed text. After NormalizeNewLine, Environment.NewLine
            // sequences and tabs become spaces. Example: for a 60-character text, characters 0 to
            // 49 are kept, and since the trimmed length exceeds 50, the untrimmed length does too,
            // so Substring cannot run past the end.
            return (this.Text.Trim().Length <= 50) ? this.Text.Trim().NormalizeNewLine().Replace(Environment.NewLine, " ").Replace("\t", " ") : this.Text.Substring(0, 50).NormalizeNewLine().Replace(Environment.NewLine, " ").Replace("\t", " ").Trim();
        }
        #endregion
    }
}
