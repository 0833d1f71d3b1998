/*
 * Removes a line when it equals the line directly above it, then rejoins the kept lines with
 * Environment.NewLine. The first line is always kept and only neighbours are compared, so "a, a,
 * b, a" becomes "a, b, a".
 */
namespace Velvotec.Applications.Aqulina.Macros {
    using System;
    using System.Text;
    using Velvotec.Assertions;
    using Velvotec.Libraries.Collections;
    using Velvotec.Libraries.Text;

    /// <summary>
    /// 重複行削除を行うマクロを表現します。
    /// </summary>
    [Serializable]
    public class RemoveDuplicateTextMacro : ITextMacro {

        #region プロパティ

        /// <summary>
        /// 日本語名
        /// </summary>
        public string JapaneseName {
            get { return "重複行削除"; }
        }

        /// <summary>
        /// 概要説明
        /// </summary>
        public string Summary {
            get { return "重複している行を削除します。"; }
        }

        /// <summary>
        /// 出力の書式指定文字列をサポートするか
        /// </summary>
        public bool IsSupportStringFormat {
            get { return false; }
        }

        public TextMacroKind Kind {
            get { return TextMacroKind.RemoveDuplicate; }
        }

        #endregion

        #region メソッド

        public string Invoke(string aTargetText) {
            var keptLines = new List<string>();
            // 各行を取り出してリストに追加する
            var model = new TextModel(aTargetText);
            // 一行目は問答無用で追加
            // 要素数の取得
            var lineCount = 0;
            // TextModel is enumerated here only to count its lines for the indexed loop below.
            foreach (TextLineModel line in model) {
                ++lineCount;
            }
            // The first line has nothing above it to match, so it is kept unconditionally.
            keptLines.Add((string)model[0]);
            // 二行目からは、"一行上の文字列とマッチした場合"は追加しない
            for (var j = 1; j < lineCount; ++j) {
                var lineModel = model[j];
                // The comparison is against the original previous line, not the last kept one;
                // within a run of equal lines these are the same text.
                if (lineModel.ToString() == model[j - 1].ToString()) {
                    continue;
                }
                keptLines.Add(lineModel.ToString());

            }

            // 全部出力
            var builder = new StringBuilder();
            foreach (var line in keptLines) {
                builder.Append(line + System.Environment.NewLine);
            }

            // バッファの最後が改行だったら
            if (builder.ToString().EndsWith(System.Environment.NewLine)) {
                // 最後の改行はいらん
                return builder.ToString(0, builder.Length - System.Environment.NewLine.Length);
            }
            return builder.ToString();
        }

        #endregion
    }
}
