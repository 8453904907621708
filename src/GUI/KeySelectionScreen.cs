/*
 * Drives the key-selection step of the GUI. The user either picks an original file and its
 * encrypted copy, from which a keystream is recovered, or loads a saved key file. The chosen key
 * goes into Settings.Instance.DecryptionKeyStream, and UpdateScreenState reads it to enable saving
 * and the forward button. Each file pick calls AttemptKeyRecoveryFromFiles, which does nothing
 * until both paths are set, so the two files can be chosen in either order. An incomplete key is
 * accepted only after the user confirms a warning, and every outcome is written to the visible
 * log.
 */
using DoNexDecrypt.Decryptor;
using System;
using System.IO;
using System.Windows.Forms;

namespace DoNexDecrypt.GUI
{
    class KeySelectionScreen : BaseDecryptorScreen
    {
        private static readonly string keyFileFilter = $"Key file|*.{KeyStream.KEYFILE_EXTENSION}";

        /// <summary>
        /// A copy of the control struct; buttons and text boxes are reference types, so handlers
        /// attach to the real controls.
        /// </summary>
        private Parameters parameters;

        /// <summary>
        /// Null or empty means not yet chosen; both paths are cleared when a pair is rejected, so
        /// the user has to reselect both files.
        /// </summary>
        private string originalFilePath;
        private string encryptedFilePath;
        /// <summary>
        /// Inside this screen this nested struct hides the Decryptor Parameters class, which is why
        /// that class is written with its full namespace below.
        /// </summary>
        internal struct Parameters
        {
            public Button OpenOriginalFile;
            public Button OpenEncryptedFile;
            public Button LoadKey;
            public Button SaveKey;
            public TextBox VisibleLog;
        }

        public KeySelectionScreen(GroupBox controlsContainer, UINavigation navigation, Parameters parameters)
            : base(controlsContainer, navigation)
        {
            this.parameters = parameters;
            this.parameters.OpenOriginalFile.Click += OpenOriginalFile_Click; 
            this.parameters.OpenEncryptedFile.Click += OpenEncryptedFile_Click;
            this.parameters.LoadKey.Click += LoadKey_Click;
            this.parameters.SaveKey.Click += SaveKey_Click;
        }

        public override void NavigateTo()
        {
            base.NavigateTo();
            UpdateScreenState();
        }

        private void OpenEncryptedFile_Click(object sender, EventArgs e)
        {
            var dialog = BuildSampleFileDialog();
            var result = dialog.ShowDialog();
            if (DialogResult.OK == result)
            {
                string filePath = dialog.FileName;
                // Checks this file on its own; whether the two files form a suitable pair is
                // checked later in AttemptKeyRecoveryFromFiles.
                if (DoNexDecrypt.Decryptor.Parameters.IsSuitableFile(new FileInfo(filePath)))
                {
                    encryptedFilePath = filePath;
                    AppendMessageToLog($"Selected encrypted file path: {encryptedFilePath}");
                }
                else
                {
                    AppendMessageToLog("ERROR: encrypted file not suitable for key recovery.");
                }
            }
            // Runs even after a cancel or a rejection; if both earlier paths are still set,
            // recovery is run on them again.
            AttemptKeyRecoveryFromFiles();
        }

        private void OpenOriginalFile_Click(object sender, EventArgs e)
        {
            var dialog = BuildSampleFileDialog();
            var result = dialog.ShowDialog();
            if (DialogResult.OK == result)
            {
                string filePath = dialog.FileName;
                if (DoNexDecrypt.Decryptor.Parameters.IsSuitableFile(new FileInfo(filePath)))
                {
                    originalFilePath = filePath;
                    AppendMessageToLog($"Selected original file path: {originalFilePath}");
                }
                else
                {
                    AppendMessageToLog("ERROR: original file not suitable for key recovery.");
                }
            }
            AttemptKeyRecoveryFromFiles();
        }

        private void LoadKey_Click(object sender, EventArgs e)
        {
            var dialog = BuildSampleFileDialog(keyFileFilter);
            // Cancelling leaves the current key and the log unchanged.
            if (DialogResult.OK != dialog.ShowDialog())
                return;
            try
            {
                KeyStream keyStream;
                using (FileStream stream = File.OpenRead(dialog.FileName))
                    keyStream = KeyStream.LoadFromStream(stream);
                // Passing fromSavedKey only changes the wording of the warning shown for an
                // incomplete key.
                if (VerifyUsingIncompleteKeyIfNeeded(keyStream, fromSavedKey: true))
                {
                    Settings.Instance.DecryptionKeyStream = keyStream;
                    AppendMessageToLog($"Loaded key file: {dialog.FileName}");
                }
                else
                {
                    AppendMessageToLog("Skipped loading incomplete key. Please select another key file or file sample pair.");
                }
            }
            catch (ArgumentException ex)
            {
                AppendMessageToLog($"ERROR: {ex.Message}");
            }
            // Runs after errors as well, so the buttons always reflect whatever key is currently
            // stored.
            UpdateScreenState();
        }

