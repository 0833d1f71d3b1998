/*
 * Carries a dropped file to event handlers, wrapping the path as a Shortcut when it names a .lnk
 * file and as a plain File otherwise.
 */
namespace Velvotec.Applications.Aqulina.Core
{
    using Velvotec.Assertions;
    using Velvotec.Libraries.IO;
    using System;

    public class FileDropEventArgs : EventArgs
    {
        private readonly IFileElement _file;
        public FileDropEventArgs( string aFilePath )
        {
            Expects.ForArgument.That( aFilePath, "aFilePath" ).HasCharacterByTrimmed();

            var file = new File( aFilePath );
            // The path must be non-blank per the check above; the extension is compared lowercased
            // and without a dot, so App.LNK and app.lnk both count as shortcuts.
            var isShortcut = ( ( string )file.Extension ).ToLower() == "lnk";

            if ( isShortcut )
            {
                _file = new Shortcut( ( string )file );
                return;
            }
            _file = file;
        }

        public IFileElement File
        {
            get { return _file; }
        }
    }
}
