/*
 * String helpers for file paths: taking the folder part, stripping or adding a final separator,
 * and comparing two paths by their full forms. Only IsSamePath resolves anything; the rest edit
 * the text alone.
 */
using System.IO;
namespace CityGmlParser.Essentials.Expansion.Core
{
    public class PathExtensions
    {
        public static string GetContainingPath(string path)
        {
            var lastSlashIndex = -1;
            // Scans backward for either kind of slash, so "a/b\c.gml" yields "a/b\" with the slash
            // kept; a path with no slash yields null.
            for (var i = path.Length - 1; i >= 0; i--)
            {
                if (path[i] == '/' || path[i] == '\\')
                {
                    lastSlashIndex = i;
                    break;
                }
            }

            if (lastSlashIndex >= 0)
            {
                return path.Substring(0, lastSlashIndex + 1);
            }

            return null;
        }
        
        public static string RemoveTrailingSlashes(string path)
        {
            var separator = Path.DirectorySeparatorChar.ToString();
            var altSeparator = Path.AltDirectorySeparatorChar.ToString();
            // Removes repeated separators one at a time, so "a//" becomes "a" and "/" becomes
            // empty.
            while (path.Length > 0 && (path.EndsWith(separator) || path.EndsWith(altSeparator)))
            {
                path = path.Remove(path.Length - 1);
            }

            return path;
        }

        public static string AddBackslash(string path)
        {
            var separator = Path.DirectorySeparatorChar.ToString();
            var altSeparator = Path.AltDirectorySeparatorChar.ToString();
            path = path.Trim();
            if (path.EndsWith(separator) || path.EndsWith(altSeparator)) return path;
            // Reuses the alternate separator when the path already has one, so on Windows
            // "C:/data" becomes "C:/data/".
            return path.Contains(altSeparator) ? path + altSeparator : path + separator;
        }

        public static bool IsSamePath(string path1, string path2)
        {
            return string.Equals(Path.GetFullPath(path1), Path.GetFullPath(path2),
                System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
