/*
 * Copies mail from folders on an IMAP source server into the target chosen by iSavingType: a PST
 * folder tree, per-message MSG, EML, MHTML, HTML, PDF, XPS, RTF or DOC files, mbox files, Notes
 * documents, an Exchange folder or a second IMAP server. ReadFolderStructure takes the parallel
 * ListSelectedPath and ListSelectedTags lists one index at a time. For each index it first turns
 * the path entry into target folders, then reads the source folder named by the tag page by page
 * and writes each message in the chosen format. Form fields carry shared state, among them
 * mboxWriter, isStopped, personalStorage, savingOption, isOfficeInstalled and the connection
 * settings. GetAttachmentFileName cuts attachment and resource names down to a bare file name
 * before they become parts of output paths.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Clients;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Clients.Imap;
using Aspose.Email.Mapi;
using Aspose.Email.Printing;
using Aspose.Email.Storage.Mbox;
using Aspose.Email.Storage.Pst;
using iTextSharp.text.pdf;
using NReco.PdfGenerator;
using StringResources;

namespace EMLConverterWizard
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Does the whole export in one call and returns nothing; every result is a file, a store
        /// or server folder, or a dialog. folderInfo_Write and folderPath are the base PST folder
        /// and the base location, and each path walk advances them. strCurrentFolder is replaced by
        /// each selected path. strTreePath goes to BuildFileName for every generated file name.
        /// clientImapTarget receives the appends for the second-server target. An iSavingType that
        /// no message branch matches still builds local directories and reads messages, but writes
        /// nothing for them.
        /// </summary>
        public void ReadFolderStructure(
          int iSavingType,
          MboxrdStorageReader objMStorageReader,
          FolderInfo folderInfo_Write,
          string folderPath,
          string strTreePath,
          string strCurrentFolder,
          ImapClient clientImapTarget)
        {
            // Any exception that gets past the inner handlers ends the whole export here with no
            // message and nothing rethrown, so the caller cannot tell a partial export from a
            // complete one.
            try
            {
                // Progress and status start at zero. UpdateProgress later receives the count of
                // messages looked at in the current folder, and UpdateStatusLabel the count
                // converted in it.
                UpdateProgress(0);
                UpdateStatusLabel(0);
                ImapClient clientImapSource = null;
                // The source connection is opened once and shared by all selected folders, on port
                // 993 with SecurityOptions.Auto, using the host and credentials held in form
                // fields. If the constructor throws, the user sees a decoded message and the
                // method returns before any target folder or file is made.
                try
                {
                    clientImapSource = new ImapClient(host, 993, userName, password);
                    clientImapSource.SecurityOptions = SecurityOptions.Auto;
                }
                catch
                {
                    string strBody = StringTable.DecodeString(17895);
                    DialogResult r = TopMostMessageBox.Show(strBody, messageCaption);
                    return;
                }
                FileStream fileStreamMbox = null;
                // The entry values of the PST folder and the path are kept because both are
                // advanced segment by segment during each walk. Restoring them at the top of every
                // iteration makes each selected path start from the same base instead of nesting
                // under the folder reached by the previous path.
                FolderInfo folderInfo_MboxReal = folderInfo_Write;
                string folderPath_MboxReal = folderPath;
                // Both ListSelectedPath and ListSelectedTags are read with the index ifol, so they
                // must have the same length and order. The path entry only shapes the target
                // folders; the tag entry names the folder selected on the source server.
                for (int ifol = 0; ifol < ListSelectedPath.Count; ifol++)
                {
                    // The status count restarts at zero for each folder, in step with
                    // iNoConverted, which is also declared fresh for each folder further down.
                    UpdateStatusLabel(0);
                    // Each path gets a fresh ExchangeFolderInfo. Only the Exchange branch replaces
                    // it with the folder it creates, and the Exchange append later uses that
                    // folder's Uri.
                    ExchangeFolderInfo tagFolderInfo = new ExchangeFolderInfo();
                    // An empty path entry is skipped entirely: no folder is built and no source
                    // messages are read for that index.
                    if (ListSelectedPath[ifol].Length > 0)
                    {
                        // This try covers only the building of the target structure. Its empty
                        // catch swallows any failure, and the message export below still runs into
                        // whatever folder or path had been reached when it stopped.
                        try
                        {
                            string strSelectedPath = ListSelectedPath[ifol];
                            try
                            {
                                // Drops everything from the last occurrence of a decoded separator
                                // onward. When the separator is absent, LastIndexOf returns -1 and
                                // Substring(0, -1) throws ArgumentOutOfRangeException. The empty
                                // catch then leaves the string unchanged. The same idiom trims
                                // each segment in every branch below.
                                strSelectedPath = strSelectedPath.Substring(0, strSelectedPath.LastIndexOf(StringTable.DecodeString(18006)));
                            }
                            catch
                            {
                            }
                            string strFilePath = strSelectedPath;
                            // Restore the base folder and base path saved before the loop, so this
                            // path is built from the top.
                            folderInfo_Write = folderInfo_MboxReal;
                            folderPath = folderPath_MboxReal;
                            // strCurrentFolder is overwritten with the trimmed selected path, so
                            // the caller's argument is not read past this point. The Exchange
                            // branch derives its folder name from this value, and the Notes output
                            // files each document under it.
                            strCurrentFolder = strFilePath;
                            string strFoldertxt_Final = strCurrentFolder;
                            // Parenthesised groups are removed one at a time, and each search
                            // starts again from the beginning. For example, Inbox (12)\Work (3)
                            // becomes Inbox \Work with a trailing space. An opening bracket with
                            // no closing bracket after it stops the loop and leaves the rest of
                            // the text intact.
                            try
                            {
                                int idx2 = strFoldertxt_Final.IndexOf('(', 0);
                                while (idx2 != -1)
                                {
                                    int idx1 = strFoldertxt_Final.IndexOf(')', idx2);
                                    if (idx1 != -1)
                                    {
                                        strFoldertxt_Final = strFoldertxt_Final.Remove(idx2, idx1 - idx2 + 1);
                                    }
                                    else
                                        break;

                                    idx2 = strFoldertxt_Final.IndexOf('(', 0);
                                }
                            }
                            catch
                            {
                            }
                            // A label longer than 40 characters keeps only its last 40 characters
                            // and gets a decoded prefix in front. A 55-character label loses its
                            // first 15 characters through Remove(0, 55 - 40) before the prefix is
                            // added.
                            if (strFoldertxt_Final.Length > 40)
                            {
                                strFoldertxt_Final = strFoldertxt_Final.Remove(0, strFoldertxt_Final.Length - 40);
                                strFoldertxt_Final = StringTable.DecodeString(9857) + strFoldertxt_Final;
                            }
                            // The shortened label only goes into the shared exportFolderName
                            // field. Folder building below uses the full strFilePath copy, not
                            // this label.
                            exportFolderName = strFoldertxt_Final;
                            // cp_strFolderName is consumed from the left as segments are handled.
                            // idy starts at 1 so that each of the while loops below enters at
                            // least once.
                            string cp_strFolderName = strFilePath;
                            int idy = 1;
                            // PST target: each backslash-separated segment becomes a subfolder of
                            // the previous one, starting at the base folder. An existing subfolder
                            // of that name is reused; otherwise one is created, and the kind of
                            // folder depends on how the lower-cased name ends. For Inbox\Projects
                            // the walk resolves Inbox under the base, then Projects under Inbox.
                            if (iSavingType == 0)
                            {
                                while (idy != -1)
                                {
                                    // The text before the first backslash is the current segment.
                                    // When no backslash is left, the else arm handles the final
                                    // segment and ends the loop with break.
                                    idy = cp_strFolderName.IndexOf('\\');
                                    if (idy != -1)
                                    {
                                        string strFolderName_CurrentPath = cp_strFolderName.Substring(0, idy);
                                        try
                                        {
                                            // Unlike the file-system and IMAP branches, PST
                                            // segments are not trimmed after this cut, so spaces
                                            // left by earlier steps stay in the folder name.
                                            strFolderName_CurrentPath = strFolderName_CurrentPath.Substring(0, strFolderName_CurrentPath.LastIndexOf(StringTable.DecodeString(18006)));
                                        }
                                        catch
                                        {
                                        }
                                        // GetSubFolder is tried first, so a folder shared by
                                        // several selected paths is created only once and later
                                        // paths add their messages into it.
                                        FolderInfo newFolderInfo = folderInfo_Write.GetSubFolder(strFolderName_CurrentPath, true);
                                        if (newFolderInfo == null)
                                        {
                                            // The suffix tests run in a fixed order and the first
                                            // match wins. Names matching this first pair of
                                            // suffixes become plain subfolders with a decoded
                                            // container class, at any depth of the tree.
                                            if (strFolderName_CurrentPath.ToLower().EndsWith(StringTable.DecodeString(18011)))
                                            {
                                                folderInfo_Write = folderInfo_Write.AddSubFolder(strFolderName_CurrentPath, StringTable.DecodeString(18022));
                                            }
                                            else if (strFolderName_CurrentPath.ToLower().EndsWith(StringTable.DecodeString(18051)))
                                            {
                                                folderInfo_Write = folderInfo_Write.AddSubFolder(strFolderName_CurrentPath, StringTable.DecodeString(18062));
                                            }
                                            else if (strFolderName_CurrentPath.ToLower().EndsWith(StringTable.DecodeString(3134)))
                                            {
                                                // Predefined folders are only tried directly under
                                                // the store root. If CreatePredefinedFolder throws,
                                                // the segment is added as an ordinary subfolder with
                                                // the generic decoded class. Below the root, the
                                                // same name becomes an ordinary subfolder without
                                                // any attempt at a predefined one.
                                                if (folderInfo_Write == personalStorage.RootFolder)
                                                {
                                                    try
                                                    {
                                                        folderInfo_Write = personalStorage.CreatePredefinedFolder(strFolderName_CurrentPath, StandardIpmFolder.Appointments);
                                                    }
                                                    catch
                                                    {
                                                        folderInfo_Write = folderInfo_Write.AddSubFolder(strFolderName_CurrentPath, StringTable.DecodeString(18079));
                                                    }
                                                }
                                                else
                                                    folderInfo_Write = folderInfo_Write.AddSubFolder(strFolderName_CurrentPath, StringTable.DecodeString(18079));
                                            }
                                            else if (strFolderName_CurrentPath.ToLower().EndsWith(StringTable.DecodeString(18098)))
                                            {
                                                // Contacts differs from the other predefined kinds
                                                // on failure. Instead of adding a subfolder, it
                                                // takes the store's existing predefined contacts
                                                // folder, so messages for this segment, and any
                                                // deeper segments, go into that folder rather than
                                                // one named after the segment.
                                                if (folderInfo_Write == personalStorage.RootFolder)
                                                {
                                                    try
                                                    {
                                                        folderInfo_Write = personalStorage.CreatePredefinedFolder(strFolderName_CurrentPath, StandardIpmFolder.Contacts);
                                                    }
                                                    catch
                                                    {
                                                        folderInfo_Write = personalStorage.GetPredefinedFolder(StandardIpmFolder.Contacts);
                                                    }
                                                }
                                                else
                                                    folderInfo_Write = folderInfo_Write.AddSubFolder(strFolderName_CurrentPath, StringTable.DecodeString(18079));
                                            }
                                            else if (strFolderName_CurrentPath.ToLower().EndsWith(StringTable.DecodeString(18125)))
                                            {
                                                // Deleted items follow the same pattern as
                                                // appointments: a predefined folder at the root,
                                                // falling back to an ordinary subfolder with the
                                                // generic class.
                                                if (folderInfo_Write == personalStorage.RootFolder)
                                                {
                                                    try
                                                    {
                                                        folderInfo_Write = personalStorage.CreatePredefinedFolder(strFolderName_CurrentPath, StandardIpmFolder.DeletedItems);
                                                    }
                                                    catch
                                                    {
                                                        folderInfo_Write = folderInfo_Write.AddSubFolder(strFolderName_CurrentPath, StringTable.DecodeString(18079));
                                                    }
                                                }
                                                else
                                                    folderInfo_Write = folderInfo_Write.AddSubFolder(strFolderName_CurrentPath, StringTable.DecodeString(18079));
                                            }
                                            else if(strFolderName_CurrentPath.ToLower().EndsWith(StringTable.DecodeString(18138)) || strFolderName_CurrentPath.ToLower().EndsWith(StringTable.DecodeString(18159)))
                                            {
                                                // Two different decoded suffixes both lead to the
                                                // predefined notes folder at the root.
                                                if (folderInfo_Write == personalStorage.RootFolder)
                                                {
                                                    try
                                                    {
                                                        folderInfo_Write = personalStorage.CreatePredefinedFolder(strFolderName_CurrentPath, StandardIpmFolder.Notes);
                                                    }
                                                    catch
                                                    {
                                                        folderInfo_Write = folderInfo_Write.AddSubFolder(strFolderName_CurrentPath, StringTable.DecodeString(18079));
                                                    }
                                                }
                                                else
                                                    folderInfo_Write = folderInfo_Write.AddSubFolder(strFolderName_CurrentPath, StringTable.DecodeString(18079));
                                            }
                                            else if (strFolderName_CurrentPath.ToLower().EndsWith(StringTable.DecodeString(18168)))
                                            {
                                                // Journal follows the same root-only predefined
                                                // pattern with the generic fallback.
                                                if (folderInfo_Write == personalStorage.RootFolder)
                                                {
                                                    try
                                                    {
                                                        folderInfo_Write = personalStorage.CreatePredefinedFolder(strFolderName_CurrentPath, StandardIpmFolder.Journal);
                                                    }
                                                    catch
                                                    {
                                                        folderInfo_Write = folderInfo_Write.AddSubFolder(strFolderName_CurrentPath, StringTable.DecodeString(18079));
                                                    }
                                                }
                                                else
                                                    folderInfo_Write = folderInfo_Write.AddSubFolder(strFolderName_CurrentPath, StringTable.DecodeString(18079));
                                            }
                                            else if (strFolderName_CurrentPath.ToLower().EndsWith(StringTable.DecodeString(18181)))
                                            {
                                                // This last pair of suffixes gives plain subfolders
                                                // with their own decoded container classes, like the
                                                // first pair, with no root special case.
                                                folderInfo_Write = folderInfo_Write.AddSubFolder(strFolderName_CurrentPath, StringTable.DecodeString(18198));
                                            }
                                            else if (strFolderName_CurrentPath.ToLower().EndsWith(StringTable.DecodeString(18229)))
                                            {
                                                folderInfo_Write = folderInfo_Write.AddSubFolder(strFolderName_CurrentPath, StringTable.DecodeString(18246));
                                            }
                                            else
                                            {
                                                // A name that matches no suffix becomes a subfolder
                                                // created with no container class argument.
                                                folderInfo_Write = folderInfo_Write.AddSubFolder(strFolderName_CurrentPath);
                                            }
                                        }
                                        else
                                            folderInfo_Write = newFolderInfo;
                                        // Drop the handled segment and its backslash. For
                                        // Inbox\Projects, idy is 5 and Remove(0, 6) leaves
                                        // Projects for the next pass.
                                        cp_strFolderName = cp_strFolderName.Remove(0, idy + 1);
                                    }
                                    else
                                    {
                                        // Final segment: it gets the same separator cut as the
                                        // inner segments, and the folder found or created here
                                        // receives this path's messages.
                                        try
                                        {
                                            cp_strFolderName = cp_strFolderName.Substring(0, cp_strFolderName.LastIndexOf(StringTable.DecodeString(18006)));
                                        }
                                        catch
                                        {
                                        }
                                        // Same lookup-then-create rule and the same ordered suffix
                                        // tests as for inner segments, applied to the remaining
                                        // text.
                                        FolderInfo newFolderInfo = folderInfo_Write.GetSubFolder(cp_strFolderName, true);
                                        if (newFolderInfo == null)
                                        {
                                            if (cp_strFolderName.ToLower().EndsWith(StringTable.DecodeString(18011)))
                                            {
                                                folderInfo_Write = folderInfo_Write.AddSubFolder(cp_strFolderName, StringTable.DecodeString(18022));
                                            }
                                            else if (cp_strFolderName.ToLower().EndsWith(StringTable.DecodeString(18051)))
                                            {
                                                folderInfo_Write = folderInfo_Write.AddSubFolder(cp_strFolderName, StringTable.DecodeString(18062));
                                            }
                                            else if (cp_strFolderName.ToLower().EndsWith(StringTable.DecodeString(3134)))
                                            {
                                                // At the root this final segment may become the
                                                // predefined appointments folder; elsewhere it is an
                                                // ordinary subfolder with the generic class.
                                                if (folderInfo_Write == personalStorage.RootFolder)
                                                {
                                                    try
                                                    {
                                                        folderInfo_Write = personalStorage.CreatePredefinedFolder(cp_strFolderName, StandardIpmFolder.Appointments);
                                                    }
                                                    catch
                                                    {
                                                        folderInfo_Write = folderInfo_Write.AddSubFolder(cp_strFolderName, StringTable.DecodeString(18079));
                                                    }
                                                }
                                                else
                                                    folderInfo_Write = folderInfo_Write.AddSubFolder(cp_strFolderName, StringTable.DecodeString(18079));
                                            }
                                            else if (cp_strFolderName.ToLower().EndsWith(StringTable.DecodeString(18098)))
                                            {
                                                // A failed predefined contacts creation at the root
                                                // falls back to the store's existing contacts
                                                // folder, which then receives this path's messages.
                                                if (folderInfo_Write == personalStorage.RootFolder)
                                                {
                                                    try
                                                    {
                                                        folderInfo_Write = personalStorage.CreatePredefinedFolder(cp_strFolderName, StandardIpmFolder.Contacts);
                                                    }
                                                    catch
                                                    {
                                                        folderInfo_Write = personalStorage.GetPredefinedFolder(StandardIpmFolder.Contacts);
                                                    }
                                                }
                                                else
                                                    folderInfo_Write = folderInfo_Write.AddSubFolder(cp_strFolderName, StringTable.DecodeString(18079));
                                            }
                                            else if (cp_strFolderName.ToLower().EndsWith(StringTable.DecodeString(18125)))
                                            {
                                                if (folderInfo_Write == personalStorage.RootFolder)
                                                {
                                                    try
                                                    {
                                                        folderInfo_Write = personalStorage.CreatePredefinedFolder(cp_strFolderName, StandardIpmFolder.DeletedItems);
                                                    }
                                                    catch
                                                    {
                                                        folderInfo_Write = folderInfo_Write.AddSubFolder(cp_strFolderName, StringTable.DecodeString(18079));
                                                    }
                                                }
                                                else
                                                    folderInfo_Write = folderInfo_Write.AddSubFolder(cp_strFolderName, StringTable.DecodeString(18079));
                                            }
                                            else if (cp_strFolderName.ToLower().EndsWith(StringTable.DecodeString(18138)) || cp_strFolderName.ToLower().EndsWith(StringTable.DecodeString(18159)))
                                            {
                                                // Both notes suffixes lead here, as for inner
                                                // segments.
                                                if (folderInfo_Write == personalStorage.RootFolder)
                                                {
                                                    try
                                                    {
                                                        folderInfo_Write = personalStorage.CreatePredefinedFolder(cp_strFolderName, StandardIpmFolder.Notes);
                                                    }
                                                    catch
                                                    {
                                                        folderInfo_Write = folderInfo_Write.AddSubFolder(cp_strFolderName, StringTable.DecodeString(18079));
                                                    }
                                                }
                                                else
                                                    folderInfo_Write = folderInfo_Write.AddSubFolder(cp_strFolderName, StringTable.DecodeString(18079));
                                            }
                                            else if (cp_strFolderName.ToLower().EndsWith(StringTable.DecodeString(18168)))
                                            {
                                                if (folderInfo_Write == personalStorage.RootFolder)
                                                {
                                                    try
                                                    {
                                                        folderInfo_Write = personalStorage.CreatePredefinedFolder(cp_strFolderName, StandardIpmFolder.Journal);
                                                    }
                                                    catch
                                                    {
                                                        folderInfo_Write = folderInfo_Write.AddSubFolder(cp_strFolderName, StringTable.DecodeString(18079));
                                                    }
                                                }
                                                else
                                                    folderInfo_Write = folderInfo_Write.AddSubFolder(cp_strFolderName, StringTable.DecodeString(18079));
                                            }
                                            else if (cp_strFolderName.ToLower().EndsWith(StringTable.DecodeString(18181)))
                                            {
                                                folderInfo_Write = folderInfo_Write.AddSubFolder(cp_strFolderName, StringTable.DecodeString(18198));
                                            }
                                            else if (cp_strFolderName.ToLower().EndsWith(StringTable.DecodeString(18229)))
                                            {
                                                folderInfo_Write = folderInfo_Write.AddSubFolder(cp_strFolderName, StringTable.DecodeString(18246));
                                            }
                                            else
                                            {
                                                folderInfo_Write = folderInfo_Write.AddSubFolder(cp_strFolderName);
                                            }
                                        }
                                        else
                                            folderInfo_Write = newFolderInfo;
                                        // break ends the walk. folderInfo_Write now points at the
                                        // deepest folder of this path, and the per-message
                                        // AddMessage writes into it.
                                        break;

                                    }
                                }
                            }
                            else if (iSavingType == 13)
                            {
                                // Second-server IMAP target with savingOption 20: the tree is
                                // flattened. Only the last segment is kept, cleaned, appended to
                                // the base path, cut to 20 characters and created directly, so
                                // nested source folders are not rebuilt as a hierarchy on the
                                // target.
                                if (savingOption == 20)
                                {
                                    try
                                    {
                                        // Strip every leading segment up to the last backslash;
                                        // A\B\C leaves C.
                                        while (idy != -1)
                                        {
                                            idy = cp_strFolderName.IndexOf('\\');
                                            if (idy != -1)
                                                cp_strFolderName = cp_strFolderName.Remove(0, idy + 1);
                                            else
                                                break;
                                        }
                                        try
                                        {
                                            // Same separator cut as elsewhere; a missing separator
                                            // leaves the name unchanged.
                                            cp_strFolderName = cp_strFolderName.Substring(0, cp_strFolderName.LastIndexOf(StringTable.DecodeString(18006)));
                                        }
                                        catch
                                        {
                                        }
                                        cp_strFolderName = cp_strFolderName.Trim();
                                        // The base path and the segment are joined with a decoded
                                        // joiner. Then ten decoded sequences are each replaced by
                                        // that same joiner text, so none of them survives in the
                                        // name sent to the server.
                                        folderPath += StringTable.DecodeString(14308) + cp_strFolderName;
                                        folderPath = folderPath.Replace(StringTable.DecodeString(16945), StringTable.DecodeString(14308));
                                        folderPath = folderPath.Replace(StringTable.DecodeString(4592), StringTable.DecodeString(14308));
                                        folderPath = folderPath.Replace(StringTable.DecodeString(14311), StringTable.DecodeString(14308));
                                        folderPath = folderPath.Replace(StringTable.DecodeString(1155), StringTable.DecodeString(14308));
                                        folderPath = folderPath.Replace(StringTable.DecodeString(18269), StringTable.DecodeString(14308));
                                        folderPath = folderPath.Replace(StringTable.DecodeString(18272), StringTable.DecodeString(14308));
                                        folderPath = folderPath.Replace(StringTable.DecodeString(18275), StringTable.DecodeString(14308));
                                        folderPath = folderPath.Replace(StringTable.DecodeString(18278), StringTable.DecodeString(14308));
                                        folderPath = folderPath.Replace(StringTable.DecodeString(18281), StringTable.DecodeString(14308));
                                        folderPath = folderPath.Replace(StringTable.DecodeString(18284), StringTable.DecodeString(14308));
                                        // A name over 20 characters keeps its first 20; a
                                        // 26-character name loses its last 6 through Remove(20,
                                        // 6). Two folders whose names agree in their first 20
                                        // characters therefore map to the same target path and
                                        // their messages are appended together.
                                        if (folderPath.Length > 20)
                                        {
                                            folderPath = folderPath.Remove(20, folderPath.Length - 20);
                                        }
                                        folderPath = folderPath.Trim();
                                        // Any failure in this block, including in CreateFolder, is
                                        // swallowed. folderPath keeps whatever value it had
                                        // reached, and the appends later target that name.
                                        clientImapTarget.CreateFolder(folderPath);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    // Other IMAP options rebuild the hierarchy with '/' between
                                    // levels. Each segment is appended to folderPath and created
                                    // on the target only when ExistFolder reports it missing. With
                                    // base Backup and segments Inbox and Work that contain no
                                    // decoded separator, this creates or reuses Backup/Inbox, then
                                    // Backup/Inbox/Work.
                                    while (idy != -1)
                                    {
                                        idy = cp_strFolderName.IndexOf('\\');
                                        if (idy != -1)
                                        {
                                            string strFolderName_CurrentPath = cp_strFolderName.Substring(0, idy);
                                            // Text from the first '!' onward is removed before the
                                            // separator cut, so a segment Work!2 becomes Work.
                                            int idz = strFolderName_CurrentPath.IndexOf('!', 0);
                                            if (idz != -1)
                                            {
                                                strFolderName_CurrentPath = strFolderName_CurrentPath.Remove(idz, strFolderName_CurrentPath.Length - idz);
                                            }

                                            try
                                            {
                                                strFolderName_CurrentPath = strFolderName_CurrentPath.Substring(0, strFolderName_CurrentPath.LastIndexOf(StringTable.DecodeString(18006)));
                                            }
                                            catch
                                            {
                                            }
                                            strFolderName_CurrentPath = strFolderName_CurrentPath.Trim();
                                            // Whether the folder already exists, is created, or
                                            // the existence check throws, folderPath is extended
                                            // by the segment. Later segments and the appends
                                            // therefore use the full path even when creation
                                            // failed.
                                            try
                                            {
                                                if (clientImapTarget.ExistFolder(folderPath + '/' + strFolderName_CurrentPath) == false)
                                                {
                                                    folderPath = folderPath + '/' + strFolderName_CurrentPath;

                                                    try
                                                    {
                                                        folderPath = folderPath.Trim();
                                                        clientImapTarget.CreateFolder(folderPath);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                else
                                                    folderPath = folderPath + '/' + strFolderName_CurrentPath;
                                            }
                                            catch
                                            {
                                                folderPath = folderPath + '/' + strFolderName_CurrentPath;
                                            }
                                            // Remove the handled segment and its backslash before
                                            // looking for the next one.
                                            cp_strFolderName = cp_strFolderName.Remove(0, idy + 1);
                                        }
                                        else
                                        {
                                            // Final segment, cleaned the same way: cut at '!', cut
                                            // at the last decoded separator, then trimmed.
                                            int idz = cp_strFolderName.IndexOf('!', 0);
                                            if (idz != -1)
                                            {
                                                cp_strFolderName = cp_strFolderName.Remove(idz, cp_strFolderName.Length - idz);
                                            }

                                            string strFolderName_CurrentPath = cp_strFolderName;
                                            try
                                            {
                                                strFolderName_CurrentPath = strFolderName_CurrentPath.Substring(0, strFolderName_CurrentPath.LastIndexOf(StringTable.DecodeString(18006)));
                                            }
                                            catch
                                            {
                                            }
                                            strFolderName_CurrentPath = strFolderName_CurrentPath.Trim();
                                            try
                                            {
                                                // Same existence check and creation rule as for
                                                // inner segments; folderPath is extended in every
                                                // outcome.
                                                if (clientImapTarget.ExistFolder(folderPath + '/' + strFolderName_CurrentPath) == false)
                                                {
                                                    folderPath = folderPath + '/' + strFolderName_CurrentPath;

                                                    try
                                                    {
                                                        folderPath = folderPath.Trim();
                                                        clientImapTarget.CreateFolder(folderPath);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                else
                                                    folderPath = folderPath + '/' + strFolderName_CurrentPath;
                                            }
                                            catch
                                            {
                                                folderPath = folderPath + '/' + strFolderName_CurrentPath;
                                            }
                                            // After this break, folderPath names the target folder
                                            // that AppendMessage uses for every message of this
                                            // path.
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (iSavingType == 11)
                            {
                                // Exchange target: the folder name comes from strCurrentFolder,
                                // starting 12 characters past the last occurrence of a decoded
                                // marker. When the marker is absent, the whole path is used.
                                try
                                {
                                    string strPreFixPath = string.Empty;
                                    int nIndexTreeFolderPath = strCurrentFolder.LastIndexOf(StringTable.DecodeString(18287));
                                    if (nIndexTreeFolderPath != -1)
                                    {
                                        strPreFixPath = strCurrentFolder.Substring(nIndexTreeFolderPath + 12);
                                    }
                                    else
                                    {
                                        strPreFixPath = strCurrentFolder;
                                    }

                                    try
                                    {
                                        // Bracketed groups are removed as for the label earlier,
                                        // but here the text is trimmed after each removal, so
                                        // spaces left around a removed group do not pile up.
                                        while (idy != -1)
                                        {
                                            idy = strPreFixPath.IndexOf('(', 0);
                                            if (idy != -1)
                                            {
                                                int idz = strPreFixPath.IndexOf(')', idy);
                                                if (idz != -1)
                                                {
                                                    strPreFixPath = strPreFixPath.Remove(idy, idz - idy + 1);
                                                    strPreFixPath = strPreFixPath.Trim();
                                                }
                                                else
                                                    break;
                                            }
                                            else
                                                break;
                                        }
                                    }
                                    catch
                                    {
                                    }

                                    // One decoded separator is replaced by another throughout. The
                                    // result is appended to the shared createdFolderPath with the
                                    // replacement text as joiner, and the folder is created under
                                    // the mailbox root.
                                    string strShortFolderName = strPreFixPath.Replace(StringTable.DecodeString(2749), StringTable.DecodeString(16945));
                                    string strFolderPath_New = createdFolderPath + StringTable.DecodeString(16945) + strShortFolderName;
                                    strFolderPath_New = strFolderPath_New.Trim();

                                    //Creating a new folder using FolderInfo object.
                                    tagFolderInfo = Client.CreateFolder(exchangeMailbox.RootUri, strFolderPath_New);
                                }
                                catch (Exception)
                                {
                                    // If the Exchange folder cannot be created, the user is told
                                    // which path failed and continue moves to the next selected
                                    // path, so none of this path's messages are read.
                                    TopMostMessageBox.Show(StringTable.DecodeString(20600) + strCurrentFolder, messageCaption);
                                    continue;
                                }
                            }
                            else if (iSavingType == 12)
                            {
                                // mbox-tree target: a writer left open by the previous path is
                                // released before new files are chosen. Any failure while closing
                                // is ignored so the walk can still run.
                                try
                                {
                                    if (fileStreamMbox != null)
                                    {
                                        fileStreamMbox.Close();
                                        fileStreamMbox = null;
                                    }
                                    if (mboxWriter != null)
                                    {
                                        mboxWriter.Dispose();
                                        mboxWriter = null;
                                    }
                                }
                                catch
                                {
                                }

                                // Each segment gets a directory named after the segment plus a
                                // decoded suffix, and an mbox file named after the segment in the
                                // parent directory. The existence test checks the name without the
                                // suffix. When it finds that directory, the walk just descends
                                // into it and opens no new mbox file for the segment.
                                while (idy != -1)
                                {
                                    idy = cp_strFolderName.IndexOf('\\');
                                    if (idy != -1)
                                    {
                                        string strFolderName_CurrentPath = cp_strFolderName.Substring(0, idy);
                                        try
                                        {
                                            strFolderName_CurrentPath = strFolderName_CurrentPath.Substring(0, strFolderName_CurrentPath.LastIndexOf(StringTable.DecodeString(18006)));
                                        }
                                        catch
                                        {
                                        }
                                        // Segments are trimmed here so stray spaces do not end up
                                        // in directory and file names.
                                        strFolderName_CurrentPath = strFolderName_CurrentPath.Trim();

                                        if (!Directory.Exists(folderPath + '\\' + strFolderName_CurrentPath))
                                        {
                                            string folderPath_Mbox = folderPath + StringTable.DecodeString(2749) + strFolderName_CurrentPath;
                                            // The mbox path is taken before folderPath advances.
                                            // The file therefore sits in the parent directory,
                                            // while later segments nest inside the new suffixed
                                            // directory.
                                            folderPath = folderPath + '\\' + strFolderName_CurrentPath + StringTable.DecodeString(3016);
                                            DirectoryInfo di = Directory.CreateDirectory(folderPath);

                                            // Save the mbox file.
                                            thunderbirdExportPath = folderPath_Mbox;
                                            // A writer is opened only when no file exists at that
                                            // path. Each newly opened writer disposes and replaces
                                            // the previous one, so after the walk mboxWriter
                                            // writes to the deepest segment's file, provided that
                                            // file was new.
                                            if (!File.Exists(thunderbirdExportPath))
                                            {
                                                if (mboxWriter != null)
                                                {
                                                    mboxWriter.Dispose();
                                                    mboxWriter = null;
                                                }
                                                mboxWriter = new MboxrdStorageWriter(thunderbirdExportPath, false);
                                            }
                                        }
                                        else
                                        {
                                            folderPath = folderPath + '\\' + strFolderName_CurrentPath;
                                        }

                                        // Remove the handled segment and its backslash before the
                                        // next pass.
                                        cp_strFolderName = cp_strFolderName.Remove(0, idy + 1);
                                    }
                                    else
                                    {
                                        string strFolderName_CurrentPath = cp_strFolderName;
                                        try
                                        {
                                            strFolderName_CurrentPath = strFolderName_CurrentPath.Substring(0, strFolderName_CurrentPath.LastIndexOf(StringTable.DecodeString(18006)));
                                        }
                                        catch
                                        {
                                        }
                                        strFolderName_CurrentPath = strFolderName_CurrentPath.Trim();

                                        // The final segment always gets its suffixed directory and
                                        // its mbox path, whether or not the directory existed.
                                        // Directory.CreateDirectory returns the existing directory
                                        // instead of failing.
                                        string folderPath_Mbox = folderPath + StringTable.DecodeString(2749) + strFolderName_CurrentPath;
                                        folderPath = folderPath + '\\' + strFolderName_CurrentPath + StringTable.DecodeString(3016);
                                        DirectoryInfo di = Directory.CreateDirectory(folderPath);

                                        // Save the mbox file.
                                        thunderbirdExportPath = folderPath_Mbox;
                                        // Same rule as for inner segments: an existing file keeps
                                        // whatever writer mboxWriter already holds, which may be
                                        // none after the release at the start of this branch.
                                        if (!File.Exists(thunderbirdExportPath))
                                        {
                                            if (mboxWriter != null)
                                            {
                                                mboxWriter.Dispose();
                                                mboxWriter = null;
                                            }
                                            mboxWriter = new MboxrdStorageWriter(thunderbirdExportPath, false);
                                        }

                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Every other saving type writes files into a local directory tree
                                // that mirrors the selected path. Each trimmed segment becomes a
                                // subdirectory of the previous one and is created when missing.
                                while (idy != -1)
                                {
                                    idy = cp_strFolderName.IndexOf('\\');
                                    if (idy != -1)
                                    {
                                        string strFolderName_CurrentPath = cp_strFolderName.Substring(0, idy);
                                        try
                                        {
                                            strFolderName_CurrentPath = strFolderName_CurrentPath.Substring(0, strFolderName_CurrentPath.LastIndexOf(StringTable.DecodeString(18006)));
                                        }
                                        catch
                                        {
                                        }
                                        strFolderName_CurrentPath = strFolderName_CurrentPath.Trim();

                                        // Both arms extend folderPath in the same way; only the
                                        // directory creation depends on the existence test.
                                        if (!Directory.Exists(folderPath + '\\' + strFolderName_CurrentPath))
                                        {
                                            folderPath = folderPath + '\\' + strFolderName_CurrentPath;
                                            DirectoryInfo di = Directory.CreateDirectory(folderPath);
                                        }
                                        else
                                        {
                                            folderPath = folderPath + '\\' + strFolderName_CurrentPath;
                                        }

                                        cp_strFolderName = cp_strFolderName.Remove(0, idy + 1);
                                    }
                                    else
                                    {
                                        // Final segment: same cut, trim and creation rule;
                                        // folderPath then names the directory that receives this
                                        // path's files.
                                        string strFolderName_CurrentPath = cp_strFolderName;
                                        try
                                        {
                                            strFolderName_CurrentPath = strFolderName_CurrentPath.Substring(0, strFolderName_CurrentPath.LastIndexOf(StringTable.DecodeString(18006)));
                                        }
                                        catch
                                        {
                                        }
                                        strFolderName_CurrentPath = strFolderName_CurrentPath.Trim();

                                        if (!Directory.Exists(folderPath + '\\' + strFolderName_CurrentPath))
                                        {
                                            folderPath = folderPath + '\\' + strFolderName_CurrentPath;
                                            DirectoryInfo di = Directory.CreateDirectory(folderPath);
                                        }
                                        else
                                        {
                                            folderPath = folderPath + '\\' + strFolderName_CurrentPath;
                                        }

                                        // Leave the walk; no backslash is left in
                                        // cp_strFolderName.
                                        break;
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                        // Single-mbox target: one file per selected path is placed inside
                        // folderPath. It is named after folderPath's last directory component plus
                        // a decoded extension, so a folderPath ending in \Inbox gives the name
                        // part Inbox. If folderPath has no backslash, the name part is empty.
                        if (iSavingType == 4)
                        {
                            string strFolderNameEML = string.Empty;
                            int nIndexSlash = folderPath.LastIndexOf('\\');
                            if (nIndexSlash != -1)
                            {
                                strFolderNameEML = folderPath.Substring(nIndexSlash + 1);
                            }
                            string strFileMbox = folderPath + StringTable.DecodeString(2749) + strFolderNameEML + StringTable.DecodeString(18310);
                            // An existing file is not reopened. In that case mboxWriter keeps
                            // whatever it already holds, and a null writer makes every write for
                            // this folder throw into the per-message handler.
                            if (File.Exists(strFileMbox) == false)
                            {
                                if (mboxWriter != null)
                                {
                                    mboxWriter.Dispose();
                                    mboxWriter = null;
                                }
                                mboxWriter = new MboxrdStorageWriter(strFileMbox, false);
                            }
                        }

                        try
                        {
                            // bIsFogbuz records that a message failed and the user chose to go on.
                            // It makes the paging loop rebuild the source connection and find its
                            // place in the folder again before continuing.
                            bool bIsFogbuz = false;

                            // The tag is cut at its last decoded separator. Unlike the path cuts,
                            // this one has no catch of its own, so a tag without the separator
                            // throws and the outer catch skips all messages of this entry.
                            string SelectedFolderTag = ListSelectedTags[ifol];
                            string strFolderTag = SelectedFolderTag.Substring(0, SelectedFolderTag.LastIndexOf(StringTable.DecodeString(18006)));
                            // An empty tag selects no source folder, so nothing is exported for
                            // this entry although its target folders were already built.
                            if (strFolderTag.Length > 0)
                            {
                                clientImapSource.SelectFolder(strFolderTag);
                                // The first listing asks for 30 messages per page. items always
                                // holds the page being processed, and msgPageInfo is the marker
                                // for the following page.
                                int iMaxMessageCount = 30;
                                ImapPageInfo msgPageInfo = clientImapSource.ListMessagesByPage(iMaxMessageCount);
                                ImapMessageInfoCollection items = msgPageInfo.Items;
                                // i counts every message looked at and drives the progress bar.
                                // iNoConverted counts messages fetched for export, and iNoFiltered
                                // those rejected by the advanced filter. After a reconnect, their
                                // sum tells how far into the folder to resume.
                                int i = 0;
                                int iNoConverted = 0;
                                int iNoFiltered = 0;
                                while (true)
                                {
                                    // When isOfficeInstalled is set, each folder stops after 25
                                    // converted messages; the check is repeated inside the foreach
                                    // so the count cannot run past 25 within a page. isStopped,
                                    // set by the Abort and No choices below, ends paging for this
                                    // folder the same way.
                                    if (isStopped || (isOfficeInstalled && iNoConverted >= 25))
                                        break;
                                    foreach (ImapMessageInfo pitem in items)
                                    {
                                        try
                                        {
                                            if (isStopped || (isOfficeInstalled && iNoConverted >= 25))
                                                break;
                                            i++;
                                            UpdateProgress(i);
                                            // With the advanced option ticked, ShouldExportMessage
                                            // decides from the listing entry alone, before
                                            // anything is downloaded; rejected messages only raise
                                            // iNoFiltered.
                                            bool bResult = true;
                                            if (advancedCheckBox.Checked)
                                                bResult = ShouldExportMessage(pitem);
                                            if (bResult == true)
                                            {
                                                // The full message is downloaded by unique id and
                                                // also converted into a MapiMessage. Branches use
                                                // either form, and msg supplies the delivery-time
                                                // fallback for dates.
                                                MailMessage message = clientImapSource.FetchMessage(pitem.UniqueId);
                                                MapiMessage msg = MapiMessage.FromMailMessage(message);
                                                // The count rises before any saving, so a message
                                                // whose save step fails still counts as converted.
                                                // The same value numbers the fallback file names and
                                                // the intermediate files.
                                                iNoConverted++;
                                                UpdateStatusLabel(iNoConverted);

                                                if (iSavingType == 0)
                                                {
                                                    // PST: the message goes into the folder resolved by
                                                    // the segment walk for this path.
                                                    folderInfo_Write.AddMessage(msg);
                                                }
                                                else if (iSavingType == 1)
                                                {
                                                    // MSG: the name comes from BuildFileName. If a file
                                                    // of that name already exists, the decoded joiner
                                                    // and the counter are added, so for iNoConverted 7
                                                    // the name becomes the built name, the joiner, 7 and
                                                    // the extension.
                                                    string strFilename = string.Empty;
                                                    string strOutputFileName1 = string.Empty;
                                                    strFilename = BuildFileName(msg, message, iNoConverted, strTreePath);
                                                    strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + strFilename + StringTable.DecodeString(18321);
                                                    if (File.Exists(strOutputFileName1))
                                                    {
                                                        strOutputFileName1 = string.Empty;
                                                        strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + strFilename + StringTable.DecodeString(14308) + iNoConverted + StringTable.DecodeString(18321);
                                                    }
                                                    // Creating and then deleting the file checks that
                                                    // the built name can be created at all. When nothing
                                                    // exists afterwards, for example because the name is
                                                    // invalid or too long, the name falls back to the
                                                    // counter alone inside folderPath. Otherwise the
                                                    // probe file is removed so Save writes a fresh file.
                                                    try
                                                    {
                                                        FileStream fsMsgFileCreate = File.Create(strOutputFileName1);
                                                        try
                                                        {
                                                            File.Create(strOutputFileName1).Close();
                                                        }
                                                        finally
                                                        {
                                                            if (fsMsgFileCreate != null) fsMsgFileCreate.Dispose();
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                    if (File.Exists(strOutputFileName1)) File.Delete(strOutputFileName1);
                                                    else strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + iNoConverted + StringTable.DecodeString(18321);
                                                    // The downloaded message is saved with the Unicode
                                                    // MSG option.
                                                    message.Save(strOutputFileName1, SaveOptions.DefaultMsgUnicode);
                                                }
                                                else if (iSavingType == 3)
                                                {
                                                    // savingOption 7 selects MHTML output, using the
                                                    // same naming, clash suffix and probe steps as the
                                                    // MSG branch.
                                                    if (savingOption == 7)
                                                    {
                                                        string strFilename = string.Empty;
                                                        string strOutputFileName1 = string.Empty;
                                                        strFilename = BuildFileName(msg, message, iNoConverted, strTreePath);
                                                        strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + strFilename + StringTable.DecodeString(18330);
                                                        if (File.Exists(strOutputFileName1))
                                                        {
                                                            strOutputFileName1 = string.Empty;
                                                            strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + strFilename + StringTable.DecodeString(14308) + iNoConverted + StringTable.DecodeString(18330);
                                                        }
                                                        try
                                                        {
                                                            FileStream fsMsgFileCreate = File.Create(strOutputFileName1);
                                                            try
                                                            {
                                                                File.Create(strOutputFileName1).Close();
                                                            }
                                                            finally
                                                            {
                                                                if (fsMsgFileCreate != null) fsMsgFileCreate.Dispose();
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        if (File.Exists(strOutputFileName1)) File.Delete(strOutputFileName1);
                                                        else strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + iNoConverted + StringTable.DecodeString(18330);
                                                        // MHTML is saved straight from the downloaded
                                                        // message; no header block is added in this mode.
                                                        message.Save(strOutputFileName1, SaveOptions.DefaultMhtml);
                                                    }
                                                    else
                                                    {
                                                        // EML to MSG
                                                        string strOutputFileName_2 = folderPath + StringTable.DecodeString(18339) + iNoConverted + StringTable.DecodeString(18321);
                                                        // The MSG is written under an intermediate name made
                                                        // of folderPath, a decoded prefix and the counter.
                                                        // It is then reloaded to produce the HTML, and it is
                                                        // deleted once the HTML exists.
                                                        message.Save(strOutputFileName_2, SaveOptions.DefaultMsgUnicode);
                                                        // A failure anywhere in this try skips the rest of
                                                        // the HTML output for this message. Because the
                                                        // intermediate MSG is deleted only after the HTML is
                                                        // saved, an earlier failure leaves it in folderPath.
                                                        try
                                                        {
                                                            // MSG to HTML
                                                            MailMessage msgfile3 = MailMessage.Load(strOutputFileName_2);
                                                            string strFilename = string.Empty;
                                                            string strOutputFileName1 = string.Empty;
                                                            // The HTML name follows the same BuildFileName,
                                                            // clash and probe rules as the other file outputs.
                                                            strFilename = BuildFileName(msg, message, iNoConverted, strTreePath);
                                                            strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + strFilename + StringTable.DecodeString(18348);
                                                            if (File.Exists(strOutputFileName1))
                                                            {
                                                                strOutputFileName1 = string.Empty;
                                                                strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + strFilename + StringTable.DecodeString(14308) + iNoConverted + StringTable.DecodeString(18348);
                                                            }
                                                            try
                                                            {
                                                                FileStream fsMsgFileCreate = File.Create(strOutputFileName1);
                                                                try
                                                                {
                                                                    File.Create(strOutputFileName1).Close();
                                                                }
                                                                finally
                                                                {
                                                                    if (fsMsgFileCreate != null) fsMsgFileCreate.Dispose();
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            if (File.Exists(strOutputFileName1)) File.Delete(strOutputFileName1);
                                                            else strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + iNoConverted + StringTable.DecodeString(18348);
                                                            string strOutputFileName_3 = strOutputFileName1;
                                                            // The HTML is saved first and then read back as
                                                            // bytes so its content can be placed inside the
                                                            // header wrapper below.
                                                            msgfile3.Save(strOutputFileName_3, SaveOptions.DefaultHtml);

                                                            // remove temp files
                                                            if (File.Exists(strOutputFileName_2)) File.Delete(strOutputFileName_2);

                                                            byte[] byte_Original = File.ReadAllBytes(strOutputFileName_3);

                                                            // A Unicode MapiMessage of the reloaded copy is
                                                            // built here only to list its attachments by name.
                                                            MapiMessage msg3 = MapiMessage.FromMailMessage(msgfile3, MapiConversionOptions.UnicodeFormat);
                                                            string strFilenames = string.Empty;
                                                            // Each attachment's name is the first non-null value
                                                            // among LongFileName, DisplayName and FileName. An
                                                            // attachment with none of them is left out of the
                                                            // list, and each listed name is followed by a
                                                            // decoded separator.
                                                            foreach (MapiAttachment attachment in msg3.Attachments)
                                                            {
                                                                string fileName = string.Empty;
                                                                if (attachment.LongFileName != null)
                                                                    fileName = attachment.LongFileName;
                                                                else if (attachment.DisplayName != null)
                                                                    fileName = attachment.DisplayName;
                                                                else if(attachment.FileName!=null)
                                                                    fileName = attachment.FileName;
                                                                if (fileName.Length > 0)
                                                                {
                                                                    strFilenames += fileName;
                                                                    strFilenames += StringTable.DecodeString(15860);
                                                                }
                                                            }
                                                            // str_Bcc builds the HTML that replaces the file: a
                                                            // decoded opening, one header row for each field
                                                            // that has a value, the original HTML, then a
                                                            // decoded closing. Each field sits in its own try,
                                                            // so a field that throws is simply omitted.
                                                            string str_Bcc = string.Empty;
                                                            string strTreeBcc = string.Empty;
                                                            try
                                                            {
                                                                strTreeBcc = StringTable.DecodeString(18359);
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            str_Bcc = StringTable.DecodeString(18370) + strTreeBcc + StringTable.DecodeString(18514);
                                                            try
                                                            {
                                                                // The date row shows the message Date, unless its
                                                                // text equals a decoded sentinel; then it shows the
                                                                // MAPI delivery time instead. An empty date text
                                                                // adds no row.
                                                                if (msgfile3.Date.ToString().Length > 0)
                                                                {
                                                                    if (msgfile3.Date.ToString() != StringTable.DecodeString(15863))
                                                                    {
                                                                        str_Bcc += StringTable.DecodeString(18545) + msgfile3.Date.ToString() + StringTable.DecodeString(18566);
                                                                    }
                                                                    else
                                                                    {
                                                                        str_Bcc += StringTable.DecodeString(18545) + msg.DeliveryTime.ToString() + StringTable.DecodeString(18566);
                                                                    }
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            try
                                                            {
                                                                // From, To, CC, BCC, Subject and the attachment list
                                                                // are passed through HtmlEncode, so characters such
                                                                // as < and & in names or subjects show as text
                                                                // instead of breaking the markup.
                                                                if (msgfile3.From.ToString().Length > 0)
                                                                {
                                                                    str_Bcc += StringTable.DecodeString(18587) + System.Net.WebUtility.HtmlEncode(msgfile3.From.ToString()) + StringTable.DecodeString(18566);
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            try
                                                            {
                                                                if (msgfile3.To.ToString().Length > 0)
                                                                    str_Bcc += StringTable.DecodeString(18608) + System.Net.WebUtility.HtmlEncode(msgfile3.To.ToString()) + StringTable.DecodeString(18566);
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            try
                                                            {
                                                                // CC and BCC rows appear only when their collections
                                                                // have entries; From, To and Subject are tested by
                                                                // the length of their text.
                                                                if (msgfile3.CC.Count > 0)
                                                                {
                                                                    str_Bcc += StringTable.DecodeString(18625) + System.Net.WebUtility.HtmlEncode(msgfile3.CC.ToString()) + StringTable.DecodeString(18566);
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            try
                                                            {
                                                                if (msgfile3.Bcc.Count > 0)
                                                                    str_Bcc += StringTable.DecodeString(18642) + System.Net.WebUtility.HtmlEncode(msgfile3.Bcc.ToString()) + StringTable.DecodeString(18566);
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            try
                                                            {
                                                                if (msgfile3.Subject.ToString().Length > 0)
                                                                {
                                                                    str_Bcc += StringTable.DecodeString(18661) + System.Net.WebUtility.HtmlEncode(msgfile3.Subject.ToString()) + StringTable.DecodeString(18566);
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            // The attachment row only lists names gathered from
                                                            // the MAPI copy; this branch does not save the
                                                            // attachments themselves.
                                                            if (strFilenames.Length > 0)
                                                            {
                                                                str_Bcc += StringTable.DecodeString(18688) + System.Net.WebUtility.HtmlEncode(strFilenames.ToString()) + StringTable.DecodeString(18566);
                                                            }
                                                            str_Bcc += StringTable.DecodeString(18721);
                                                            str_Bcc += Encoding.UTF8.GetString(byte_Original);
                                                            str_Bcc += StringTable.DecodeString(18726);

                                                            // The wrapped HTML is written over the saved file as
                                                            // UTF-8 bytes, replacing the original output.
                                                            File.WriteAllBytes(strOutputFileName_3, Encoding.UTF8.GetBytes(str_Bcc));
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                                else if (iSavingType == 2)
                                                {
                                                    // EML: same naming, clash suffix and probe steps as
                                                    // MSG, with the decoded EML extension.
                                                    string strFilename = string.Empty;
                                                    string strOutputFileName1 = string.Empty;
                                                    strFilename = BuildFileName(msg, message, iNoConverted, strTreePath);
                                                    strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + strFilename + StringTable.DecodeString(18755);
                                                    if (File.Exists(strOutputFileName1))
                                                    {
                                                        strOutputFileName1 = string.Empty;
                                                        strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + strFilename + StringTable.DecodeString(14308) + iNoConverted + StringTable.DecodeString(18755);
                                                    }
                                                    try
                                                    {
                                                        FileStream fsMsgFileCreate = File.Create(strOutputFileName1);
                                                        try
                                                        {
                                                            File.Create(strOutputFileName1).Close();
                                                        }
                                                        finally
                                                        {
                                                            if (fsMsgFileCreate != null) fsMsgFileCreate.Dispose();
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                    if (File.Exists(strOutputFileName1)) File.Delete(strOutputFileName1);
                                                    else strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + iNoConverted + StringTable.DecodeString(18755);
                                                    // savingOption 3 appends a further decoded extension
                                                    // after the probe. The probe and the clash test
                                                    // therefore checked the name without it.
                                                    if (savingOption == 3)
                                                    {
                                                        strOutputFileName1 += StringTable.DecodeString(18764);
                                                    }
                                                    message.Save(strOutputFileName1, SaveOptions.DefaultEml);
                                                }
                                                else if (iSavingType == 4)
                                                {
                                                    // Single-mbox: the message goes to the writer opened
                                                    // for this folder. If none is open the call throws,
                                                    // and the per-message handler asks whether to
                                                    // continue.
                                                    mboxWriter.WriteMessage(message);
                                                }
                                                else if (iSavingType == 5)
                                                {
                                                    // PDF: the message goes through an intermediate MSG
                                                    // and a reloaded copy to HTML. The HTML gets the
                                                    // same header block as the HTML branch and is
                                                    // converted to PDF. Attachments are then embedded,
                                                    // and the intermediate files are removed.
                                                    string strOutputFileName_2 = folderPath + StringTable.DecodeString(18339) + iNoConverted + StringTable.DecodeString(18321);
                                                    message.Save(strOutputFileName_2, SaveOptions.DefaultMsgUnicode);
                                                    try
                                                    {
                                                        MailMessage msgfile3 = MailMessage.Load(strOutputFileName_2);
                                                        try
                                                        {
                                                            // BodyEncoding is set to UTF-8 before the HTML is
                                                            // saved; a failure to set it is ignored and saving
                                                            // goes ahead.
                                                            msgfile3.BodyEncoding = Encoding.UTF8;
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        // The HTML is written under a counter-based
                                                        // intermediate name in folderPath, not under the
                                                        // BuildFileName result.
                                                        string strOutputFileName_3 = folderPath + StringTable.DecodeString(18339) + iNoConverted + StringTable.DecodeString(18348);
                                                        msgfile3.Save(strOutputFileName_3, SaveOptions.DefaultHtml);
                                                        if (File.Exists(strOutputFileName_2)) File.Delete(strOutputFileName_2);
                                                        byte[] byte_Original = File.ReadAllBytes(strOutputFileName_3);

                                                        MapiMessage msg3 = MapiMessage.FromMailMessage(msgfile3, MapiConversionOptions.UnicodeFormat);
                                                        string strFilenames = string.Empty;
                                                        // Attachment names are gathered with the same
                                                        // LongFileName, DisplayName, FileName order, for the
                                                        // header's attachment row.
                                                        foreach (MapiAttachment attachment in msg3.Attachments)
                                                        {
                                                            string fileName = string.Empty;
                                                            if (attachment.LongFileName != null)
                                                                fileName = attachment.LongFileName;
                                                            else if (attachment.DisplayName != null)
                                                                fileName = attachment.DisplayName;
                                                            else if (attachment.FileName != null)
                                                                fileName = attachment.FileName;
                                                            if (fileName.Length > 0)
                                                            {
                                                                strFilenames += fileName;
                                                                strFilenames += StringTable.DecodeString(15860);
                                                            }
                                                        }
                                                        string str_Bcc = string.Empty;
                                                        string strTreeBcc = string.Empty;
                                                        try
                                                        {
                                                            strTreeBcc = StringTable.DecodeString(18359);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        // The header block is built exactly as in the HTML
                                                        // branch: one optional row per field, then the
                                                        // original HTML.
                                                        str_Bcc = StringTable.DecodeString(18370) + strTreeBcc + StringTable.DecodeString(18514);
                                                        try
                                                        {
                                                            if (msgfile3.Date.ToString().Length > 0)
                                                            {
                                                                if (msgfile3.Date.ToString() != StringTable.DecodeString(15863))
                                                                {
                                                                    str_Bcc += StringTable.DecodeString(18545) + msgfile3.Date.ToString() + StringTable.DecodeString(18566);
                                                                }
                                                                else
                                                                {
                                                                    str_Bcc += StringTable.DecodeString(18545) + msg.DeliveryTime.ToString() + StringTable.DecodeString(18566);
                                                                }
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        try
                                                        {
                                                            if (msgfile3.From.ToString().Length > 0)
                                                                str_Bcc += StringTable.DecodeString(18587) + System.Net.WebUtility.HtmlEncode(msgfile3.From.ToString()) + StringTable.DecodeString(18566);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        try
                                                        {
                                                            if (msgfile3.To.ToString().Length > 0)
                                                                str_Bcc += StringTable.DecodeString(18608) + System.Net.WebUtility.HtmlEncode(msgfile3.To.ToString()) + StringTable.DecodeString(18566);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        try
                                                        {
                                                            if (msgfile3.CC.Count > 0)
                                                                str_Bcc += StringTable.DecodeString(18625) + System.Net.WebUtility.HtmlEncode(msgfile3.CC.ToString()) + StringTable.DecodeString(18566);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        try
                                                        {
                                                            if (msgfile3.Bcc.Count > 0)
                                                                str_Bcc += StringTable.DecodeString(18642) + System.Net.WebUtility.HtmlEncode(msgfile3.Bcc.ToString()) + StringTable.DecodeString(18566);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        try
                                                        {
                                                            if (msgfile3.Subject.ToString().Length > 0)
                                                                str_Bcc += StringTable.DecodeString(18661) + System.Net.WebUtility.HtmlEncode(msgfile3.Subject.ToString()) + StringTable.DecodeString(18566);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        if (strFilenames.Length > 0)
                                                        {
                                                            str_Bcc += StringTable.DecodeString(18688) + System.Net.WebUtility.HtmlEncode(strFilenames.ToString()) + StringTable.DecodeString(18566);
                                                        }
                                                        str_Bcc += StringTable.DecodeString(18721);
                                                        str_Bcc += Encoding.UTF8.GetString(byte_Original);
                                                        str_Bcc += StringTable.DecodeString(18726);
                                                        // The wrapped HTML replaces the intermediate file
                                                        // and becomes the converter's input.
                                                        File.WriteAllBytes(strOutputFileName_3, Encoding.UTF8.GetBytes(str_Bcc));

                                                        string strFilename = string.Empty;
                                                        string strPdfFileName = string.Empty;
                                                        // Here BuildFileName receives the reloaded copy
                                                        // instead of the downloaded message.
                                                        strFilename = BuildFileName(msg, msgfile3, iNoConverted, strTreePath);
                                                        strPdfFileName = folderPath + StringTable.DecodeString(2749) + strFilename + StringTable.DecodeString(18767);
                                                        if (File.Exists(strPdfFileName))
                                                        {
                                                            strPdfFileName = string.Empty;
                                                            strPdfFileName = folderPath + StringTable.DecodeString(2749) + strFilename + StringTable.DecodeString(14308) + iNoConverted + StringTable.DecodeString(18767);
                                                        }
                                                        // Probe the PDF name the same way as the other
                                                        // outputs, falling back to the counter alone when
                                                        // the name cannot be created.
                                                        try
                                                        {
                                                            FileStream fsMsgFileCreate = File.Create(strPdfFileName);
                                                            try
                                                            {
                                                                File.Create(strPdfFileName).Close();
                                                            }
                                                            finally
                                                            {
                                                                if (fsMsgFileCreate != null) fsMsgFileCreate.Dispose();
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        if (File.Exists(strPdfFileName)) File.Delete(strPdfFileName);
                                                        else strPdfFileName = folderPath + StringTable.DecodeString(2749) + iNoConverted + StringTable.DecodeString(18767);

                                                        // Without attachments the converter writes straight
                                                        // to the final name. With attachments it writes to a
                                                        // fixed decoded name in folderPath, which the
                                                        // stamping step reads and the replacement step
                                                        // deletes.
                                                        string strPdfTarget = strPdfFileName;
                                                        if (msg3.Attachments.Count > 0)
                                                            strPdfTarget = folderPath + StringTable.DecodeString(2749) + StringTable.DecodeString(18776) + StringTable.DecodeString(18767);
                                                        // Conversion errors are swallowed; success is judged
                                                        // only by whether the target file exists afterwards.
                                                        HtmlToPdfConverter converter = new HtmlToPdfConverter();
                                                        try
                                                        {
                                                            converter.GeneratePdfFromFile(strOutputFileName_3, null, strPdfTarget);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        // Fallback: the HTML is copied into the system temp
                                                        // directory under a fixed decoded name and converted
                                                        // there, and the PDF is copied over the target. This
                                                        // second conversion has no catch of its own, so its
                                                        // failure ends the branch and the message gets no
                                                        // PDF.
                                                        if (!File.Exists(strPdfTarget))
                                                        {
                                                            string strTempHtml = Path.GetTempPath();
                                                            string strTempPdf = Path.GetTempPath();
                                                            strTempPdf = strTempPdf + StringTable.DecodeString(18776) + StringTable.DecodeString(18767);
                                                            strTempHtml = strTempHtml + StringTable.DecodeString(18776) + StringTable.DecodeString(18348);
                                                            if (File.Exists(strOutputFileName_3))
                                                            {
                                                                File.Copy(strOutputFileName_3, strTempHtml, true);
                                                            }
                                                            converter.GeneratePdfFromFile(strTempHtml, null, strTempPdf);
                                                            if (File.Exists(strTempPdf))
                                                            {
                                                                File.Copy(strTempPdf, strPdfTarget, true);
                                                            }
                                                            // Both temp copies are removed whether or not the
                                                            // second conversion produced a PDF.
                                                            File.Delete(strTempHtml);
                                                            File.Delete(strTempPdf);
                                                        }
                                                        // Stamping reads strPdfTarget and writes a new PDF
                                                        // to a second fixed decoded name in folderPath. If
                                                        // strPdfTarget does not exist, the PdfReader
                                                        // constructor throws and the branch ends with no
                                                        // PDF.
                                                        string strStampedPdf = folderPath + StringTable.DecodeString(2749) + StringTable.DecodeString(18785) + StringTable.DecodeString(18767);
                                                        PdfReader reader = new PdfReader(strPdfTarget);
                                                        FileStream fsStamped = null;
                                                        try
                                                        {
                                                            fsStamped = new FileStream(strStampedPdf, FileMode.Create);
                                                            PdfStamper stamper = new PdfStamper(reader, fsStamped);
                                                            PdfWriter writer = stamper.Writer;
                                                            // Each attachment is saved beside the PDF, embedded
                                                            // with PdfFileSpecification.FileEmbedded using its
                                                            // full path as the description, and then deleted. An
                                                            // attachment that fails is skipped without stopping
                                                            // the others.
                                                            foreach (MapiAttachment attachment in msg3.Attachments)
                                                            {
                                                                string fileName = string.Empty;
                                                                if (attachment.LongFileName != null)
                                                                    fileName = attachment.LongFileName;
                                                                else if (attachment.DisplayName != null)
                                                                    fileName = attachment.DisplayName;
                                                                else if (attachment.FileName != null)
                                                                    fileName = attachment.FileName;
                                                                try
                                                                {
                                                                    if (fileName != null)
                                                                    {
                                                                        // Reducing the name to its last path component keeps
                                                                        // the saved copy directly inside folderPath; a name
                                                                        // such as ..\..\x.txt becomes x.txt.
                                                                        fileName = GetAttachmentFileName(fileName);
                                                                        attachment.Save(folderPath + '\\' + fileName);
                                                                        string strAttachmentPath = folderPath + '\\' + fileName;
                                                                        PdfFileSpecification fileSpec = PdfFileSpecification.FileEmbedded(writer, strAttachmentPath, strAttachmentPath, null);
                                                                        writer.AddFileAttachment(strAttachmentPath, fileSpec);
                                                                        if (File.Exists(strAttachmentPath)) File.Delete(strAttachmentPath);
                                                                    }
                                                                }
                                                                catch
                                                                {
                                                                }
                                                            }
                                                            // When isOfficeInstalled is set, every page gets
                                                            // decoded text centred on the page, drawn under the
                                                            // page content: font size 25, fill opacity 0.4,
                                                            // blue, rotated 45 degrees.
                                                            if (isOfficeInstalled)
                                                            {
                                                                // PdfReader numbers pages from 1, so the loop runs
                                                                // from 1 to NumberOfPages inclusive. On an A4 page
                                                                // of 595 by 842 points, the text is centred at
                                                                // 297.5, 421.
                                                                for (int nPage = 1; nPage <= reader.NumberOfPages; nPage++)
                                                                {
                                                                    iTextSharp.text.Rectangle pageSize = reader.GetPageSizeWithRotation(nPage);
                                                                    PdfContentByte content = stamper.GetUnderContent(nPage);
                                                                    content.SetFontAndSize(BaseFont.CreateFont(StringTable.DecodeString(18796), StringTable.DecodeString(18825), false), 25f);
                                                                    PdfGState gState = new PdfGState();
                                                                    gState.FillOpacity = 0.4f;
                                                                    content.SetGState(gState);
                                                                    content.SetColorFill(iTextSharp.text.BaseColor.Blue);
                                                                    content.BeginText();
                                                                    content.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, StringTable.DecodeString(18838), pageSize.Width / 2f, pageSize.Height / 2f, 45f);
                                                                    content.EndText();
                                                                }
                                                            }
                                                            // Closing the stamper finishes writing
                                                            // strStampedPdf. The finally closes the reader and
                                                            // the stream even if stamping fails part way.
                                                            stamper.Close();
                                                        }
                                                        finally
                                                        {
                                                            reader.Close();
                                                            if (fsStamped != null) fsStamped.Close();
                                                        }
                                                        // When the stamped file exists it becomes the
                                                        // output: the converter's target is deleted and the
                                                        // stamped copy is copied to strPdfFileName. That
                                                        // copy does not overwrite, so no file may remain at
                                                        // strPdfFileName.
                                                        if (File.Exists(strStampedPdf))
                                                        {
                                                            if (File.Exists(strPdfTarget)) File.Delete(strPdfTarget);
                                                            File.Copy(strStampedPdf, strPdfFileName);
                                                            File.Delete(strStampedPdf);
                                                        }
                                                        else
                                                        {
                                                            if (File.Exists(strStampedPdf)) File.Delete(strStampedPdf);
                                                        }
                                                        // The wrapped HTML is removed only when the branch
                                                        // gets this far; an earlier failure leaves it in
                                                        // folderPath.
                                                        if (File.Exists(strOutputFileName_3)) File.Delete(strOutputFileName_3);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                else if (iSavingType == 6)
                                                {
                                                    // XPS: like PDF, but through an intermediate EML.
                                                    // Attachments are saved as separate files in a
                                                    // decoded subfolder of folderPath, and the wrapped
                                                    // HTML is printed to XPS by MailPrinter.
                                                    string strOutputFileName_2 = folderPath + StringTable.DecodeString(18339) + iNoConverted + StringTable.DecodeString(18755);
                                                    message.Save(strOutputFileName_2, SaveOptions.DefaultEml);
                                                    try
                                                    {
                                                        MailMessage msgfile3 = MailMessage.Load(strOutputFileName_2);
                                                        string strOutputFileName_3 = folderPath + StringTable.DecodeString(18339) + iNoConverted + StringTable.DecodeString(18348);
                                                        msgfile3.Save(strOutputFileName_3, SaveOptions.DefaultHtml);
                                                        if (File.Exists(strOutputFileName_2)) File.Delete(strOutputFileName_2);
                                                        byte[] byte_Original = File.ReadAllBytes(strOutputFileName_3);

                                                        MapiMessage msg3 = MapiMessage.FromMailMessage(msgfile3, MapiConversionOptions.UnicodeFormat);
                                                        string strFilenames = string.Empty;
                                                        foreach (MapiAttachment attachment in msg3.Attachments)
                                                        {
                                                            string fileName = string.Empty;
                                                            if (attachment.LongFileName != null)
                                                                fileName = attachment.LongFileName;
                                                            else if (attachment.DisplayName != null)
                                                                fileName = attachment.DisplayName;
                                                            else if (attachment.FileName != null)
                                                                fileName = attachment.FileName;
                                                            // Unlike the PDF branch, every attachment is saved
                                                            // here, including ones whose reduced name is empty.
                                                            fileName = GetAttachmentFileName(fileName);

                                                            // The attachment folder is created once on first use
                                                            // and shared by every message written into this
                                                            // folderPath.
                                                            string strFilefolderPath_new = folderPath + StringTable.DecodeString(18923);
                                                            if (!Directory.Exists(strFilefolderPath_new))
                                                            {
                                                                DirectoryInfo di = Directory.CreateDirectory(strFilefolderPath_new);
                                                            }
                                                            string strFileFullName = strFilefolderPath_new + StringTable.DecodeString(2749) + fileName;
                                                            // On a name clash the counter and the decoded joiner
                                                            // go in front: for message 4 and a.pdf, the second
                                                            // copy becomes 4, the joiner, a.pdf. The prefixed
                                                            // name is not checked again.
                                                            if (File.Exists(strFileFullName))
                                                            {
                                                                string newData = iNoConverted + StringTable.DecodeString(14308) + fileName;
                                                                fileName = newData;
                                                                strFileFullName = strFilefolderPath_new + StringTable.DecodeString(2749) + fileName;
                                                            }
                                                            // An exception while saving an attachment leaves the
                                                            // whole try, so the rest of this message's XPS
                                                            // output is skipped.
                                                            attachment.Save(strFileFullName);
                                                            if (fileName.Length > 0)
                                                            {
                                                                strFilenames += fileName;
                                                                strFilenames += StringTable.DecodeString(15860);
                                                            }
                                                        }
                                                        string str_Bcc = string.Empty;
                                                        string strTreeBcc = string.Empty;
                                                        try
                                                        {
                                                            strTreeBcc = StringTable.DecodeString(18359);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        str_Bcc = StringTable.DecodeString(18370) + strTreeBcc + StringTable.DecodeString(18514);
                                                        try
                                                        {
                                                            if (msgfile3.Date.ToString().Length > 0)
                                                            {
                                                                if (msgfile3.Date.ToString() != StringTable.DecodeString(15863))
                                                                {
                                                                    str_Bcc += StringTable.DecodeString(18545) + msgfile3.Date.ToString() + StringTable.DecodeString(18566);
                                                                }
                                                                else
                                                                {
                                                                    str_Bcc += StringTable.DecodeString(18545) + msg.DeliveryTime.ToString() + StringTable.DecodeString(18566);
                                                                }
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        try
                                                        {
                                                            if (msgfile3.From.ToString().Length > 0)
                                                                str_Bcc += StringTable.DecodeString(18587) + System.Net.WebUtility.HtmlEncode(msgfile3.From.ToString()) + StringTable.DecodeString(18566);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        try
                                                        {
                                                            if (msgfile3.To.ToString().Length > 0)
                                                                str_Bcc += StringTable.DecodeString(18608) + System.Net.WebUtility.HtmlEncode(msgfile3.To.ToString()) + StringTable.DecodeString(18566);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        try
                                                        {
                                                            if (msgfile3.CC.Count > 0)
                                                                str_Bcc += StringTable.DecodeString(18625) + System.Net.WebUtility.HtmlEncode(msgfile3.CC.ToString()) + StringTable.DecodeString(18566);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        try
                                                        {
                                                            if (msgfile3.Bcc.Count > 0)
                                                                str_Bcc += StringTable.DecodeString(18642) + System.Net.WebUtility.HtmlEncode(msgfile3.Bcc.ToString()) + StringTable.DecodeString(18566);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        try
                                                        {
                                                            if (msgfile3.Subject.ToString().Length > 0)
                                                                str_Bcc += StringTable.DecodeString(18661) + System.Net.WebUtility.HtmlEncode(msgfile3.Subject.ToString()) + StringTable.DecodeString(18566);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        if (strFilenames.Length > 0)
                                                        {
                                                            str_Bcc += StringTable.DecodeString(18688) + System.Net.WebUtility.HtmlEncode(strFilenames.ToString()) + StringTable.DecodeString(18566);
                                                        }
                                                        str_Bcc += StringTable.DecodeString(18721);
                                                        str_Bcc += Encoding.UTF8.GetString(byte_Original);
                                                        str_Bcc += StringTable.DecodeString(18726);
                                                        // The wrapped HTML goes into the message body as
                                                        // well as the file, because MailPrinter prints the
                                                        // message object rather than the HTML file.
                                                        msgfile3.HtmlBody = str_Bcc;
                                                        File.WriteAllBytes(strOutputFileName_3, Encoding.UTF8.GetBytes(str_Bcc));

                                                        string strFilename = string.Empty;
                                                        string strOutputFileName1 = string.Empty;
                                                        strFilename = BuildFileName(msg, msgfile3, iNoConverted, strTreePath);
                                                        // The XPS name follows the usual BuildFileName,
                                                        // clash suffix and probe rules.
                                                        strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + strFilename + StringTable.DecodeString(18946);
                                                        if (File.Exists(strOutputFileName1))
                                                        {
                                                            strOutputFileName1 = string.Empty;
                                                            strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + strFilename + StringTable.DecodeString(14308) + iNoConverted + StringTable.DecodeString(18946);
                                                        }
                                                        try
                                                        {
                                                            FileStream fsMsgFileCreate = File.Create(strOutputFileName1);
                                                            try
                                                            {
                                                                File.Create(strOutputFileName1).Close();
                                                            }
                                                            finally
                                                            {
                                                                if (fsMsgFileCreate != null) fsMsgFileCreate.Dispose();
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        if (File.Exists(strOutputFileName1)) File.Delete(strOutputFileName1);
                                                        else strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + iNoConverted + StringTable.DecodeString(18946);
                                                        MailPrinter printer = new MailPrinter();
                                                        printer.FormattingFlags = MessageFormattingFlags.None;
                                                        // Print writes the XPS to the probed name; the HTML
                                                        // file is deleted only after printing succeeds.
                                                        printer.Print(msgfile3, strOutputFileName1, PrintFormat.XPS);
                                                        if (File.Exists(strOutputFileName_3)) File.Delete(strOutputFileName_3);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                else if (iSavingType == 7 || iSavingType == 8)
                                                {
                                                    // RTF and DOC: same steps as XPS up to the wrapped
                                                    // HTML file, with attachments saved into the same
                                                    // decoded subfolder. The HTML file is then converted
                                                    // by officeApplication.
                                                    string strOutputFileName_2 = folderPath + StringTable.DecodeString(18339) + iNoConverted + StringTable.DecodeString(18755);
                                                    message.Save(strOutputFileName_2, SaveOptions.DefaultEml);
                                                    try
                                                    {
                                                        MailMessage msgfile3 = MailMessage.Load(strOutputFileName_2);
                                                        string strOutputFileName_3 = folderPath + StringTable.DecodeString(18339) + iNoConverted + StringTable.DecodeString(18348);
                                                        msgfile3.Save(strOutputFileName_3, SaveOptions.DefaultHtml);
                                                        if (File.Exists(strOutputFileName_2)) File.Delete(strOutputFileName_2);
                                                        byte[] byte_Original = File.ReadAllBytes(strOutputFileName_3);

                                                        MapiMessage msg3 = MapiMessage.FromMailMessage(msgfile3, MapiConversionOptions.UnicodeFormat);
                                                        string strFilenames = string.Empty;
                                                        foreach (MapiAttachment attachment in msg3.Attachments)
                                                        {
                                                            string fileName = string.Empty;
                                                            if (attachment.LongFileName != null)
                                                                fileName = attachment.LongFileName;
                                                            else if (attachment.DisplayName != null)
                                                                fileName = attachment.DisplayName;
                                                            else if (attachment.FileName != null)
                                                                fileName = attachment.FileName;
                                                            fileName = GetAttachmentFileName(fileName);

                                                            string strFilefolderPath_new = folderPath + StringTable.DecodeString(18923);
                                                            if (!Directory.Exists(strFilefolderPath_new))
                                                            {
                                                                DirectoryInfo di = Directory.CreateDirectory(strFilefolderPath_new);
                                                            }
                                                            // Same clash rule as the XPS branch: one retry with
                                                            // the counter and joiner as a prefix.
                                                            string strFileFullName = strFilefolderPath_new + StringTable.DecodeString(2749) + fileName;
                                                            if (File.Exists(strFileFullName))
                                                            {
                                                                string newData = iNoConverted + StringTable.DecodeString(14308) + fileName;
                                                                fileName = newData;
                                                                strFileFullName = strFilefolderPath_new + StringTable.DecodeString(2749) + fileName;
                                                            }
                                                            attachment.Save(strFileFullName);
                                                            if (fileName.Length > 0)
                                                            {
                                                                strFilenames += fileName;
                                                                strFilenames += StringTable.DecodeString(15860);
                                                            }
                                                        }
                                                        string str_Bcc = string.Empty;
                                                        string strTreeBcc = string.Empty;
                                                        try
                                                        {
                                                            strTreeBcc = StringTable.DecodeString(18359);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        // Header rows are assembled in the same order as in
                                                        // the other HTML-based outputs.
                                                        str_Bcc = StringTable.DecodeString(18370) + strTreeBcc + StringTable.DecodeString(18514);
                                                        try
                                                        {
                                                            if (msgfile3.Date.ToString().Length > 0)
                                                            {
                                                                if (msgfile3.Date.ToString() != StringTable.DecodeString(15863))
                                                                {
                                                                    str_Bcc += StringTable.DecodeString(18545) + msgfile3.Date.ToString() + StringTable.DecodeString(18566);
                                                                }
                                                                else
                                                                {
                                                                    str_Bcc += StringTable.DecodeString(18545) + msg.DeliveryTime.ToString() + StringTable.DecodeString(18566);
                                                                }
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        try
                                                        {
                                                            if (msgfile3.From.ToString().Length > 0)
                                                                str_Bcc += StringTable.DecodeString(18587) + System.Net.WebUtility.HtmlEncode(msgfile3.From.ToString()) + StringTable.DecodeString(18566);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        try
                                                        {
                                                            if (msgfile3.To.ToString().Length > 0)
                                                                str_Bcc += StringTable.DecodeString(18608) + System.Net.WebUtility.HtmlEncode(msgfile3.To.ToString()) + StringTable.DecodeString(18566);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        try
                                                        {
                                                            if (msgfile3.CC.Count > 0)
                                                                str_Bcc += StringTable.DecodeString(18625) + System.Net.WebUtility.HtmlEncode(msgfile3.CC.ToString()) + StringTable.DecodeString(18566);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        try
                                                        {
                                                            if (msgfile3.Bcc.Count > 0)
                                                                str_Bcc += StringTable.DecodeString(18642) + System.Net.WebUtility.HtmlEncode(msgfile3.Bcc.ToString()) + StringTable.DecodeString(18566);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        try
                                                        {
                                                            if (msgfile3.Subject.ToString().Length > 0)
                                                                str_Bcc += StringTable.DecodeString(18661) + System.Net.WebUtility.HtmlEncode(msgfile3.Subject.ToString()) + StringTable.DecodeString(18566);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        if (strFilenames.Length > 0)
                                                        {
                                                            str_Bcc += StringTable.DecodeString(18688) + System.Net.WebUtility.HtmlEncode(strFilenames.ToString()) + StringTable.DecodeString(18566);
                                                        }
                                                        str_Bcc += StringTable.DecodeString(18721);
                                                        str_Bcc += Encoding.UTF8.GetString(byte_Original);
                                                        str_Bcc += StringTable.DecodeString(18726);
                                                        msgfile3.HtmlBody = str_Bcc;
                                                        File.WriteAllBytes(strOutputFileName_3, Encoding.UTF8.GetBytes(str_Bcc));

                                                        // Type 7 takes the first decoded extension and later
                                                        // the HTML_to_RTF direction; type 8 takes the second
                                                        // extension and HTML_to_DOC.
                                                        string strExtension = iSavingType == 7 ? StringTable.DecodeString(18955) : StringTable.DecodeString(18964);
                                                        string strFilename = string.Empty;
                                                        string strOutputFileName1 = string.Empty;
                                                        strFilename = BuildFileName(msg, msgfile3, iNoConverted, strTreePath);
                                                        // Output naming uses the usual clash suffix and
                                                        // probe rules, with the chosen extension.
                                                        strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + strFilename + strExtension;
                                                        if (File.Exists(strOutputFileName1))
                                                        {
                                                            strOutputFileName1 = string.Empty;
                                                            strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + strFilename + StringTable.DecodeString(14308) + iNoConverted + strExtension;
                                                        }
                                                        try
                                                        {
                                                            FileStream fsMsgFileCreate = File.Create(strOutputFileName1);
                                                            try
                                                            {
                                                                File.Create(strOutputFileName1).Close();
                                                            }
                                                            finally
                                                            {
                                                                if (fsMsgFileCreate != null) fsMsgFileCreate.Dispose();
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        if (File.Exists(strOutputFileName1)) File.Delete(strOutputFileName1);
                                                        else strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + iNoConverted + strExtension;
                                                        // ConvertFile reads the wrapped HTML file and writes
                                                        // the chosen format. The HTML is deleted afterwards,
                                                        // but only if the conversion did not throw.
                                                        if (iSavingType == 7)
                                                            officeApplication.ConvertFile(strOutputFileName_3, strOutputFileName1, SautinSoft.UseOffice.eDirection.HTML_to_RTF);
                                                        else
                                                            officeApplication.ConvertFile(strOutputFileName_3, strOutputFileName1, SautinSoft.UseOffice.eDirection.HTML_to_DOC);
                                                        if (File.Exists(strOutputFileName_3)) File.Delete(strOutputFileName_3);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                else if (iSavingType == 9)
                                                {
                                                    // EML from the MAPI form: msg, not message, is
                                                    // saved. The file's last write time is then set from
                                                    // the mail, so the file's timestamp matches the
                                                    // mail's date.
                                                    string strFilename = string.Empty;
                                                    string strOutputFileName1 = string.Empty;
                                                    strFilename = BuildFileName(msg, message, iNoConverted, strTreePath);
                                                    strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + strFilename + StringTable.DecodeString(18755);
                                                    if (File.Exists(strOutputFileName1))
                                                    {
                                                        strOutputFileName1 = string.Empty;
                                                        strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + strFilename + StringTable.DecodeString(14308) + iNoConverted + StringTable.DecodeString(18755);
                                                    }
                                                    try
                                                    {
                                                        FileStream fsMsgFileCreate = File.Create(strOutputFileName1);
                                                        try
                                                        {
                                                            File.Create(strOutputFileName1).Close();
                                                        }
                                                        finally
                                                        {
                                                            if (fsMsgFileCreate != null) fsMsgFileCreate.Dispose();
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                    if (File.Exists(strOutputFileName1)) File.Delete(strOutputFileName1);
                                                    else strOutputFileName1 = folderPath + StringTable.DecodeString(2749) + iNoConverted + StringTable.DecodeString(18755);
                                                    msg.Save(strOutputFileName1, SaveOptions.DefaultEml);
                                                    try
                                                    {
                                                        DateTime tmpDate = message.Date;
                                                        // If the date part of message.Date prints as the
                                                        // decoded sentinel, the delivery time's date is used
                                                        // instead. The first arm sets the full date and
                                                        // time, the fallback only the date.
                                                        if (tmpDate.Date.ToString() != StringTable.DecodeString(15863))
                                                            File.SetLastWriteTime(strOutputFileName1, tmpDate);
                                                        else
                                                            File.SetLastWriteTime(strOutputFileName1, msg.DeliveryTime.Date);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                else if (iSavingType == 10)
                                                {
                                                    // Notes target: the MSG goes to the system temp
                                                    // directory and is reloaded and saved as HTML there.
                                                    // A new document is then created in newDatabase with
                                                    // a MIME body and header items taken from the MAPI
                                                    // form, and linked resources and attachments are
                                                    // embedded in one rich text item.
                                                    string strFilePath = Path.GetTempPath();
                                                    string strOutputFileName1 = strFilePath + StringTable.DecodeString(18339) + iNoConverted + StringTable.DecodeString(18321);
                                                    message.Save(strOutputFileName1, SaveOptions.DefaultMsgUnicode);

                                                    try
                                                    {
                                                        MailMessage msgfile3 = MailMessage.Load(strOutputFileName1);
                                                        string strOutputFileName_3 = strFilePath + StringTable.DecodeString(18973) + iNoConverted + StringTable.DecodeString(18348);
                                                        msgfile3.Save(strOutputFileName_3, SaveOptions.DefaultHtml);

                                                        // Every Notes step depends on the HTML file having
                                                        // been produced; otherwise the document is not
                                                        // created at all.
                                                        if (File.Exists(strOutputFileName_3))
                                                        {
                                                            try
                                                            {
                                                                // Linked (inline) resources are saved into a decoded
                                                                // subfolder of the temp directory, each named from
                                                                // its content type name. A resource that fails to
                                                                // save is skipped and not embedded.
                                                                LinkedResourceCollection linkedResources = message.LinkedResources;
                                                                ArrayList eachFile = new ArrayList();
                                                                string strFolderPath = Path.GetTempPath() + StringTable.DecodeString(18980);
                                                                if (!Directory.Exists(strFolderPath))
                                                                {
                                                                    Directory.CreateDirectory(strFolderPath);
                                                                }
                                                                foreach (LinkedResource resource in linkedResources)
                                                                {
                                                                    try
                                                                    {
                                                                        string resourceName = GetAttachmentFileName(resource.ContentType.Name);
                                                                        // The path is joined with no separator added, so the
                                                                        // decoded folder name must end in one for the files
                                                                        // to land inside that folder.
                                                                        resource.Save(strFolderPath + resourceName);
                                                                        eachFile.Add(strFolderPath + resourceName);
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }

                                                                Domino.NotesDocument Newdoc;
                                                                Newdoc = newDatabase.CreateDocument();
                                                                Domino.NotesStream bodyTextStream;
                                                                bodyTextStream = notesSession.CreateStream();
                                                                // When the MAPI form has no HTML body, the saved
                                                                // HTML file is read as UTF-8 and used as the body
                                                                // instead.
                                                                if (msg.BodyHtml.Length == 0)
                                                                {
                                                                    byte[] htmlBytes = File.ReadAllBytes(strOutputFileName_3);
                                                                    string bodyText = Encoding.UTF8.GetString(htmlBytes);
                                                                    bodyTextStream.WriteText(bodyText, Domino.EOL_TYPE.EOL_NONE);
                                                                }
                                                                else
                                                                {
                                                                    bodyTextStream.WriteText(msg.BodyHtml, Domino.EOL_TYPE.EOL_NONE);
                                                                }

                                                                // The body becomes a MIME entity filled from the
                                                                // stream with 8-bit identity encoding, under decoded
                                                                // item and type names.
                                                                Newdoc.CreateMIMEEntity(StringTable.DecodeString(18989)).SetContentFromText(bodyTextStream, StringTable.DecodeString(18998), Domino.MIME_ENCODING.ENC_IDENTITY_8BIT);
                                                                // A decoded item name and value are set first. Each
                                                                // header item after it has its own try, so a field
                                                                // that throws only leaves that item out.
                                                                Newdoc.ReplaceItemValue(StringTable.DecodeString(19045), StringTable.DecodeString(19054));
                                                                try
                                                                {
                                                                    Newdoc.ReplaceItemValue(StringTable.DecodeString(4813), msg.Subject);
                                                                }
                                                                catch
                                                                {
                                                                }
                                                                try
                                                                {
                                                                    Newdoc.ReplaceItemValue(StringTable.DecodeString(19063), msg.DisplayTo);
                                                                }
                                                                catch
                                                                {
                                                                }
                                                                try
                                                                {
                                                                    Newdoc.ReplaceItemValue(StringTable.DecodeString(19076), msg.DisplayCc);
                                                                }
                                                                catch
                                                                {
                                                                }
                                                                try
                                                                {
                                                                    Newdoc.ReplaceItemValue(StringTable.DecodeString(19089), msg.DisplayBcc);
                                                                }
                                                                catch
                                                                {
                                                                }
                                                                try
                                                                {
                                                                    // The sender comes from the reloaded copy, while
                                                                    // subject and recipients come from the MAPI form.
                                                                    Newdoc.ReplaceItemValue(StringTable.DecodeString(4564), msgfile3.From.ToString());
                                                                }
                                                                catch
                                                                {
                                                                }
                                                                try
                                                                {
                                                                    // The date item uses message.Date unless it prints
                                                                    // as the decoded sentinel; then it uses the delivery
                                                                    // time's date.
                                                                    DateTime tmpDate = message.Date;
                                                                    if (tmpDate.ToString() != StringTable.DecodeString(15863))
                                                                    {
                                                                        Newdoc.ReplaceItemValue(StringTable.DecodeString(19112), message.Date);
                                                                    }
                                                                    else
                                                                    {
                                                                        Newdoc.ReplaceItemValue(StringTable.DecodeString(19112), msg.DeliveryTime.Date);
                                                                    }
                                                                }
                                                                catch
                                                                {
                                                                }

                                                                Domino.NotesRichTextItem rtitem;
                                                                // Every embedded file goes into one rich text item
                                                                // with a decoded name; failures to embed a file are
                                                                // skipped one by one.
                                                                rtitem = Newdoc.CreateRichTextItem(StringTable.DecodeString(19133));

                                                                foreach (string file in eachFile)
                                                                {
                                                                    try
                                                                    {
                                                                        Domino.NotesEmbeddedObject filename = rtitem.EmbedObject(Domino.EMBED_TYPE.EMBED_ATTACHMENT, "", file, StringTable.DecodeString(19133));
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                                // The list is cleared and refilled with the saved
                                                                // attachment files, which the cleanup loop deletes
                                                                // once the document is saved.
                                                                eachFile.Clear();
                                                                foreach (Attachment attachment in message.Attachments)
                                                                {
                                                                    try
                                                                    {
                                                                        // Attachment files are saved into the same temp
                                                                        // subfolder as the resources, with their names
                                                                        // reduced to the last path component.
                                                                        string fileName = strFolderPath + GetAttachmentFileName(attachment.Name);
                                                                        attachment.Save(fileName);
                                                                        eachFile.Add(fileName);
                                                                        Domino.NotesEmbeddedObject filenames = rtitem.EmbedObject(Domino.EMBED_TYPE.EMBED_ATTACHMENT, "", fileName, StringTable.DecodeString(19133));
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                                // The document is saved and then filed under
                                                                // strCurrentFolder, the trimmed selected path set at
                                                                // the top of the folder loop.
                                                                Newdoc.Save(true, true, false);
                                                                Newdoc.PutInFolder(strCurrentFolder, true);

                                                                foreach (string file in eachFile)
                                                                {
                                                                    try
                                                                    {
                                                                        File.Delete(file);
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                                // A decoded temp subfolder is removed recursively; a
                                                                // failure, such as the folder not existing, is
                                                                // ignored.
                                                                try
                                                                {
                                                                    string strremoveFolder = Path.GetTempPath() + StringTable.DecodeString(19154);
                                                                    Directory.Delete(strremoveFolder, true);
                                                                }
                                                                catch
                                                                {
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }

                                                            // The HTML and MSG in the temp directory are removed
                                                            // only when the HTML was produced.
                                                            File.Delete(strOutputFileName_3);
                                                            File.Delete(strOutputFileName1);
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                else if (iSavingType == 11)
                                                {
                                                    // Exchange: the message is saved as MSG in the temp
                                                    // directory only to measure it. Messages of 25 *
                                                    // 1024 * 1024 = 26,214,400 bytes or more are not
                                                    // appended. If the size check throws, bAppendResult
                                                    // stays false and the message is skipped.
                                                    bool bAppendResult = false;
                                                    try
                                                    {
                                                        string strFilePath = Path.GetTempPath();
                                                        string strOutputFileName1 = strFilePath + StringTable.DecodeString(18973) + iNoConverted + StringTable.DecodeString(18321);
                                                        message.Save(strOutputFileName1, SaveOptions.DefaultMsgUnicode);

                                                        FileInfo fileSize = new FileInfo(strOutputFileName1);
                                                        if (fileSize.Length < 25 * 1024 * 1024)
                                                            bAppendResult = true;
                                                        File.Delete(strOutputFileName1);
                                                    }
                                                    catch { }

                                                    try
                                                    {
                                                        // Append failures are ignored, so a rejected message
                                                        // still counts as converted but is missing from the
                                                        // Exchange folder.
                                                        if (bAppendResult == true)
                                                            Client.AppendMessage(tagFolderInfo.Uri, message);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                else if (iSavingType == 12)
                                                {
                                                    // mbox tree: the writer opened for the deepest
                                                    // segment of this path receives the message.
                                                    mboxWriter.WriteMessage(message);
                                                }
                                                else if (iSavingType == 13)
                                                {
                                                    // Second IMAP server: same 26,214,400-byte size
                                                    // limit as the Exchange branch, measured on a
                                                    // temporary MSG that is deleted straight away.
                                                    bool bAppendResult = false;
                                                    try
                                                    {
                                                        string strFilePath = Path.GetTempPath();
                                                        string strOutputFileName1 = strFilePath + StringTable.DecodeString(18973) + iNoConverted + StringTable.DecodeString(18321);
                                                        message.Save(strOutputFileName1, SaveOptions.DefaultMsgUnicode);

                                                        FileInfo fileSize = new FileInfo(strOutputFileName1);
                                                        if (fileSize.Length < 25 * 1024 * 1024)
                                                            bAppendResult = true;
                                                        File.Delete(strOutputFileName1);
                                                    }
                                                    catch { }
                                                    // The append repeats until it succeeds or the user
                                                    // stops it. Abort sets isStopped and ends this
                                                    // message; Retry rebuilds the target connection and
                                                    // reselects folderPath; Ignore drops the message. A
                                                    // message over the size limit skips the append and
                                                    // leaves the loop at once.
                                                    while (true)
                                                    {
                                                        try
                                                        {
                                                            if (bAppendResult == true)
                                                                clientImapTarget.AppendMessage(folderPath, message);
                                                            break;
                                                        }
                                                        catch
                                                        {
                                                            string strBody = StringTable.DecodeString(19161);
                                                            DialogResult r = TopMostMessageBox.Show(strBody, messageCaption, MessageBoxButtons.AbortRetryIgnore);
                                                            if (r == DialogResult.Abort)
                                                            {
                                                                isStopped = true;
                                                                break;
                                                            }
                                                            else if (r == DialogResult.Retry)
                                                            {
                                                                try
                                                                {
                                                                    clientImapTarget.Dispose();
                                                                }
                                                                catch
                                                                {
                                                                }
                                                                try
                                                                {
                                                                    // The new client is stored in the parameter, so the
                                                                    // disposal at the end closes the newest one. If the
                                                                    // constructor throws, the old disposed client
                                                                    // remains, the next attempt fails again and the
                                                                    // dialog returns.
                                                                    clientImapTarget = new ImapClient(imapHost, imapPort, imapUserName, imapPassword);
                                                                    clientImapTarget.SecurityOptions = SecurityOptions.Auto;
                                                                }
                                                                catch
                                                                {
                                                                }
                                                                try
                                                                {
                                                                    // Reselecting folderPath puts the new connection on
                                                                    // the folder the appends target; a failure here
                                                                    // surfaces on the next append attempt.
                                                                    clientImapTarget.SelectFolder(folderPath);
                                                                }
                                                                catch
                                                                {
                                                                }
                                                            }
                                                            else
                                                                break;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                                iNoFiltered++;
                                        }
                                        catch (Exception)
                                        {
                                            // Any unhandled failure for one message, the fetch
                                            // included, asks the user whether to continue. No sets
                                            // isStopped and ends paging for this folder. Yes
                                            // breaks out of the current page and sets bIsFogbuz,
                                            // so the source connection is rebuilt before paging
                                            // goes on.
                                            string strBody = StringTable.DecodeString(19286);
                                            DialogResult r = MessageBox.Show(strBody, messageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (r == DialogResult.No)
                                            {
                                                isStopped = true;
                                                break;
                                            }
                                            bIsFogbuz = true;
                                            break;
                                        }
                                    }
                                    // After a failure the source client is replaced and the folder
                                    // selected again. It is then listed with the int 1, the same
                                    // overload that took 30 for the first listing, so the pages
                                    // here hold one message each and no_pages counts single
                                    // messages skipped.
                                    if (bIsFogbuz == true)
                                    {
                                        try
                                        {
                                            clientImapSource.Dispose();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            clientImapSource = new ImapClient(host, 993, userName, password);
                                            clientImapSource.SecurityOptions = SecurityOptions.Auto;
                                        }
                                        catch
                                        {
                                        }
                                        try 
                                        {
                                            clientImapSource.SelectFolder(strFolderTag);
                                            int cur_page = 1;
                                            int no_pages = 0;
                                            msgPageInfo = clientImapSource.ListMessagesByPage(cur_page);
                                            while (true)
                                            {
                                                // The loop stops when no_pages reaches iNoConverted
                                                // + iNoFiltered. With 5 converted and 2 filtered, it
                                                // steps from the 1st message to the 8th and resumes
                                                // there. A failed fetch raised neither counter, so
                                                // that message is tried again; a failure after
                                                // iNoConverted++ was counted, so resumption starts
                                                // after it.
                                                if (msgPageInfo.NextPage != null || no_pages >= iNoConverted + iNoFiltered)
                                                {
                                                    if (no_pages >= iNoConverted + iNoFiltered)
                                                    {
                                                        bIsFogbuz = false;
                                                        items = msgPageInfo.Items;
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        no_pages++;
                                                        msgPageInfo = clientImapSource.ListMessagesByPage(msgPageInfo.NextPage);
                                                    }
                                                }
                                                else
                                                {
                                                    // nothing is left after the message that failed
                                                    bIsFogbuz = false;
                                                    // An empty page makes the next foreach do nothing;
                                                    // the last page then reports no NextPage and paging
                                                    // for this folder ends.
                                                    items = new ImapMessageInfoCollection();
                                                    break;
                                                }
                                            }
                                        }
                                        catch 
                                        {
                                        }
                                    }
                                    else if (msgPageInfo.NextPage != null)
                                    {
                                        // Normal paging: fetch the page that follows the current
                                        // one, in the current page size; when there is none, the
                                        // folder is finished.
                                        msgPageInfo = clientImapSource.ListMessagesByPage(msgPageInfo.NextPage);
                                        items = msgPageInfo.Items;
                                    }
                                    else
                                        break;
                                }
                                // When a folder is finished its mbox writer is closed. The
                                // single-mbox writer is disposed; the mbox-tree writer is disposed
                                // and cleared so the next path opens new writers.
                                if (iSavingType == 4 && mboxWriter != null)
                                    mboxWriter.Dispose();
                                else if (iSavingType == 12 && mboxWriter != null)
                                {
                                    if (fileStreamMbox != null)
                                    {
                                        fileStreamMbox.Close();
                                        fileStreamMbox = null;
                                    }
                                    if (mboxWriter != null)
                                    {
                                        mboxWriter.Dispose();
                                        mboxWriter = null;
                                    }
                                }

                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // The source connection is closed once, after all selected folders have been
                // handled.
                try
                {
                    clientImapSource.Dispose();
                }
                catch
                {
                }
                // The target client is disposed here as well, so the caller must not reuse the
                // client it passed in once this method returns.
                try
                {
                    // a retried append may have replaced the target client: close the one in use
                    if (clientImapTarget != null)
                        clientImapTarget.Dispose();
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps only the part of an attachment or resource name after its last backslash, slash or
        /// colon, so the result carries no directory or drive part; C:\temp\a.pdf gives a.pdf. Null
        /// and empty input come back unchanged. A result made only of dots and whitespace becomes
        /// empty, and the returned name itself is not trimmed.
        /// </summary>
        private static string GetAttachmentFileName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;
            int idx = name.LastIndexOfAny(new char[] { '\\', '/', ':' });
            if (idx != -1)
                name = name.Substring(idx + 1);
            // Trim() removes whitespace first, then Trim('.') removes dots: ../.. leaves .., which
            // becomes empty. A name such as a. is kept, because a remains after the trims.
            if (name.Trim().Trim('.').Length == 0)
                name = string.Empty;
            return name;
        }
    }
}