        private void SaveKey_Click(object sender, EventArgs e)
        {
            var dialog = new SaveFileDialog();
            dialog.AddExtension = true;
            dialog.DefaultExt = KeyStream.KEYFILE_EXTENSION;
            dialog.Filter = keyFileFilter;
            if (DialogResult.OK == dialog.ShowDialog())
            {
                // Reachable only through the save button, which UpdateScreenState enables only
                // while the key is loaded; the using block closes the file once writing is done.
                using (Stream stream = dialog.OpenFile())
                    Settings.Instance.DecryptionKeyStream.WriteToStream(stream);
                AppendMessageToLog($"Saved key file: {dialog.FileName}");
            }
        }

        /// <summary>
        /// An empty filter leaves the dialog's Filter untouched, so sample files of any type can be
        /// picked.
        /// </summary>
        private OpenFileDialog BuildSampleFileDialog(string filter = "")
        {
            var dialog = new OpenFileDialog();
            dialog.CheckPathExists = true;
            dialog.CheckFileExists = true;
            if (!String.IsNullOrEmpty(filter))
                dialog.Filter = filter;
            return dialog;
        }

        private void AttemptKeyRecoveryFromFiles()
        {
            if (String.IsNullOrEmpty(originalFilePath) || String.IsNullOrEmpty(encryptedFilePath))
                return;
            FileInfo originalFile = new FileInfo(originalFilePath);
            FileInfo encryptedFile = new FileInfo(encryptedFilePath);
            // Pair suitability is checked here, and again inside RecoverKeyStreamFromFilePair for
            // each mode.
            if (DoNexDecrypt.Decryptor.Parameters.IsSuitableFilePair(originalFile, encryptedFile))
            {
                try
                {
                    // ArgumentException covers both a failed validation and the case where no mode
                    // produced a consistent keystream.
                    var keyStream = CryptoUtilities.RecoverKeyStreamFromFilePair(originalFile, encryptedFile);
                    if (VerifyUsingIncompleteKeyIfNeeded(keyStream))
                    {
                        Settings.Instance.DecryptionKeyStream = keyStream;
                        // Example: original "report.docx" and encrypted "report.docx.abc" give
                        // ".abc"; names with no shared prefix give an empty result and leave the
                        // setting unchanged.
                        string guessedExtension = GuessEncryptedFileExtensionOrEmpty(originalFile.Name, encryptedFile.Name);
                        if (!String.IsNullOrEmpty(guessedExtension))
                        {
                            Settings.Instance.EncryptedFileExtension = guessedExtension;
                            AppendMessageToLog($"Guessed encrypted files' extension: {guessedExtension}");
                        }
                    }
                    else
                    {
                        // Clearing both paths stops the declined pair from being recovered again
                        // the next time a file is picked.
                        originalFilePath = String.Empty;
                        encryptedFilePath = String.Empty;
                        AppendMessageToLog("Skipped loading incomplete key. Please select another file sample pair.");
                    }
                }
                catch (ArgumentException ex)
                {
                    AppendMessageToLog($"ERROR: {ex.Message}");
                }
            }
            else
            {
                AppendMessageToLog("Selected files are not suitable for decryption key recovery. Please select another file sample pair.");
                originalFilePath = String.Empty;
                encryptedFilePath = String.Empty;
            }
            UpdateScreenState();
        }

        private bool VerifyUsingIncompleteKeyIfNeeded(KeyStream key, bool fromSavedKey = false)
        {
            // A complete key is accepted without asking the user.
            if (key.CompleteKey)
                return true;
            string reason = fromSavedKey ? "Loaded key is incomplete." : "Files provided are too small.";
            // Bytes.Length is the largest plaintext size this key covers, e.g. a 500000-byte
            // sample limits decryption to files under 500000 bytes.
            string message = $"{reason} Only files that are smaller than {key.Bytes.Length} bytes can be decrypted." +
                Environment.NewLine + "If you want to decrypt all files, please choose a file sample where the files are at least 1MB in size or try another saved key file." +
                Environment.NewLine + "Continue with an incomplete key?";
            var result = MessageBox.Show(message, "Incomplete key", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            return DialogResult.Yes == result;
        }

        private void AppendMessageToLog(string message)
        {
            parameters.VisibleLog.AppendText(message);
            parameters.VisibleLog.AppendText(Environment.NewLine);
        }

        private void UpdateScreenState()
        {
            // Forward and Save are enabled only while a key is loaded; Back is always enabled and
            // relabelled as a Close exit.
            bool nextAvailable = Settings.Instance.DecryptionKeyStream.Loaded;
            parameters.SaveKey.Enabled = nextAvailable;
            navigation.SetNavigationStateTo(NavigationDirection.Forward, nextAvailable, "Next");
            navigation.SetNavigationStateTo(NavigationDirection.Backward, true, "Close");
            // Swapping in the close handler also removes whatever back handler was installed
            // earlier through UINavigation.
            navigation.SwitchNavigationToExit(NavigationDirection.Backward);
        }

        private static string GuessEncryptedFileExtensionOrEmpty(string originalFilename, string encryptedFilename)
        {
            string guessedExtension = String.Empty;
            // A missing dot is added, so "a.txt" and "a.txtlocked" give ".locked".
            if (encryptedFilename.StartsWith(originalFilename))
            {
                guessedExtension = encryptedFilename.Substring(originalFilename.Length);
                if (!guessedExtension.StartsWith("."))
                    guessedExtension = "." + guessedExtension;
            }
            return guessedExtension;
        }

    }
}
