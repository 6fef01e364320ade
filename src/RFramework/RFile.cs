/*
 * Reads and writes whole text or byte files, creating the target folder first when writing.
 */
using System.IO;

namespace RFramework.Tool
{
    /// <summary>
    /// Text and byte file helpers; writing makes the folder.
    /// </summary>
    public static class RFile
    {
        public static string Read(string path)
        {
            return File.ReadAllText(path);
        }

        public static void Write(string path, string text)
        {
            MakeFolder(path);
            File.WriteAllText(path, text);
        }

        public static void WriteBytes(string path, byte[] bytes)
        {
            MakeFolder(path);
            File.WriteAllBytes(path, bytes);
        }

        /// <summary>
        /// The path needs a directory part, because CreateDirectory rejects the empty string that
        /// GetDirectoryName returns for a bare file name.
        /// </summary>
        static void MakeFolder(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
        }
    }
}
