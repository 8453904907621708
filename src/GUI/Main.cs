/*
 * Builds the wizard: one UINavigation over the Back and Next buttons, a screen for each step given
 * its own controls, the two screens linked both ways, then the first screen shown. Both group
 * boxes sit at the same location, so visibility alone decides which step is seen.
 */
using System;
using System.Windows.Forms;

namespace DoNexDecrypt.GUI
{
    /// <summary>
    /// The wizard's window: each step's group box, and the shared Back and Next buttons that the
    /// steps drive through a UINavigation.
    /// </summary>
    public partial class Main : Form
    {
        private readonly UINavigation navigation;
        private readonly KeySelectionScreen keySelectionScreen;
        private readonly DecryptionScreen decryptionScreen;

        public Main()
        {
            // Must come first: the control fields used below are null until it runs.
            InitializeComponent();
            this.navigation = new UINavigation(this.backButton, this.nextButton);
            // Hands the window's Close to the navigation's OnCloseClicked event.
            this.navigation.OnCloseClicked += this.Close;
            this.keySelectionScreen = new KeySelectionScreen(this.keySelectionGroupBox, this.navigation, new KeySelectionScreen.Parameters
            {
                OpenOriginalFile = this.openOriginalFileButton,
                OpenEncryptedFile = this.openEncryptedFileButton,
                LoadKey = this.loadKeyButton,
                SaveKey = this.saveKeyButton,
                VisibleLog = this.keySelectionLogTextBox
            });
            this.decryptionScreen = new DecryptionScreen(this.decryptionGroupBox, this.navigation, new DecryptionScreen.Parameters
            {
                AddFolder = this.addFolderButton,
                Folders = this.foldersListBox,
                EncryptedFileExtension = this.encryptedFileExtensionTextBox,
                ThreadCount = this.threadCountUpDown,
                DecryptionMode = this.decryptionModeComboBox,
                AcceptDisclaimer = this.disclaimerCheckBox,
                VisibleLog = this.decryptionLogTextBox
            });
            // The links must be set before NavigateTo, which reads PreviousScreen and NextScreen
            // to decide which buttons to enable.
            this.keySelectionScreen.NextScreen = this.decryptionScreen;
            this.decryptionScreen.PreviousScreen = this.keySelectionScreen;
            this.keySelectionScreen.NavigateTo();
        }

        private void aboutButton_Click(object sender, EventArgs e)
        {
            using (AboutForm aboutForm = new AboutForm())
                aboutForm.ShowDialog(this);
        }
    }
}
