/*
 * Caches the pixel sizes that TextRenderer measures for folder paths and for summary texts, in two
 * dictionaries keyed by the exact string. Each getter reads and fills its dictionary only while
 * Manager.Settings.EnabledRenderingInfoCache is on; otherwise it measures on every call. Clear
 * empties both dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries.IO;

namespace Velvotec.Applications.Aqulina.UI
{
	/// <summary>テキスト測定に使用する情報のキャッシュ</summary>
	[Serializable()]
	public class TextMeasureCache
	{

		/// <summary>フォルダパスとそのサイズの辞書</summary>
		private Dictionary<string, Size> PathSizeDictionary
		{
			get
			{
				return _pathSizeDictionary;
			}
		}


		/// <summary>処理の概要とそのサイズの辞書</summary>
		private Dictionary<string, Size> SummarySizeDictionary
		{
			get
			{
				return _summarySizeDictionary;
			}
		}


		/// <summary>与えたフォルダパスのサイズを取得します</summary>
		public Size GetPathSize(string aPathText)
		{
			if (Manager.Settings.EnabledRenderingInfoCache)
			{

				// With the cache on, a null path makes the dictionary lookup throw
				// ArgumentNullException.
				if (PathSizeDictionary.ContainsKey(aPathText))
				{
					return PathSizeDictionary[aPathText];
				}
			
			}
			
			// Keys hold no font, so after InputFormFont changes Clear must run, or the old sizes
			// are returned.
			var size = TextRenderer.MeasureText(aPathText, Manager.Settings.InputFormFont);
			

			if (Manager.Settings.EnabledRenderingInfoCache)
			{
				// The indexer overwrites instead of adding, so a repeated key cannot throw.
				PathSizeDictionary[aPathText] = size;
			}

			return size;

		}

		/// <summary>与えた処理の概要のサイズを取得します</summary>
		public Size GetSummarySize(string aSummary)
		{
			if (Manager.Settings.EnabledRenderingInfoCache)
			{
				if (SummarySizeDictionary.ContainsKey(aSummary))
				{
					return SummarySizeDictionary[aSummary];
				}
			}

			// Measured with SummaryFont, which is a separate font from the one used for paths.
			var size = TextRenderer.MeasureText(aSummary, Manager.Settings.SummaryFont);

			if (Manager.Settings.EnabledRenderingInfoCache)
			{
				SummarySizeDictionary[aSummary] = size;
			}

			return size;

		}
		


		/// <summary>キャッシュをクリアします</summary>
		public void Clear()
		{
			PathSizeDictionary.Clear();
			SummarySizeDictionary.Clear();
		}

		/// <summary>フォルダパスとそのサイズの辞書</summary>
		private readonly Dictionary<string, Size> _pathSizeDictionary = new Dictionary<string, Size>();
		
		/// <summary>処理の概要とそのサイズの辞書</summary>
		private readonly Dictionary<string, Size> _summarySizeDictionary = new Dictionary<string, Size>();
		
	}
}
