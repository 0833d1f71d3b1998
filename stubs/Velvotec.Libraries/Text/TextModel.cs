// Stand-in for the maker's library (Velvotec.Libraries.Text): a text held as its lines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Velvotec.Libraries.Text {
	/// <summary>
	/// The lines between line breaks (\r\n, \n, \r). A text with n breaks has n + 1 lines, so ""
	/// has one empty line and a final break is followed by an empty last line.
	/// </summary>
	public class TextModel : IEnumerable<TextLineModel> {
		private readonly TextLineModel[] myLines;

		public TextModel(string aText) {
			var theTexts = (aText ?? "").Replace("\r\n", "\n").Split('\n', '\r');
			myLines = new TextLineModel[theTexts.Length];
			for (var i = 0; i < theTexts.Length; i++) {
				myLines[i] = new TextLineModel(theTexts[i]);
			}
		}

		public int Count {
			get { return myLines.Length; }
		}

		public TextLineModel this[int anIndex] {
			get { return myLines[anIndex]; }
		}

		public IEnumerator<TextLineModel> GetEnumerator() {
			return ((IEnumerable<TextLineModel>)myLines).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}

	/// <summary>一行 (改行を含みません)。</summary>
	public class TextLineModel {
		private readonly string myText;

		public TextLineModel(string aText) {
			myText = aText ?? "";
		}

		public string Text {
			get { return myText; }
		}

		public override string ToString() {
			return myText;
		}

		public static explicit operator string(TextLineModel aLine) {
			return aLine == null ? null : aLine.myText;
		}
	}
}
