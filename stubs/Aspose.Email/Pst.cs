// Stands in for Aspose.Email.Storage.Pst (writing an Outlook .pst). Plain stand-in: no PST is written;
// the folder tree and its messages go into one zip container at the given path: a directory entry per
// folder, one .msg entry per message, and store.txt with the display name and each folder's class.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public enum FileFormatVersion
    {
        Unicode
    }

    /// <summary>
    /// Only five members are declared here; Aspose.Email's StandardIpmFolder also names folders
    /// such as Inbox and SentItems.
    /// </summary>
    public enum StandardIpmFolder
    {
        Appointments,
        Contacts,
        DeletedItems,
        Notes,
        Journal
    }

    public class StoreInfo
    {
        internal string DisplayName = "";

        public void ChangeDisplayName(string name)
        {
            DisplayName = name;
        }
    }

    public class PersonalStorage : IDisposable
    {
        private readonly ZipArchive archive;
        private readonly List<FolderInfo> folders = new List<FolderInfo>();
        private readonly Dictionary<StandardIpmFolder, FolderInfo> predefined = new Dictionary<StandardIpmFolder, FolderInfo>();
        private bool disposed;

        private PersonalStorage(string path)
        {
            archive = new ZipArchive(new FileStream(path, FileMode.Create), ZipArchiveMode.Create);
            Store = new StoreInfo();
            RootFolder = new FolderInfo(this, "", "", null);
        }

        public StoreInfo Store { get; }

        public FolderInfo RootFolder { get; }

        /// <summary>
        /// version is ignored here, while Aspose.Email uses it to pick the PST file format.
        /// </summary>
        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            return new PersonalStorage(path);
        }

        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder folder)
        {
            if (predefined.ContainsKey(folder))
            {
                throw new InvalidOperationException("The store already has its " + folder + " folder.");
            }
            predefined[folder] = RootFolder.AddSubFolder(name, ClassOf(folder));
            return predefined[folder];
        }

        public FolderInfo GetPredefinedFolder(StandardIpmFolder folder)
        {
            if (!predefined.ContainsKey(folder))
            {
                return CreatePredefinedFolder(folder.ToString(), folder);
            }
            return predefined[folder];
        }

        internal void AddFolder(FolderInfo folder)
        {
            folders.Add(folder);
            archive.CreateEntry(folder.EntryPath + "/");
        }

        internal void AddMessage(FolderInfo folder, int number, MapiMessage message)
        {
            string temp = Path.GetTempFileName();
            try
            {
                message.Save(temp, SaveOptions.DefaultMsgUnicode);
                string name = (folder.EntryPath.Length > 0 ? folder.EntryPath + "/" : "") + number + ".msg";
                using (Stream entry = archive.CreateEntry(name).Open())
                using (Stream source = File.OpenRead(temp))
                {
                    source.CopyTo(entry);
                }
            }
            finally
            {
                File.Delete(temp);
            }
        }

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            StringBuilder text = new StringBuilder("DisplayName: " + Store.DisplayName + "\n");
            foreach (FolderInfo folder in folders)
            {
                text.Append(folder.EntryPath + "\t" + folder.ContainerClass + "\n");
            }
            using (StreamWriter writer = new StreamWriter(archive.CreateEntry("store.txt").Open(), new UTF8Encoding(false)))
            {
                writer.Write(text.ToString());
            }
            archive.Dispose();
        }

        private static string ClassOf(StandardIpmFolder folder)
        {
            switch (folder)
            {
                case StandardIpmFolder.Appointments: return "IPF.Appointment";
                case StandardIpmFolder.Contacts: return "IPF.Contact";
                case StandardIpmFolder.Notes: return "IPF.StickyNote";
                case StandardIpmFolder.Journal: return "IPF.Journal";
                default: return "IPF.Note";
            }
        }
    }

    public class FolderInfo
    {
        private readonly PersonalStorage storage;
        private readonly List<FolderInfo> subFolders = new List<FolderInfo>();
        private int messageCount;

        internal FolderInfo(PersonalStorage storage, string name, string entryPath, string containerClass)
        {
            this.storage = storage;
            Name = name;
            EntryPath = entryPath;
            ContainerClass = containerClass;
        }

        internal string Name { get; }

        internal string EntryPath { get; }

        internal string ContainerClass { get; }

        public FolderInfo GetSubFolder(string name, bool ignoreCase)
        {
            StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            return subFolders.Find(f => string.Equals(f.Name, name, comparison));
        }

        public FolderInfo AddSubFolder(string name)
        {
            return AddSubFolder(name, null);
        }

        public FolderInfo AddSubFolder(string name, string containerClass)
        {
            if (GetSubFolder(name, false) != null)
            {
                throw new InvalidOperationException("The folder " + name + " already exists.");
            }
            string entryName = name.Replace('/', '_');
            FolderInfo folder = new FolderInfo(storage, name, EntryPath.Length > 0 ? EntryPath + "/" + entryName : entryName, containerClass);
            subFolders.Add(folder);
            storage.AddFolder(folder);
            return folder;
        }

        /// <summary>
        /// Returns nothing here; Aspose.Email's FolderInfo.AddMessage returns the entry ID of the
        /// added message.
        /// </summary>
        public void AddMessage(MapiMessage message)
        {
            storage.AddMessage(this, ++messageCount, message);
        }
    }
}
