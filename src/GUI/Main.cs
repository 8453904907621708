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

        public Main()
        {
            InitializeComponent();
            this.navigation = new UINavigation(this.backButton, this.nextButton);
            this.navigation.OnCloseClicked += this.Close;
            this.keySelectionScreen = new KeySelectionScreen(this.keySelectionGroupBox, this.navigation, new KeySelectionScreen.Parameters
            {
                OpenOriginalFile = this.openOriginalFileButton,
                OpenEncryptedFile = this.openEncryptedFileButton,
                VisibleLog = this.keySelectionLogTextBox
            });
            this.keySelectionScreen.NavigateTo();
        }

        private void aboutButton_Click(object sender, EventArgs e)
        {
            using (AboutForm aboutForm = new AboutForm())
                aboutForm.ShowDialog(this);
        }
    }
}
