// Stands in for Lotus Notes / Domino (the Notes client's COM objects, namespace Domino). Plain stand-in:
// a database is a folder at the path given to CreateFromTemplate (database.txt holds its template and ACL);
// each saved document is a text file (its items, then its MIME body), its embedded files copied into a
// folder beside it, placed under the Notes folder given to PutInFolder ('\' separators: sub-folders).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Domino
{
    public enum ACLLEVEL
    {
        ACLLEVEL_READER
    }

    public enum EOL_TYPE
    {
        EOL_NONE
    }

    public enum MIME_ENCODING
    {
        ENC_IDENTITY_8BIT
    }

    public enum EMBED_TYPE
    {
        EMBED_ATTACHMENT
    }

    public interface NotesSession
    {
        string NotesVersion { get; }

        void Initialize(string password);

        NotesDatabase GetDatabase(string server, string fileName, bool createOnFail);

        NotesStream CreateStream();
    }

    public class NotesSessionClass : NotesSession
    {
        private bool initialized;

        public string NotesVersion
        {
            get
            {
                Started();
                // A fixed release string, whatever is installed; the Notes client reports its own
                // release.
                return "Release 9.0.1";
            }
        }

        /// <summary>
        /// The password is ignored here; the Notes client uses it to open the user's ID file.
        /// </summary>
        public void Initialize(string password)
        {
            initialized = true;
        }

        public NotesDatabase GetDatabase(string server, string fileName, bool createOnFail)
        {
            // server and createOnFail are ignored and nothing on disk is opened or checked, while
            // the Notes call opens the named database on that server.
            return new NotesDatabase(Started(), fileName);
        }

        public NotesStream CreateStream()
        {
            Started();
            return new NotesStream();
        }

        private NotesSessionClass Started()
        {
            if (!initialized)
            {
                throw new InvalidOperationException("The Notes session is not initialized.");
            }
            return this;
        }
    }

    public class NotesDatabase
    {
        private readonly NotesSessionClass session;

        internal NotesDatabase(NotesSessionClass session, string path)
        {
            this.session = session;
            Path = path;
        }

        internal string Path { get; }

        /// <summary>
        /// server, inherit and maxSize are ignored here.
        /// </summary>
        public NotesDatabase CreateFromTemplate(string server, string fileName, bool inherit, int maxSize)
        {
            Directory.CreateDirectory(fileName);
            File.WriteAllText(System.IO.Path.Combine(fileName, "database.txt"), "Template: " + Path + "\n");
            return new NotesDatabase(session, fileName);
        }

        public void GrantAccess(string name, ACLLEVEL level)
        {
            File.AppendAllText(System.IO.Path.Combine(Path, "database.txt"), "ACL: " + name + " = " + level + "\n");
        }

        public NotesDocument CreateDocument()
        {
            return new NotesDocument(this);
        }
    }

    public class NotesStream
    {
        internal readonly StringBuilder Text = new StringBuilder();

        public void WriteText(string text, EOL_TYPE eol)
        {
            Text.Append(text);
        }
    }

    public class NotesMIMEEntity
    {
        internal string ItemName;
        internal string ContentType;
        internal string Text;

        public void SetContentFromText(NotesStream stream, string contentType, MIME_ENCODING encoding)
        {
            ContentType = contentType;
            Text = stream.Text.ToString();
        }
    }

    public class NotesEmbeddedObject
    {
        internal NotesEmbeddedObject(string name, byte[] data)
        {
            Name = name;
            Data = data;
        }

        internal string Name { get; }

        internal byte[] Data { get; }
    }

    public class NotesRichTextItem
    {
        internal readonly List<NotesEmbeddedObject> Embedded = new List<NotesEmbeddedObject>();

        /// <summary>
        /// className and name are ignored here; the embedded file keeps the file name of source,
        /// and its bytes are read at once.
        /// </summary>
        public NotesEmbeddedObject EmbedObject(EMBED_TYPE type, string className, string source, string name)
        {
            NotesEmbeddedObject embedded = new NotesEmbeddedObject(Path.GetFileName(source), File.ReadAllBytes(source));
            Embedded.Add(embedded);
            return embedded;
        }
    }

    public class NotesDocument
    {
        private readonly NotesDatabase database;
        private readonly List<KeyValuePair<string, object>> items = new List<KeyValuePair<string, object>>();
        private NotesMIMEEntity mime;
        private string folder;
        private string file;

        internal NotesDocument(NotesDatabase database)
        {
            this.database = database;
            folder = database.Path;
        }

        public NotesMIMEEntity CreateMIMEEntity(string itemName)
        {
            mime = new NotesMIMEEntity { ItemName = itemName };
            return mime;
        }

        public void ReplaceItemValue(string name, object value)
        {
            items.RemoveAll(i => string.Equals(i.Key, name, StringComparison.OrdinalIgnoreCase));
            items.Add(new KeyValuePair<string, object>(name, value));
        }

        public NotesRichTextItem CreateRichTextItem(string name)
        {
            NotesRichTextItem item = new NotesRichTextItem();
            ReplaceItemValue(name, item);
            return item;
        }

        /// <summary>
        /// All three flags are ignored, and true is always returned once the file is written.
        /// </summary>
        public bool Save(bool force, bool makeResponse, bool markRead)
        {
            if (file == null)
            {
                file = FreeName(folder);
            }
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, object> item in items)
            {
                NotesRichTextItem rich = item.Value as NotesRichTextItem;
                if (rich != null)
                {
                    text.Append(item.Key + ": [" + string.Join(", ", rich.Embedded.ConvertAll(e => e.Name)) + "]\n");
                    foreach (NotesEmbeddedObject embedded in rich.Embedded)
                    {
                        File.WriteAllBytes(Path.Combine(Directory.CreateDirectory(FilesOf(file)).FullName, embedded.Name), embedded.Data);
                    }
                }
                else
                {
                    text.Append(item.Key + ": " + Convert.ToString(item.Value, CultureInfo.InvariantCulture) + "\n");
                }
            }
            if (mime != null)
            {
                text.Append("\n" + mime.ItemName + " (MIME)\nContent-Type: " + mime.ContentType + "\nContent-Transfer-Encoding: 8bit\n\n" + mime.Text);
            }
            File.WriteAllText(file, text.ToString(), new UTF8Encoding(false));
            return true;
        }

        public void PutInFolder(string folderName, bool createOnFail)
        {
            string target = database.Path;
            foreach (string part in folderName.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                target = Path.Combine(target, part);
            }
            if (!Directory.Exists(target) && !createOnFail)
            {
                throw new DirectoryNotFoundException("No Notes folder " + folderName);
            }
            folder = Directory.CreateDirectory(target).FullName;
            if (file != null && Path.GetDirectoryName(file) != folder)
            {
                string moved = FreeName(folder);
                File.Move(file, moved);
                if (Directory.Exists(FilesOf(file)))
                {
                    Directory.Move(FilesOf(file), FilesOf(moved));
                }
                file = moved;
            }
        }

        private static string FreeName(string folder)
        {
            int number = 1;
            while (File.Exists(Path.Combine(folder, number + ".txt")))
            {
                number++;
            }
            return Path.GetFullPath(Path.Combine(folder, number + ".txt"));
        }

        private static string FilesOf(string document)
        {
            return Path.ChangeExtension(document, ".files");
        }
    }
}
