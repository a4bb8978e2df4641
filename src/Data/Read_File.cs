/*
 * Loads content for the web server: embedded resources by manifest name, files under the working
 * directory, and HTML pages from its WebSeite folder.
 */
using System;
using System.IO;
using System.Reflection;

namespace DirectShowHLS.Data
{
    public static class read_File
    {
        public static Stream read_ASS(string loc)
        {
            var thisExe = Assembly.GetExecutingAssembly();

            Stream file = thisExe.GetManifestResourceStream(loc);

            if (file == null) { return null; }

            file.Position = 0L;
            return file;
        }

        public static Stream read_file(string _loc)
        {
            string basePath;
            string loc_public;

            try
            {
                basePath = Path.GetFullPath(Environment.CurrentDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                // _loc is appended as text, so it must start with a separator, e.g.
                // "\WebSeite\404.html"; GetFullPath resolves any ".." before the prefix check.
                loc_public = Path.GetFullPath(Environment.CurrentDirectory + _loc);
            }
            catch (Exception) { return null; }

            // The trailing separator on basePath makes the check match whole folder names, so
            // "C:\appX\f" fails for base "C:\app\".
            if (!loc_public.StartsWith(basePath, StringComparison.OrdinalIgnoreCase)) { return null; }

            if (!File.Exists(loc_public)) { return null; }

            // The stream is opened for reading only, shared with other readers and writers; callers
            // must close it.
            return new FileStream(loc_public, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }

        public static string read_page(string name)
        {
            // read_file returns null for a missing page, and the StreamReader constructor then
            // throws.
            StreamReader reader = new StreamReader(read_file("\\WebSeite\\" + name));

            string page = reader.ReadToEnd();

            reader.Close();
            return page;
        }
    }
}
