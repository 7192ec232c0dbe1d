/*
 * Opens the wizard through Harness, reads private fields and controls by name, and clicks buttons
 * or calls handlers to check the first screen, input checks, the back action, activation and
 * closing. Message boxes are collected in h.Messages, and h.Answer picks the reply, so no dialog
 * blocks a test. The activation test writes a registry value under the current user's software key
 * before the wizard starts, and removes it in finally.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace EMLConverterWizard.Tests
{
    public class WizardTests
    {
        [Fact]
        public void OpensOnTheAccountScreenWithTheStringTableTexts()
        {
            using (Harness h = new Harness())
            {
                // Mode 1 is the screen the wizard opens on.
                Assert.Equal(1, h.Field<int>("currentMode"));
                Assert.Equal("GoDaddy Email Backup Wizard", h.Window.Text);
                Assert.Equal(h.Window.Text, h.Field<string>("messageCaption"));
                Assert.Equal("Next", h.Field<Button>("nextButton").Text);
                // The back button's label comes from string 3903, and the button is disabled on
                // the first screen.
                Assert.Equal(Harness.Text(3903), h.Field<Button>("backButton").Text);
                Assert.False(h.Field<Button>("backButton").Enabled);
                Assert.Equal(Harness.Text(3994), h.Field<Label>("sourceLabel").Text);
                Assert.True(h.Field<TextBox>("sourceTextBox").Visible && h.Field<TextBox>("sourceTextBox").Enabled);
                Assert.False(h.Field<TreeView>("folderTree").Visible);
                Assert.False(h.Field<Panel>("authPanel").Visible);
                ComboBox options = h.Field<ComboBox>("savingOptionComboBox");
                // There are 22 saving options, at the same indexes the export tests pass as option
                // numbers.
                Assert.Equal(22, options.Items.Count);
                Assert.Equal("PST", options.Items[0]);
                Assert.Equal("Thunderbird", options.Items[14]);
                Assert.Equal("IMAP", options.Items[21]);
                Assert.Equal(22, h.Field<ImageList>("iconImageList").Images.Count);
                // There are 20 folder images but 22 option icons.
                Assert.Equal(20, h.Field<ImageList>("folderImageList").Images.Count);
                Assert.True(h.Field<bool>("isOfficeInstalled"));
            }
        }

        [Fact]
        public void NextWithoutAddressOrPasswordWarnsAndStays()
        {
            using (Harness h = new Harness())
            {
                h.Field<TextBox>("sourceTextBox").Text = "owner@example.com";
                h.Click("nextButton");
                // An address with no password brings up the warning.
                Assert.True(h.WaitForMessage("Please enter valid Username or Password", 5));
                Assert.Equal(1, h.Field<int>("currentMode"));
                h.Field<TextBox>("sourceTextBox").Text = "";
                h.Field<TextBox>("sourcePasswordTextBox").Text = "ownerpass";
                h.Click("nextButton");
                // A password with no address must add a second message, bringing the count to two.
                Assert.True(h.WaitFor(() => h.Messages.Count == 2, 5));
                Assert.Equal(1, h.Field<int>("currentMode"));
                // No sign-in thread was started in either case.
                Assert.Null(h.Field<System.Threading.Thread>("signInThread"));
            }
        }

        [Fact]
        public void BackOnTheFirstScreenDoesNothing()
        {
            using (Harness h = new Harness())
            {
                // The handler is called directly, because the back button is disabled on this
                // screen.
                h.Call("ConfirmGoBack", null, EventArgs.Empty);
                // Pumping first gives any queued message box a chance to appear before the test
                // checks that there is none.
                Harness.Pump(300);
                Assert.Empty(h.Messages);
                Assert.Equal(1, h.Field<int>("currentMode"));
            }
        }

        [Fact]
        public void ActivateWithoutTheRegistrationToolStaysTheDemo()
        {
            // A registration value written before the start and before Activate must not end the demo.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\GoDaddy Email Backup Wizard");
            key.SetValue("RegistrationKey", "not-a-key");
            try
            {
                using (Harness h = new Harness())
                {
                    Assert.True(h.Field<bool>("isOfficeInstalled"));
                    // Activating must leave isOfficeInstalled set and all 22 saving options in
                    // place.
                    h.Click("resumeButton");
                    Assert.True(h.Field<bool>("isOfficeInstalled"));
                    Assert.Equal(22, h.Field<ComboBox>("savingOptionComboBox").Items.Count);
                }
            }
            finally
            {
                // Passing false means no exception if the value is already gone.
                key.DeleteValue("RegistrationKey", false);
                key.Close();
            }
        }

        [Fact]
        public void ClosingAsksFirstAndStaysOpenOnNo()
        {
            using (Harness h = new Harness())
            {
                // The test answers No to every dialog, so the close is cancelled.
                h.Answer = text => DialogResult.No;
                h.Window.Close();
                Assert.True(h.WaitForMessage("Do you want to exit the application?", 5));
                Assert.False(h.Window.IsDisposed);
                Assert.True(h.Window.Visible);
            }
        }
    }
}
