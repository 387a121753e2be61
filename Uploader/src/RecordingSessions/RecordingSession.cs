/*
 * Tracks one recording folder being worked through: the files still to do with their sizes and
 * byte total, the files done, the current file, a free-text stage, and failure flags. The class is
 * abstract; this part scans the folder and exposes its state through getters. RefreshFiles
 * rebuilds the to-do list, and with onlyNewFiles it skips names already in m_FilesProcessed.
 * Failed and TryAgainLater set flags that Restart does not clear.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace RecordingSessions
{
    public abstract partial class RecordingSession
    {
        protected class FileAndSize
        {
            // Methods
            public FileAndSize(string fileName, ulong fileSize)
            {
                FileName = fileName;
                FileSize = fileSize;
            }

            // Fields
            public string FileName;
            public ulong FileSize;
        }

        // Constructor
        public RecordingSession(string folderName, [MarshalAs(UnmanagedType.U1)] bool singleFile)
        {
            // With singleFile true no folder scan is made, so m_FilesToProcess stays empty and
            // HasFiles returns false until RefreshFiles runs.
            m_OriginalFolderName = folderName;
            m_FolderName = folderName;
            m_BytesToProcess = 0;
            m_BytesProcessed = 0;
            m_Stage = "";
            if (!singleFile)
            {
                // RefreshFiles is virtual, so an override in a derived class runs here before that
                // class's own constructor body.
                RefreshFiles(false);
            }
        }

        public RecordingSession()
        {
            m_FolderName = "";
            m_OriginalFolderName = "";
            m_BytesToProcess = 0;
            m_BytesProcessed = 0;
            m_Stage = "";
        }

        /// <summary>
        /// Lists the files of the session folder (not its subfolders) with their sizes into
        /// m_FilesToProcess and m_BytesToProcess. With onlyNewFiles, files already processed are left
        /// out.
        /// </summary>
        protected virtual void RefreshFiles(bool onlyNewFiles)
        {
            // Clearing first makes each call a full rebuild, and resetting the total with it keeps
            // m_BytesToProcess equal to the sum of the listed sizes.
            m_FilesToProcess.Clear();
            m_BytesToProcess = 0;
            foreach (string file in Directory.GetFiles(m_FolderName))
            {
                // Matching is on the exact path string GetFiles returns, so the same file under a
                // different spelling of the path counts as new.
                if (onlyNewFiles && m_FilesProcessed.Exists(f => f.FileName == file))
                    continue;
                // FileInfo.Length is a non-negative long, so the cast to ulong keeps its value; a
                // file removed between listing and this line makes reading Length throw.
                FileAndSize fileAndSize = new FileAndSize(file, (ulong)new FileInfo(file).Length);
                m_FilesToProcess.Add(fileAndSize);
                m_BytesToProcess += fileAndSize.FileSize;
            }
        }

        public string GetFolderName()
        {
            return m_FolderName;
        }


        public string GetOriginalFolderName()
        {
            return m_OriginalFolderName;
        }


        /// <summary>
        /// Never returns null: an unset current file reads as an empty string.
        /// </summary>
        public string GetCurrentFileName()
        {
            string text;
            if (m_CurrentFileName == null)
            {
                text = "";
            }
            else
            {
                text = m_CurrentFileName;
            }
            return text;
        }


        /// <summary>
        /// U1 marshals the result as a one-byte boolean for native callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasFiles()
        {
            int num;
            if (m_FilesToProcess.Count > 0)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            return (num != 0);
        }


        public string GetStage()
        {
            return m_Stage;
        }


        public void TryAgainLater()
        {
            m_FailedTemporarily = true;
            DateTime now = DateTime.Now;
            m_FailedAt = now;
        }


        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsReady()
        {
            return true;
        }


        public void Failed()
        {
            m_Failed = true;
            // A stage already beginning with "failure", such as a more detailed failure text, is
            // kept rather than overwritten.
            if (m_Stage.StartsWith("failure") == false)
            {
                m_Stage = "failure";
            }
        }


        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasFailed()
        {
            bool @bool = true;
            int num;
            if (m_Failed == @bool)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            return (num != 0);
        }


        /// <summary>
        /// Only the stage text is cleared; m_Failed and m_FailedTemporarily stay set, so HasFailed
        /// still returns true after a failure.
        /// </summary>
        public void Restart()
        {
            m_Stage = "";
        }


        protected string m_FolderName;

        protected string m_OriginalFolderName;

        protected ulong m_BytesToProcess;

        protected ulong m_BytesProcessed;

        protected readonly List<FileAndSize> m_FilesToProcess = new List<FileAndSize>();

        protected readonly List<FileAndSize> m_FilesProcessed = new List<FileAndSize>();

        protected string m_CurrentFileName;

        protected ulong m_CurrentFileSize;

        protected string m_Stage;

        protected bool m_Failed;

        protected bool m_FailedTemporarily;

        protected DateTime m_FailedAt;
    }
}
