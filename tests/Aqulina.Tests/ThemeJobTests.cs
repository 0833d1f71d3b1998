using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.UI;
using Velvotec.Libraries.Runtimes.Serialization;
using Xunit;

namespace Velvotec.Applications.Aqulina.Tests
{
    /// <summary>
    /// Issue 16: a theme written as テーマ → エクスポート brings the fonts, colours and icon size back when read.
    /// </summary>
    public class ThemeJobTests
    {
        [Fact]
        public void AnExportedThemeReadsBackTheFontsColoursAndIconSize()
        {
            var settings = Manager.Settings;
            var summary = settings.SummaryFont;
            var back = settings.InputFormTextBackColor;
            var icon = settings.SearchResultIconWidthAndHeight;
            var path = Path.Combine(Path.GetTempPath(), "aqulina-test.theme");
            try
            {
                settings.SummaryFont = new Font(FontFamily.GenericSerif, 11f, FontStyle.Bold);
                settings.InputFormTextBackColor = Color.Yellow;
                settings.SearchResultIconWidthAndHeight = 48;
                BinarySerializeUtility.Serialize(new Theme(), path);
                settings.SummaryFont = summary;
                settings.InputFormTextBackColor = back;
                settings.SearchResultIconWidthAndHeight = icon;

                var theme = (Theme)BinarySerializeUtility.Desirialize(new FileInfo(path));

                Assert.Equal(11f, theme.SummaryFont.Size);
                Assert.True(theme.SummaryFont.Bold);
                Assert.Equal(settings.InputFormFont, theme.InputFormFont);
                Assert.Equal(Color.Yellow.ToArgb(), theme.InputFormTextBackColor.ToArgb());
                Assert.Equal(settings.FilterResultListSelectedBackColor, theme.FilterResultListSelectedBackColor);
                Assert.Equal(48, theme.FilterResultListIconWidthAndHeight);
            }
            finally
            {
                settings.SummaryFont = summary;
                settings.InputFormTextBackColor = back;
                settings.SearchResultIconWidthAndHeight = icon;
                File.Delete(path);
            }
        }

        /// <summary>テーマ → インポート, the file chosen in its dialog by a timer: the result list measures with the theme's font.</summary>
        [Fact]
        public void AnImportedThemeFontIsMeasuredAfresh()
        {
            var settings = Manager.Settings;
            var font = settings.InputFormFont;
            var path = Path.Combine(Path.GetTempPath(), "aqulina-import.theme");
            try
            {
                settings.InputFormFont = new Font(font.FontFamily, font.Size * 3);
                BinarySerializeUtility.Serialize(new Theme(), path);
                settings.InputFormFont = font;
                var before = settings.TextMeasureCache.GetPathSize("Aqulina");
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (sender, args) => {
                        foreach (var form in Application.OpenForms.Cast<Form>().Where(form => form.Visible && form.Modal).ToArray())
                        {
                            form.Controls.OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                            ((Button)form.AcceptButton).PerformClick();
                        }
                    };
                    timer.Start();
                    new Theme().Import();
                }

                Assert.True(settings.TextMeasureCache.GetPathSize("Aqulina").Width > before.Width * 2);
            }
            finally
            {
                settings.InputFormFont = font;
                settings.TextMeasureCache.Clear();
                File.Delete(path);
            }
        }
    }
}
