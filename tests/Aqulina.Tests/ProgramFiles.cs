using System;
using System.Collections.Generic;
using System.IO;
using Velvotec.Applications.Aqulina.Core;

namespace Velvotec.Applications.Aqulina.Tests
{
    /// <summary>
    /// Keeps the settings and item files beside Aqulina.exe as the test found them: they are set aside
    /// on creation and put back on Dispose.
    /// </summary>
    public sealed class ProgramFiles : IDisposable
    {
        static readonly string[] Names = { "setting.dat", "item.dat", "item_backup.dat" };
        readonly Dictionary<string, byte[]> mySaved = new Dictionary<string, byte[]>();

        public ProgramFiles()
        {
            foreach (var name in Names)
            {
                var path = PathOf(name);
                if (File.Exists(path))
                {
                    mySaved[name] = File.ReadAllBytes(path);
                    File.Delete(path);
                }
            }
        }

        public static string PathOf(string aName)
        {
            return Path.Combine(Manager.CurrentDirectory.FullName, aName);
        }

        public void Dispose()
        {
            foreach (var name in Names)
            {
                var path = PathOf(name);
                if (mySaved.ContainsKey(name))
                    File.WriteAllBytes(path, mySaved[name]);
                else if (File.Exists(path))
                    File.Delete(path);
            }
        }
    }
}
