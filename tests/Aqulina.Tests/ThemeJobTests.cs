/*
 * A theme makes a round trip through a file. Four looks on the shared Manager.Settings are changed
 * and exported, the originals are put back, and then the file is imported.
 * ItemTreeEditJobTests.AnswerFileDialog gives both the export and the import the same fixed temp
 * path. Because Manager.Settings is shared with other tests, every changed value and the text
 * measure cache are restored in finally.
 */
using System.Drawing;
using System.IO;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Applications.Aqulina.UI;
using Xunit;

namespace Velvotec.Applications.Aqulina.Tests
{
    /// <summary>
    /// テーマ → エクスポート, then インポート, each file chosen in its dialog by a timer: the fonts,
    /// colours and icon size come back, and the result list measures with the theme's font.
    /// </summary>
    public class ThemeJobTests
    {
        [Fact]
        public void AnExportedThemeImportsBackItsLookAndIsMeasuredAfresh()
        {
            var settings = Manager.Settings;
            var font = settings.InputFormFont;
            var summary = settings.SummaryFont;
            var back = settings.InputFormTextBackColor;
            var icon = settings.SearchResultIconWidthAndHeight;
            var path = Path.Combine(Path.GetTempPath(), "aqulina-test.theme");
            // File.Delete does not throw when the file is absent, and it clears out any earlier
            // run's file before the export.
            File.Delete(path);
            try
            {
                // The font size is tripled so that, after import, the measured width of "Aqulina"
                // must be more than twice the baseline. That only holds if the cache measures
                // again with the imported font rather than returning the size it cached earlier.
                settings.InputFormFont = new Font(font.FontFamily, font.Size * 3);
                settings.SummaryFont = new Font(FontFamily.GenericSerif, 11f, FontStyle.Bold);
                settings.InputFormTextBackColor = Color.Yellow;
                settings.SearchResultIconWidthAndHeight = 48;
                ItemTreeEditJobTests.AnswerFileDialog(path, new Theme().Export);
                settings.InputFormFont = font;
                settings.SummaryFont = summary;
                settings.InputFormTextBackColor = back;
                settings.SearchResultIconWidthAndHeight = icon;
                // This is measured with the original font, after the restore, so it is the
                // baseline for the comparison below.
                var before = settings.TextMeasureCache.GetPathSize("Aqulina");
                ItemTreeEditJobTests.AnswerFileDialog(path, new Theme().Import);

                Assert.True(settings.TextMeasureCache.GetPathSize("Aqulina").Width > before.Width * 2);
                Assert.Equal(11f, settings.SummaryFont.Size);
                Assert.True(settings.SummaryFont.Bold);
                // ToArgb is compared because Color equality also compares whether a colour is
                // named. A Color.Yellow read back from a file as plain ARGB could otherwise be
                // unequal.
                Assert.Equal(Color.Yellow.ToArgb(), settings.InputFormTextBackColor.ToArgb());
                Assert.Equal(48, settings.SearchResultIconWidthAndHeight);
            }
            finally
            {
                settings.InputFormFont = font;
                settings.SummaryFont = summary;
                settings.InputFormTextBackColor = back;
                settings.SearchResultIconWidthAndHeight = icon;
                settings.TextMeasureCache.Clear();
                File.Delete(path);
            }
        }
    }
}
