/*
 * Supplies the date-time macro: Invoke treats the selected text as a .NET date-time format string
 * and returns the current local time rendered with it, while the other members describe the macro
 * for display and selection.
 */
using System;
using Velvotec.Applications.Aqulina.Core;

namespace Velvotec.Applications.Aqulina.Macros {
    [Serializable]
    public class DateTimeTextMacro : IFormatTextMacro {

        public string JapaneseName {
            get { return "日時"; }
        }

        public string Summary {
            get {
                return
                    "指定した書式でフォーマットした日時を取得します。"
                    + Environment.NewLine
                    + Environment.NewLine
                    + "例:"
                    + Environment.NewLine
                    + "yyyy ( 2009 年号 )"
                    + Environment.NewLine
                    + "MM ( 01 月 )"
                    + Environment.NewLine
                    + "dd ( 31 日 )"
                    + Environment.NewLine
                    + "HH ( 20 時間 )"
                    + Environment.NewLine
                    + "mm ( 59 分 )"
                    + Environment.NewLine
                    + "ss ( 30 秒) など"
                    + Environment.NewLine
                    + Environment.NewLine
                    + "詳細は"
                    + Environment.NewLine
                    + "http://msdn.microsoft.com/ja-jp/library/system.globalization.datetimeformatinfo(VS.71).aspx"
                    + Environment.NewLine
                    + "で確認いただけます。";
            }
        }

        public bool IsSupportStringFormat {
            get { return true; }
        }

        public TextMacroKind Kind {
            get { return TextMacroKind.DateTime; }
        }

        /// <summary>
        /// aTargetText is the format here, not text to transform; an empty format falls back to the
        /// general pattern, and an unrecognised one-character standard format makes ToString throw
        /// FormatException.
        /// </summary>
        public string Invoke(string aTargetText) {
            return DateTime.Now.ToString(aTargetText.Replace("'", "'"));
        }

        /// <summary>
        /// At 20:59:30 on 31 January 2009 this yields 2009年01月31日 20時59分30秒; the kanji are not
        /// format specifiers, so they are copied into the output as literal text.
        /// </summary>
        public string DefaultFormatString {
            get { return "yyyy年MM月dd日 HH時mm分ss秒"; }
        }
        
    }
}
