/*
 * Sorts the lines of the selected text with the library StringComparer and joins them again with a
 * newline after each line. It also implements ISerializable with no stored data: GetObjectData
 * writes nothing and the protected constructor restores nothing, which loses no state because the
 * class has no fields.
 */
using System;
using System.Text;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries;
using Velvotec.Libraries.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Velvotec.Applications.Aqulina.Macros {
	/// <summary>
	/// 文字列ソートの処理を提供します。
	/// </summary>
    [Serializable]
    public class SortTextMacro : ITextMacro, ISerializable {

        public SortTextMacro() { }
        protected SortTextMacro(SerializationInfo info, StreamingContext context) { }

        public string JapaneseName {
            get { return "ソート"; }
        }

        public string Summary {
            get { return "選択した文字列の行をソートします。"; }
        }

        public bool IsSupportStringFormat {
            get { return false; }
        }

        public TextMacroKind Kind {
            get { return TextMacroKind.Sort; }
        }

        public string Invoke(string aTargetText) {
            List<string> lines = aTargetText.Lines();

			// A new comparer is built for every comparison, and the resulting line order is
			// whatever that comparer defines.
			lines.Sort(
				delegate(string x, string y) {
					return new Velvotec.Libraries.Collections.StringComparer().Compare(x, y);
				});

            StringBuilder sb = new StringBuilder();

            foreach (string line in lines) {
                sb.AppendLine(line);
            }

            return sb.ToString();
        }

        #region ISerializable メンバ

        /// <summary>
        /// The LinkDemand restricts direct callers to code that holds serialization-formatter
        /// permission.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context) { }
        #endregion
    }
}
