/*
 * Recursively copies a directory tree, copying the files first and then each subdirectory into a
 * same-named folder under the destination.
 */
using System.IO;

namespace subiekt2sklep.Helpers
{
    public class FolderCopyHelper
    {
        public static void CopyDirectory(string sourceDir, string destinationDir, bool overwrite = true)
        {
            if (!Directory.Exists(sourceDir))
                throw new DirectoryNotFoundException("Source directory not found: " + sourceDir);

            // If the folder already exists, nothing is created, so copying into an existing tree
            // merges the two. With overwrite false, the first name clash makes File.Copy throw.
            Directory.CreateDirectory(destinationDir);

            foreach (var file in Directory.GetFiles(sourceDir))
            {
                var target = Path.Combine(destinationDir, Path.GetFileName(file));
                File.Copy(file, target, overwrite);
            }

            foreach (var dir in Directory.GetDirectories(sourceDir))
            {
                var target = Path.Combine(destinationDir, Path.GetFileName(dir));
                CopyDirectory(dir, target, overwrite);
            }
        }
    }
}
