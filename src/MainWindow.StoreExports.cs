/*
 * Three export routines each set up a destination (an IMAP folder, an Exchange folder or a new
 * Unicode PST file) and then call ReadFolderStructure to copy the folder tree into it. After the
 * copy, each builds a completion message from isStopped and the directory text box, calls
 * ResetFormState and then shows the message. Any exception shows its message text and resets the
 * form. The routines share window state such as directoryTextBox, savingOption, userName and
 * isOfficeInstalled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using Aspose.Email;
using Aspose.Email.Clients;
using Aspose.Email.Clients.Imap;
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Storage.Pst;


namespace EMLConverterWizard
{
	public partial class MainWindow : System.Windows.Forms.Form
	{
		private void MigrateImapMailbox()
		{
			try
			{
				ImapClient oImapClient = new ImapClient(imapHost,imapPort,imapUserName,imapPassword);
				oImapClient.Timeout = 400000;
				string folderName = directoryTextBox.Text;
				// The target folder is the text box path plus a separator plus userName, except
				// that savingOption 20 uses the text box path alone. Errors while checking for or
				// creating the folder are swallowed, so the copy still runs.
				try
				{
					folderName = folderName + Path.DirectorySeparatorChar + userName;
					if(savingOption == 20){
						folderName = directoryTextBox.Text ;
					}else{
						if(!oImapClient.ExistFolder(folderName)){
			                oImapClient.CreateFolder(folderName);
			            }
					}
				}catch(Exception){}
		            
				// The client stays open until the copy returns and is disposed only afterwards.
				ReadFolderStructure(13,null,null,folderName,"","",oImapClient);	
				try
				{
					oImapClient.Dispose();
				}
				catch(Exception){}
				string msg;
				if(isStopped)
					msg = "Backup successfully completed !";
				else
					msg = "Backup successfully saved in ";
				
				string dest = directoryTextBox.Text.Trim();
				// Options 16, 17, 19, 20 and 21 append the destination, and 16 adds an "Inbox of"
				// prefix. Any other value leaves the message without a path.
				if(savingOption == 16){
					msg +=  "\nInbox of " + dest ;
				}else if(savingOption == 17){
					msg +=  "\n" + dest ;
				}else if(savingOption == 19){
					msg +=  "\n" + dest;
				}else if(savingOption == 20){
					msg +=  "\n" + dest;
				}else if(savingOption == 21){
					msg +=  "\n" + dest;
				}
				
				// The form is reset before the message box is shown.
				ResetFormState();
				
				TopMostMessageBox.Show(msg, messageCaption);
				if(isOfficeInstalled)
				{
					msg = "do you want to view the converted results now?";
					DialogResult result = TopMostMessageBox.Show(msg, messageCaption);
				}				
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
                ResetFormState();
			}
		}

		private void ImportToExchange()
		{
			try
			{
				// The created folder and its path are kept in window fields, because
				// ReadFolderStructure's Exchange mode gets no folder arguments.
				string destFolder = directoryTextBox.Text +  Path.DirectorySeparatorChar  + userName;
				createdFolderPath = destFolder;
				createdFolder =	Client.CreateFolder(exchangeMailbox.RootUri, destFolder);
				ReadFolderStructure(11,null,null,"","","",null);				

				string strMsg;
				if(isStopped)
					strMsg = "Backup successfully completed !";
				else
					strMsg = "Backup successfully saved in ";
				
				string dest = directoryTextBox.Text.Trim();
				// Both branches append the same line.
				if(15 == savingOption )
				{
					strMsg += "\n" + dest;
				}
				else
				{
					strMsg += "\n" + dest;
				}
				
				ResetFormState();
				DialogResult result = TopMostMessageBox.Show(strMsg, messageCaption);
				if(isOfficeInstalled)
				{
					strMsg = "do you want to view the converted results now?";
					TopMostMessageBox.Show(strMsg, messageCaption);
				}
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
                ResetFormState();
			}
		}
		
		private void CreatePstFile()
		{
			try
			{
				personalStorage = PersonalStorage.Create(directoryTextBox.Text.Trim(), Aspose.Email.Storage.Pst.FileFormatVersion.Unicode);
				
				personalStorage.Store.ChangeDisplayName(saveFileDialog.FileName);
				// The storage is disposed only after the whole tree has been written.
				ReadFolderStructure(0,null,personalStorage.RootFolder,"","","",null);				
				
				personalStorage.Dispose();
				
				string strMsg;
				if(isStopped)
					strMsg = "Backup successfully completed !";
				else
					strMsg = "Backup successfully saved in ";
				
				strMsg += "\n" + directoryTextBox.Text.Trim();
				
				string destFolder = string.Empty;
				
				// destFolder keeps the text through the last backslash, so "C:\out\a.pst" gives
				// "C:\out\". With no backslash it stays empty and Explorer is not opened.
				int iBreak = directoryTextBox.Text.LastIndexOf('\\');
				if(-1 != iBreak)
				{
					destFolder = directoryTextBox.Text.Substring(0);
					destFolder = destFolder.Remove(iBreak + 1);
				}
				
				ResetFormState();
				TopMostMessageBox.Show(strMsg, messageCaption);
				if(isOfficeInstalled)
				{
					strMsg = "do you want to view the converted results now?";
					System.Windows.Forms.DialogResult result = TopMostMessageBox.Show(strMsg, messageCaption, MessageBoxButtons.YesNo);
					// Explorer opens only when Office is installed, the user answers Yes and the
					// folder exists.
					if(result != DialogResult.Yes)
						destFolder = string.Empty;
				}
				if(Directory.Exists(destFolder))
				{
					Process.Start("explorer", destFolder);
				}
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
                ResetFormState();
			}
		}
	}
}
