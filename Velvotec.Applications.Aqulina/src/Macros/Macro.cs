/*
 * Declares text macros: each transforms a target string through Invoke and reports a display name,
 * summary, kind and whether it supports format strings; format-capable macros add a default format
 * string.
 */
using System;

namespace Velvotec.Applications.Aqulina.Macros
{
    public interface ITextMacro
    {
        string JapaneseName { get; }
        string Summary { get; }
        bool IsSupportStringFormat { get; }
        TextMacroKind Kind { get; }
        string Invoke(string aTargetText);
    }

    public interface IFormatTextMacro : ITextMacro
    {
        string DefaultFormatString { get; }
    }

    /// <summary>
    /// None is zero, so it is the value of an unset TextMacroKind.
    /// </summary>
    public enum TextMacroKind
    {
        None,
        DateTime,
        HtmlEncode,
        HtmlDecode,
        UrlEncode,
        UrlDecode,
        Sort,
        RandomSort,
        ToLower,
        ToUpper,
        Encrypt,
        Decrypt,
        ToHankaku,
        ToZenkaku,
        ToHiragana,
        ToKatakana,
        Trim,
        RemoveDuplicate,
        RemoveEmptyLine,
        CountCharacter,
        StartEndDecoration,
        Numbering,
    }
}
