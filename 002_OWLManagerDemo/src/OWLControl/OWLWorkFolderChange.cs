/*
 * Lets the user pick a new work folder and accepts it only after checks. The dialog reopens on the
 * current path until the chosen folder exists, is not on a CD-ROM drive, and takes a test
 * subfolder that can be created and deleted. An accepted path is stored in NewWorkFolder.
 * IsErrorAbort makes a failed check end the prompt instead of reopening it.
 */
namespace OWLManager.OWLControl
{
    using OWLManager.Acquisition;
    using OWLManager.UT;
    using System;
    using System.IO;
    using System.Windows.Forms;


    public class OWLWorkFolderChange
    {
        public string NewWorkFolder
        {
            get
            {
                return this.newWorkFolder;
            }
        }

        public bool IsErrorAbort
        {
            get
            {
                return this.isErrorAbort;
            }
            set
            {
                this.isErrorAbort = value;
            }
        }

        private string newWorkFolder = string.Empty;
        private bool isErrorAbort;

        public OWLWorkFolderChange()
        {
        }

        /// <summary>
        /// Returns true on cancel or on abort after an error, and false only when a folder was
        /// accepted and stored in NewWorkFolder.
        /// </summary>
        public bool ShowChangeDialog(string currentWorkFolderPath)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.ShowNewFolderButton = false;
            folderBrowserDialog.Description = "Choose Work Folder";
            while (true)
            {
                // Resets to the starting path on every pass, so a rejected choice is not
                // preselected next time.
                folderBrowserDialog.SelectedPath = currentWorkFolderPath;
                if (folderBrowserDialog.ShowDialog() == DialogResult.Cancel)
                {
                    return true;
                }
                // UNC paths skip the drive check because DriveInfo accepts only drive-letter
                // paths.
                if (!Directory.Exists(folderBrowserDialog.SelectedPath))
                {
                    MessageBox.Show("存在しないディレクトリです。");
                }
                else if (!folderBrowserDialog.SelectedPath.StartsWith(@"\\") && new DriveInfo(folderBrowserDialog.SelectedPath).DriveType == DriveType.CDRom)
                {
                    MessageBox.Show("DriveType が CDRom の場合、ワークフォルダとして指定できません。");
                }
                else
                {
                    try
                    {
                        // Writability probe: a unique GUID name cannot collide with an existing
                        // folder, and any failure to create or delete it rejects the choice.
                        string testFolderName = Guid.NewGuid().ToString();
                        string testFolderPath = Path.Combine(folderBrowserDialog.SelectedPath, testFolderName);
                        Directory.CreateDirectory(testFolderPath);
                        Directory.Delete(testFolderPath);
                        this.newWorkFolder = folderBrowserDialog.SelectedPath;
                        return false;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("変更先が不正です。");
                    }
                }
                // When set, the first rejected folder ends the prompt with true and leaves
                // NewWorkFolder unchanged.
                if (this.IsErrorAbort)
                {
                    return true;
                }
            }
        }
    }
}
