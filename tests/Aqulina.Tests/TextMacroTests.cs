/*
 * Each macro comes from TextMacroProvider.CreateMacro for one TextMacroKind and runs on fixed
 * input. Line macros take Environment.NewLine-joined text, and the expected results show that Sort
 * and RemoveEmptyLine end with an empty line. RemoveDuplicate drops only repeats that are next to
 * each other, so "a a a b a" gives "a b a". The encoding, width, kana and case macros are checked
 * in both directions. Encryption is checked only as a round trip, since its output is not fixed
 * here.
 */
using System;
using Velvotec.Applications.Aqulina.Macros;
using Xunit;

namespace Velvotec.Applications.Aqulina.Tests
{
    public class TextMacroTests
    {
        static string Run(TextMacroKind aKind, string aText)
        {
            return TextMacroProvider.CreateMacro(aKind).Invoke(aText);
        }

        static string Lines(params string[] someLines)
        {
            return string.Join(Environment.NewLine, someLines);
        }

        [Fact]
        public void LineMacrosSortTrimAndRemoveLines()
        {
            Assert.Equal(Lines("apple", "banana", "cherry", ""), Run(TextMacroKind.Sort, Lines("cherry", "apple", "banana")));
            // The tab and the ideographic space U+3000 are trimmed as well as ASCII spaces, but
            // the space inside "b c" stays.
            Assert.Equal(Lines("a", "b c", "d"), Run(TextMacroKind.Trim, Lines("  a", "b c\t", "\u3000d ")));
            Assert.Equal(Lines("a", "b", "a"), Run(TextMacroKind.RemoveDuplicate, Lines("a", "a", "a", "b", "a")));
            Assert.Equal(Lines("a", "b", ""), Run(TextMacroKind.RemoveEmptyLine, Lines("a", "", "  ", "b")));
        }

        [Fact]
        public void EncodingMacrosRoundTrip()
        {
            Assert.Equal("a+b%26c", Run(TextMacroKind.UrlEncode, "a b&c"));
            Assert.Equal("a b&c", Run(TextMacroKind.UrlDecode, "a+b%26c"));
            Assert.Equal("&lt;p&gt;&amp;&quot;", Run(TextMacroKind.HtmlEncode, "<p>&\""));
            Assert.Equal("<p>&\"", Run(TextMacroKind.HtmlDecode, "&lt;p&gt;&amp;&quot;"));
        }

        [Fact]
        public void CharacterMacrosChangeWidthKanaAndCase()
        {
            Assert.Equal("ABC123ｱｲｳ", Run(TextMacroKind.ToHankaku, "ＡＢＣ１２３アイウ"));
            Assert.Equal("ＡＢＣ１２３アイウ", Run(TextMacroKind.ToZenkaku, "ABC123ｱｲｳ"));
            Assert.Equal("あいうabc", Run(TextMacroKind.ToHiragana, "アイウabc"));
            Assert.Equal("アイウabc", Run(TextMacroKind.ToKatakana, "あいうabc"));
            Assert.Equal("ABC", Run(TextMacroKind.ToUpper, "abc"));
            Assert.Equal("abc", Run(TextMacroKind.ToLower, "ABC"));
        }

        [Fact]
        public void EncryptThenDecryptGivesTheText()
        {
            var encrypted = Run(TextMacroKind.Encrypt, "秘密のテキスト 123");
            Assert.NotEqual("秘密のテキスト 123", encrypted);
            Assert.Equal("秘密のテキスト 123", Run(TextMacroKind.Decrypt, encrypted));
        }

        [Fact]
        public void DateTimeMacroFormatsNow()
        {
            // The input acts as the format string. The expected value is formatted from a second,
            // separate reading of DateTime.Now.
            var formatted = Run(TextMacroKind.DateTime, "yyyy/MM/dd");
            Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd"), formatted);
        }
    }
}
