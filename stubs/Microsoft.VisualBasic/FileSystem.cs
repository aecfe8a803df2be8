// Stand-in for Microsoft.VisualBasic.FileIO.FileSystem (Microsoft.VisualBasic.dll), which this machine's Mono lacks.
// Only the calls of the Manager's node tree, node dialogs and analysis: copy, delete and rename a folder, copy a file, through System.IO.
// The dialogs' UI options are taken, not shown: errors come back as exceptions.
using System.IO;

namespace Microsoft.VisualBasic.FileIO
{
    public enum UIOption
    {
        OnlyErrorDialogs = 2,
        AllDialogs = 3
    }

    public enum RecycleOption
    {
        DeletePermanently = 2,
        SendToRecycleBin = 3
    }

    public enum UICancelOption
    {
        DoNothing = 2,
        ThrowException = 3
    }

    public enum DeleteDirectoryOption
    {
        ThrowIfDirectoryNonEmpty = 4,
        DeleteAllContents = 5
    }

    public static class FileSystem
    {
        public static void CopyDirectory(string sourceDirectoryName, string destinationDirectoryName, bool overwrite)
        {
            Directory.CreateDirectory(destinationDirectoryName);
            foreach (string file in Directory.GetFiles(sourceDirectoryName))
            {
                File.Copy(file, Path.Combine(destinationDirectoryName, Path.GetFileName(file)), overwrite);
            }
            foreach (string directory in Directory.GetDirectories(sourceDirectoryName))
            {
                CopyDirectory(directory, Path.Combine(destinationDirectoryName, Path.GetFileName(directory)), overwrite);
            }
        }

        public static void DeleteDirectory(string directory, DeleteDirectoryOption onDirectoryNotEmpty)
        {
            Directory.Delete(directory, onDirectoryNotEmpty == DeleteDirectoryOption.DeleteAllContents);
        }

        public static void DeleteDirectory(string directory, UIOption showUI, RecycleOption recycle, UICancelOption onUserCancel)
        {
            Directory.Delete(directory, true);
        }

        public static void CopyFile(string sourceFileName, string destinationFileName, UIOption showUI)
        {
            File.Copy(sourceFileName, destinationFileName, true);
        }

        public static void RenameDirectory(string directory, string newName)
        {
            Directory.Move(directory, Path.Combine(Path.GetDirectoryName(directory.TrimEnd(Path.DirectorySeparatorChar)), newName));
        }
    }
}
