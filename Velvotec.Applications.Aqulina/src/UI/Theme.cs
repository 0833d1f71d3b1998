/*
 * Holds one set of appearance values for the input form and the filter result list: two fonts, a
 * set of colours and an icon size. It saves that set to a .theme file and loads one back into
 * Manager.Settings. The parameterless constructor copies the current settings. Export hands the
 * instance to BinarySerializeUtility, and GetObjectData lists the values under fixed keys. Import
 * reads a file through BinaryFormatter restricted by ThemeBinder, which rebuilds the object
 * through the protected constructor. It then writes the values back into Manager.Settings and
 * re-initialises the affected forms. Each getter treats null, Color.Empty or 0 as unset and fills
 * that field from the current setting on first read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries.Runtimes.Serialization;

using Encoding = System.Text.Encoding;
using FileInfo = System.IO.FileInfo;
using ISerializable = System.Runtime.Serialization.ISerializable;
using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;
using SerializationBinder = System.Runtime.Serialization.SerializationBinder;
using SerializationException = System.Runtime.Serialization.SerializationException;
using BinaryFormatter = System.Runtime.Serialization.Formatters.Binary.BinaryFormatter;

namespace Velvotec.Applications.Aqulina.UI
{
	/// <summary>
	/// The attribute lets BinaryFormatter accept the type at all; because the class implements
	/// ISerializable, the stored names and values are the ones GetObjectData adds and the protected
	/// constructor reads, not the raw fields.
	/// </summary>
	[Serializable]
	public class Theme : ISerializable
	{
		/// <summary>
		/// テーマをデフォルトにしてインスタンスを生成する。
		/// </summary>
		public Theme()
		{
			// Copies the live settings one by one; _summaryFont is not assigned here, so it stays
			// null until the SummaryFont getter fills it from the settings.
			_inputFormFont = Manager.Settings.InputFormFont;
			_inputFormTextForeColor = Manager.Settings.InputFormTextForeColor;
			_inputFormTextBackColor = Manager.Settings.InputFormTextBackColor;
			// The border value comes from MainSearchFormBorderColor, the same setting Import
			// writes InputFormBorderColor back into.
			_inputFormBorderColor = Manager.Settings.MainSearchFormBorderColor;
			_inputFormBackStartColor = Manager.Settings.InputFormBackStartColor;
			_inputFormBackEndColor = Manager.Settings.InputFormBackEndColor;

			_filterResultListTextForeColor = Manager.Settings.FilterResultListTextColor;
			_filterResultListPathTextForeColor = Manager.Settings.FilterResultListPathTextColor;
			_filterResultListSummaryTextForeColor = Manager.Settings.FilterResultListSummaryColor;

			_filterResultListOddBackColor = Manager.Settings.FilterResultListOddBackColor;
			_filterResultListEvenBackColor = Manager.Settings.FilterResultListEvenBackColor;

			_filterResultListSelectedBackColor = Manager.Settings.FilterResultListSelectedBackColor;
			_filterResultListSelectedForeColor = Manager.Settings.FilterResultListSelectedTextColor;

			// The icon size comes from SearchResultIconWidthAndHeight; Import stores the loaded
			// value back into that setting.
			_filterResultListIconWidthAndHeight = Manager.Settings.SearchResultIconWidthAndHeight;
		}

		/// <summary>
		/// シリアライゼーションに対応したコンストラクタです。
		/// </summary>
		protected Theme(SerializationInfo anInfo, StreamingContext aContext)
		{
			// Every key read here must match a key written in GetObjectData. GetValue throws
			// SerializationException when a key is absent, and Import's catch turns that into its
			// "not a theme file" message.
			_inputFormFont = (Font)anInfo.GetValue("InputFormFont", typeof(Font));
			_summaryFont = (Font)anInfo.GetValue("SummaryFont", typeof(Font));
			_inputFormTextForeColor = (Color)anInfo.GetValue("InputFormTextForeColor", typeof(Color));
			_inputFormTextBackColor = (Color)anInfo.GetValue("InputFormTextBackColor", typeof(Color));
			_inputFormBorderColor = (Color)anInfo.GetValue("InputFormBorderColor", typeof(Color));
			_inputFormBackStartColor = (Color)anInfo.GetValue("InputFormBackStartColor", typeof(Color));
			_inputFormBackEndColor = (Color)anInfo.GetValue("InputFormBackEndColor", typeof(Color));

			_filterResultListTextForeColor = (Color)anInfo.GetValue("FilterResultListTextForeColor", typeof(Color));
			_filterResultListPathTextForeColor = (Color)anInfo.GetValue("FilterResultListPathTextForeColor", typeof(Color));
			_filterResultListSummaryTextForeColor = (Color)anInfo.GetValue("FilterResultListSummaryTextForeColor", typeof(Color));

			_filterResultListEvenBackColor = (Color)anInfo.GetValue("FilterResultListEvenBackColor", typeof(Color));
			_filterResultListOddBackColor = (Color)anInfo.GetValue("FilterResultListOddBackColor", typeof(Color));

			_filterResultListSelectedForeColor = (Color)anInfo.GetValue("FilterResultListSelectedForeColor", typeof(Color));
			_filterResultListSelectedBackColor = (Color)anInfo.GetValue("FilterResultListSelectedBackColor", typeof(Color));

			// The stored value is unboxed as int; a file holding 0 here leaves the size unset, so
			// the getter later falls back to the current setting.
			_filterResultListIconWidthAndHeight = (int)anInfo.GetValue("FilterResultListIconWidthAndHeight", typeof(int));
		}

		/// <summary>
		/// Read-only; a null field is filled once from Manager.Settings and kept, so later changes
		/// to that setting no longer show through this instance.
		/// </summary>
		public Font InputFormFont
		{
			get
			{
				if (_inputFormFont == null)
				{
					_inputFormFont = Manager.Settings.InputFormFont;
				}
				return _inputFormFont;
			}
		}
		public Font SummaryFont
		{
			get
			{
				if (_summaryFont == null)
				{
					_summaryFont = Manager.Settings.SummaryFont;
				}
				return _summaryFont;
			}
		}
		/// <summary>
		/// 入力フォームのフォアカラーへの参照を取得します。
		/// </summary>
		public Color InputFormTextForeColor
		{
			get
			{
				// Color.Empty marks an unset field, and every colour getter repeats this pattern.
				// A stored non-empty colour is returned as is, even if the settings have changed
				// since.
				if (_inputFormTextForeColor == Color.Empty)
				{
					_inputFormTextForeColor = Manager.Settings.InputFormTextForeColor;
				}
				return _inputFormTextForeColor;
			}
		}
		/// <summary>
		/// 入力フォームのバックカラーへの参照を取得します。
		/// </summary>
		public Color InputFormTextBackColor
		{
			get
			{
				if (_inputFormTextBackColor == Color.Empty)
				{
					_inputFormTextBackColor = Manager.Settings.InputFormTextBackColor;
				}
				return _inputFormTextBackColor;
			}
		}
		/// <summary>
		/// 入力フォームフレームへの参照を取得します。
		/// </summary>
		public Color InputFormBorderColor
		{
			get
			{
				if (_inputFormBorderColor == Color.Empty)
				{
					_inputFormBorderColor = Manager.Settings.MainSearchFormBorderColor;
				}
				return _inputFormBorderColor;
			}
		}
		/// <summary>
		/// 入力フォームの背景グラデーションの開始色を取得します。
		/// </summary>
		public Color InputFormBackStartColor
		{
			get
			{
				if (_inputFormBackStartColor == Color.Empty)
				{
					_inputFormBackStartColor = Manager.Settings.InputFormBackStartColor;
				}
				return _inputFormBackStartColor;
			}
		}
		/// <summary>
		/// 入力フォームの背景グラデーションの終了色を取得します。
		/// </summary>
		public Color InputFormBackEndColor
		{
			get
			{
				if (_inputFormBackEndColor == Color.Empty)
				{
					_inputFormBackEndColor = Manager.Settings.InputFormBackEndColor;
				}
				return _inputFormBackEndColor;
			}
		}
		/// <summary>
		/// フィルタ検索結果一覧の通常テキスト色への参照を取得します。
		/// </summary>
		public Color FilterResultListTextForeColor
		{
			get
			{
				if (_filterResultListTextForeColor == Color.Empty)
				{
					_filterResultListTextForeColor = Manager.Settings.FilterResultListTextColor;
				}
				return _filterResultListTextForeColor;
			}
		}
		public Color FilterResultListPathTextForeColor
		{
			get
			{
				if (_filterResultListPathTextForeColor == Color.Empty)
				{
					_filterResultListPathTextForeColor = Manager.Settings.FilterResultListPathTextColor;
				}
				return _filterResultListPathTextForeColor;
			}
		}
		/// <summary>
		/// フィルタ検索結果一覧のサマリテキスト色への参照を取得します。
		/// </summary>
		public Color FilterResultListSummaryTextForeColor
		{
			get
			{
				if (_filterResultListSummaryTextForeColor == Color.Empty)
				{
					_filterResultListSummaryTextForeColor = Manager.Settings.FilterResultListSummaryColor;
				}
				return _filterResultListSummaryTextForeColor;
			}
		}
		/// <summary>
		/// フィルタ検索結果一覧の奇数行の背景色への参照を取得します。
		/// </summary>
		public Color FilterResultListOddBackColor
		{
			get
			{
				if (_filterResultListOddBackColor == Color.Empty)
				{
					_filterResultListOddBackColor = Manager.Settings.FilterResultListOddBackColor;
				}
				return _filterResultListOddBackColor;
			}
		}
		/// <summary>
		/// フィルタ検索結果一覧の偶数行の背景色への参照を取得します。
		/// </summary>
		public Color FilterResultListEvenBackColor
		{
			get
			{
				if (_filterResultListEvenBackColor == Color.Empty)
				{
					_filterResultListEvenBackColor = Manager.Settings.FilterResultListEvenBackColor;
				}
				return _filterResultListEvenBackColor;
			}
		}
		/// <summary>
		/// フィルタ検索結果一覧の選択された行の背景色への参照を取得します。
		/// </summary>
		public Color FilterResultListSelectedBackColor
		{
			get
			{
				if (_filterResultListSelectedBackColor == Color.Empty)
				{
					_filterResultListSelectedBackColor = Manager.Settings.FilterResultListSelectedBackColor;
				}
				return _filterResultListSelectedBackColor;
			}
		}
		/// <summary>
		/// フィルタ検索結果一覧の選択された行の文字色への参照を取得します。
		/// </summary>
		public Color FilterResultListSelectedForeColor
		{
			get
			{
				if (_filterResultListSelectedForeColor == Color.Empty)
				{
					_filterResultListSelectedForeColor = Manager.Settings.FilterResultListSelectedTextColor;
				}
				return _filterResultListSelectedForeColor;
			}
		}
		/// <summary>
		/// フィルタ検索結果一覧のアイコンの高さと幅を取得します。
		/// </summary>
		public int FilterResultListIconWidthAndHeight
		{
			get
			{
				// 0 means unset. For example, a theme read with 0 here takes the current
				// SearchResultIconWidthAndHeight on first read, and that value then sticks in the
				// field.
				if (_filterResultListIconWidthAndHeight == 0)
				{
					_filterResultListIconWidthAndHeight = Manager.Settings.SearchResultIconWidthAndHeight;
				}
				return _filterResultListIconWidthAndHeight;
			}
		}

		/// <summary>
		/// テーマを書き出します。
		/// </summary>
		public void Export()
		{
			// Suggests Custom.theme in the application's current directory; the filter limits the
			// listing to *.theme files.
			SaveFileDialog dialog = new SaveFileDialog();

			dialog.Filter = "テーマファイル (*.theme)|*.theme";
			dialog.InitialDirectory = Manager.CurrentDirectory;
			dialog.FileName = "Custom.theme";

			// Cancel ends the export without writing anything; any other result goes on to write
			// the file.
			if (dialog.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			string fileName = dialog.FileName;
			// The file holds the values this instance captured at construction or on first getter
			// read, not a fresh copy of the settings.
			BinarySerializeUtility.Serialize(this, fileName);
		}

		/// <summary>
		/// テーマを取り込みます。
		/// </summary>
		public void Import()
		{
			OpenFileDialog dialog = new OpenFileDialog();

			dialog.Filter = "テーマファイル(*.theme)|*.theme";
			dialog.InitialDirectory = Manager.CurrentDirectory;

			// On cancel nothing is read, and the settings and forms stay as they were.
			if (dialog.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			string fileName = dialog.FileName;
			// Stays null unless deserialization succeeds; every failure path returns before it is
			// used.
			Theme theme = null;

			try
			{
				// A theme file holds only the theme, its fonts and colours; any other type is refused.
				using (var stream = System.IO.File.OpenRead(fileName))
				{
					// ThemeBinder is asked for each type named in the stream. The cast throws
					// InvalidCastException when the root object is an allowed type other than
					// Theme, such as a lone Font, and the catch below handles that too.
					theme = (Theme)new BinaryFormatter { Binder = new ThemeBinder() }.Deserialize(stream);
				}
			}
			catch
			{
				// Any exception ends here, whether from opening the file, a type the binder
				// refuses, a missing key or a wrong root type. Manager.Settings is left untouched
				// in that case.
				MessageBox.Show("このファイルはテーマファイルではありません。", "確認", MessageBoxButtons.OK);
				return;
			}

			//入力フォーム
			Manager.Settings.InputFormFont = theme.InputFormFont;
			// Going through the property means a theme whose SummaryFont was stored as null hands
			// back the current SummaryFont, not null.
			Manager.Settings.SummaryFont = theme.SummaryFont;
			Manager.Settings.InputFormTextForeColor = theme.InputFormTextForeColor;
			Manager.Settings.InputFormTextBackColor = theme.InputFormTextBackColor;
			Manager.Settings.MainSearchFormBorderColor = theme.InputFormBorderColor;
			Manager.Settings.InputFormBackStartColor = theme.InputFormBackStartColor;
			Manager.Settings.InputFormBackEndColor = theme.InputFormBackEndColor;

			//フィルタ結果一覧
			Manager.Settings.FilterResultListTextColor = theme.FilterResultListTextForeColor;
			Manager.Settings.FilterResultListPathTextColor = theme._filterResultListPathTextForeColor;
			Manager.Settings.FilterResultListSummaryColor = theme.FilterResultListSummaryTextForeColor;
			Manager.Settings.FilterResultListEvenBackColor = theme.FilterResultListEvenBackColor;
			Manager.Settings.FilterResultListOddBackColor = theme.FilterResultListOddBackColor;
			Manager.Settings.FilterResultListSelectedTextColor = theme.FilterResultListSelectedForeColor;
			Manager.Settings.FilterResultListSelectedBackColor = theme.FilterResultListSelectedBackColor;
			Manager.Settings.SearchResultIconWidthAndHeight = theme._filterResultListIconWidthAndHeight;

			//画面に反映
			Manager.Settings.TextMeasureCache.Clear();
			// These calls come after all settings are written, so each form builds from the
			// complete new theme.
			Manager.MainSearchForm.Initialize();
			Manager.MainSearchResultForm.Initialize();
			Manager.CalculateResultForm.InitializeBySetting();
			Manager.ClipboardNotify.Initialize();
		}

		/// <summary>
		/// シリアライゼーションに対応したメソッドです。
		/// </summary>
		public void GetObjectData(SerializationInfo anInfo, StreamingContext aContext)
		{
			// Values are read through the properties, not the fields, so any unset field is
			// written with the current setting instead of null, Empty or 0.
			anInfo.AddValue("InputFormFont", InputFormFont);
			anInfo.AddValue("SummaryFont", SummaryFont);
			anInfo.AddValue("InputFormTextForeColor", InputFormTextForeColor);
			anInfo.AddValue("InputFormTextBackColor", InputFormTextBackColor);
			anInfo.AddValue("InputFormBorderColor", InputFormBorderColor);
			anInfo.AddValue("InputFormBackStartColor", InputFormBackStartColor);
			anInfo.AddValue("InputFormBackEndColor", InputFormBackEndColor);

			anInfo.AddValue("FilterResultListTextForeColor", FilterResultListTextForeColor);
			anInfo.AddValue("FilterResultListPathTextForeColor", FilterResultListPathTextForeColor);
			anInfo.AddValue("FilterResultListSummaryTextForeColor", FilterResultListSummaryTextForeColor);

			anInfo.AddValue("FilterResultListEvenBackColor", FilterResultListEvenBackColor);
			anInfo.AddValue("FilterResultListOddBackColor", FilterResultListOddBackColor);

			anInfo.AddValue("FilterResultListSelectedForeColor", FilterResultListSelectedForeColor);
			anInfo.AddValue("FilterResultListSelectedBackColor", FilterResultListSelectedBackColor);

			// The last key read by the protected constructor; a key added on one side must be
			// added on the other.
			anInfo.AddValue("FilterResultListIconWidthAndHeight", FilterResultListIconWidthAndHeight);
		}

		/// <summary>
		/// テーマファイルが持つ型 (テーマ、フォント、色) だけを復元するバインダーです。
		/// </summary>
		private sealed class ThemeBinder : SerializationBinder
		{
			/// <summary>
			/// Matches by full type name and by the simple assembly name only, so a different
			/// version, culture or public key token of the same assembly still binds.
			/// </summary>
			public override Type BindToType(string anAssemblyName, string aTypeName)
			{
				// Font is stored with its style and unit as enum values, so FontStyle and
				// GraphicsUnit must be allowed alongside Font and Color.
				foreach (Type allowedType in new[] { typeof(Theme), typeof(Font), typeof(FontStyle), typeof(GraphicsUnit), typeof(Color) })
				{
					if (allowedType.FullName == aTypeName && allowedType.Assembly.GetName().Name == new System.Reflection.AssemblyName(anAssemblyName).Name)
					{
						return allowedType;
					}
				}
				// Any type outside the list stops deserialization with this exception; the message
				// carries only the type name.
				throw new SerializationException(aTypeName);
			}
		}

		/// <summary>
		/// Both font fields are null when unset; _summaryFont has no initial value from the
		/// parameterless constructor.
		/// </summary>
		private Font _inputFormFont;
		private Font _summaryFont;
		/// <summary>
		/// 入力フォームのフォアカラー
		/// </summary>
		private Color _inputFormTextForeColor = Color.Empty;
		/// <summary>
		/// 入力フォームのバックカラー
		/// </summary>
		private Color _inputFormTextBackColor = Color.Empty;
		/// <summary>
		/// 入力フォームフレーム
		/// </summary>
		private Color _inputFormBorderColor = Color.Empty;
		/// <summary>
		/// 入力フォームの背景グラデーションの開始色
		/// </summary>
		private Color _inputFormBackStartColor = Color.Empty;
		/// <summary>
		/// 入力フォームの背景グラデーションの終了色
		/// </summary>
		private Color _inputFormBackEndColor = Color.Empty;
		/// <summary>
		/// フィルタ検索結果一覧の通常テキスト色
		/// </summary>
		private Color _filterResultListTextForeColor = Color.Empty;
		/// <summary>
		/// フィルタ検索結果一覧のパステキスト色
		/// </summary>
		private Color _filterResultListPathTextForeColor = Color.Empty;
		/// <summary>
		/// フィルタ検索結果一覧のサマリテキスト色
		/// </summary>
		private Color _filterResultListSummaryTextForeColor = Color.Empty;
		/// <summary>
		/// フィルタ検索結果一覧の奇数行の背景色
		/// </summary>
		private Color _filterResultListOddBackColor = Color.Empty;
		/// <summary>
		/// フィルタ検索結果一覧の偶数行の背景色
		/// </summary>
		private Color _filterResultListEvenBackColor = Color.Empty;
		/// <summary>
		/// フィルタ検索結果一覧の選択された行の背景色
		/// </summary>
		private Color _filterResultListSelectedBackColor = Color.Empty;
		/// <summary>
		/// フィルタ検索結果一覧の選択された行の文字色
		/// </summary>
		private Color _filterResultListSelectedForeColor = Color.Empty;
		/// <summary>
		/// フィルタ検索結果一覧のアイコンの高さと幅の数
		/// </summary>
		private int _filterResultListIconWidthAndHeight;
	}
}
