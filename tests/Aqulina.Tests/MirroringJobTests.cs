/*
 * Checks one mirroring run from a source folder to a target folder, both built under the temp
 * folder with chosen contents and write times. Source files missing from the target, or newer than
 * the target's copy, are expected to be copied, including files in subfolders. A target file newer
 * than the source's stays as it is. Files and folders found only in the target are expected to be
 * removed.
 */
using System;
using System.IO;
using Velvotec.Applications.Aqulina.Core;
using Velvotec.Libraries.UI;
using Xunit;

namespace Velvotec.Applications.Aqulina.Tests
{
    /// <summary>データ同期: the copy the menus and the drive insertion run once they have found the drive.</summary>
    public class MirroringJobTests
    {
        [Fact]
        public void CopiesNewAndNewerFilesAndDeletesWhatTheSourceLacks()
        {
            var root = Path.Combine(Path.GetTempPath(), "aqulina-mirroring-test");
            var source = Path.Combine(root, "pc");
            var target = Path.Combine(root, "stick");
            // Two hours back is well before the DateTime.Now stamps, so the older side is never in
            // doubt when the times are compared.
            var older = DateTime.Now.AddHours(-2);
            try
            {
                write(Path.Combine(source, "changed.txt"), "new", DateTime.Now);
                write(Path.Combine(source, "added.txt"), "added", DateTime.Now);
                // kept.txt is older here than on the stick, so the stick's text "stick, newer"
                // must survive the run.
                write(Path.Combine(source, "kept.txt"), "pc", older);
                write(Path.Combine(source, "themes", "blue.theme"), "blue", DateTime.Now);
                write(Path.Combine(target, "changed.txt"), "old", older);
                write(Path.Combine(target, "kept.txt"), "stick, newer", DateTime.Now);
                // deleted.txt and the folder extra exist only on the stick, so the run must remove
                // both, the folder with its file.
                write(Path.Combine(target, "deleted.txt"), "deleted", older);
                write(Path.Combine(target, "extra", "x.txt"), "x", older);

                // The assertions read the files right after this call, so the copy must be
                // finished when Mirroring returns.
                using (var form = new ProgressForm())
                    Manager.MirroringManager.Mirroring(new Velvotec.Libraries.IO.Directory(source), target, form);

                Assert.Equal("new", File.ReadAllText(Path.Combine(target, "changed.txt")));
                Assert.Equal("added", File.ReadAllText(Path.Combine(target, "added.txt")));
                Assert.Equal("stick, newer", File.ReadAllText(Path.Combine(target, "kept.txt")));
                Assert.Equal("blue", File.ReadAllText(Path.Combine(target, "themes", "blue.theme")));
                Assert.False(File.Exists(Path.Combine(target, "deleted.txt")));
                Assert.False(Directory.Exists(Path.Combine(target, "extra")));
            }
            finally
            {
                // The whole tree is removed even when an assertion fails, so nothing is left under
                // the temp folder.
                Directory.Delete(root, true);
            }
        }

        static void write(string aPath, string aText, DateTime aTime)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(aPath));
            File.WriteAllText(aPath, aText);
            // WriteAllText stamps the file with the current time, so the chosen time can only be
            // set after writing.
            File.SetLastWriteTime(aPath, aTime);
        }
    }
}
