/*
 * Lets the user list folders and choose the extension, thread count and mode. Each control writes
 * its value into Settings.Instance as it changes, and each visit reloads the controls from there.
 * While this screen is shown, Forward becomes Decrypt, or Cancel during a run. Decrypt_Click hands
 * a ParallelizedDecryptor and a copy of the folder list to a BackgroundWorker, and the completion
 * handler logs the outcome and shows the per-issue file lists.
 */
using DoNexDecrypt.Decryptor;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DoNexDecrypt.GUI
{
    /// <summary>
    /// The wizard step after the key: the user picks folders and the decryption settings, and
    /// decrypts the folders with the key in Settings.Instance in a background worker.
    /// </summary>
    class DecryptionScreen : BaseDecryptorScreen
    {
        private Parameters parameters;
        private readonly BackgroundWorker worker;
        /// <summary>
        /// Set by a Cancel click and reset before each run; only the completion handler reads it,
        /// to choose between the cancelled and finished log lines.
        /// </summary>
        private bool cancelled;

        internal struct Parameters
        {
            public Button AddFolder;
            public ListBox Folders;
            public TextBox EncryptedFileExtension;
            public NumericUpDown ThreadCount;
            public ComboBox DecryptionMode;
            public CheckBox AcceptDisclaimer;
            public TextBox VisibleLog;
        }

        public DecryptionScreen(GroupBox controlsContainer, UINavigation navigation, Parameters parameters)
            : base(controlsContainer, navigation)
        {
            this.parameters = parameters;
            // NavigateTo copies Settings.Instance.DecryptionThreadCount into Value, which must lie
            // in this range or NumericUpDown throws.
            this.parameters.ThreadCount.Minimum = 1;
            this.parameters.ThreadCount.Maximum = Settings.MAX_DECRYPTION_THREADS;
            // The items are the boxed enum values themselves, so NavigateTo can select
            // Settings.Instance.DecryptionMode by value and the handler below can cast
            // SelectedItem back.
            this.parameters.DecryptionMode.Items.AddRange(Enum.GetValues(typeof(DecryptionMode)).Cast<object>().ToArray());
            this.parameters.AddFolder.Click += AddFolder_Click;
            // There is no separate save step: every edit lands in Settings.Instance at once, and
            // NavigateTo's own assignments fire these handlers too.
            this.parameters.EncryptedFileExtension.TextChanged += (sender, e) => Settings.Instance.EncryptedFileExtension = this.parameters.EncryptedFileExtension.Text;
            this.parameters.ThreadCount.ValueChanged += (sender, e) => Settings.Instance.DecryptionThreadCount = (uint)this.parameters.ThreadCount.Value;
            this.parameters.DecryptionMode.SelectedIndexChanged += (sender, e) => Settings.Instance.DecryptionMode = (DecryptionMode)this.parameters.DecryptionMode.SelectedItem;
            this.parameters.AcceptDisclaimer.CheckedChanged += AcceptDisclaimer_CheckedChanged;

            this.worker = new BackgroundWorker();
            // Decrypt_Click calls CancelAsync, which throws InvalidOperationException unless this
            // is set.
            this.worker.WorkerSupportsCancellation = true;
            this.worker.DoWork += Worker_DoWork;
            this.worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
        }

        public override void NavigateTo()
        {
            base.NavigateTo();
            parameters.EncryptedFileExtension.Text = Settings.Instance.EncryptedFileExtension;
            parameters.ThreadCount.Value = Settings.Instance.DecryptionThreadCount;
            parameters.DecryptionMode.SelectedItem = Settings.Instance.DecryptionMode;
            parameters.AcceptDisclaimer.Checked = Settings.Instance.AcceptedDisclaimer;
            // Replaces the Forward handler that base.NavigateTo just installed, which leads
            // nowhere because this screen has no NextScreen; UpdateScreenState then replaces the
            // base's disabled Next state.
            navigation.ReplaceButtonClickHandler(NavigationDirection.Forward, Decrypt_Click);
            UpdateScreenState();
        }

        private void AddFolder_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                // Paths are compared as exact strings, so a folder is listed once unless its path
                // is spelled differently.
                if (DialogResult.OK == dialog.ShowDialog() && !parameters.Folders.Items.Contains(dialog.SelectedPath))
                    parameters.Folders.Items.Add(dialog.SelectedPath);
            }
        }

        private void AcceptDisclaimer_CheckedChanged(object sender, EventArgs e)
        {
            Settings.Instance.AcceptedDisclaimer = parameters.AcceptDisclaimer.Checked;
            UpdateScreenState();
        }

        /// <summary>
        /// Starts decrypting the chosen folders, or cancels a run that is under way.
        /// </summary>
        private void Decrypt_Click(object sender, EventArgs e)
        {
            // A click during a run means Cancel; the flag is set first so the completion handler
            // reports a cancellation.
            if (worker.IsBusy)
            {
                cancelled = true;
                worker.CancelAsync();
                return;
            }
            ParallelizedDecryptor decryptor;
            try
            {
                // An ArgumentException from the constructor is only logged and no run starts; a
                // null extension is passed as an empty string.
                decryptor = new ParallelizedDecryptor(Settings.Instance.DecryptionThreadCount, Settings.Instance.EncryptedFileExtension ?? String.Empty, Settings.Instance.DecryptionMode);
            }
            catch (ArgumentException ex)
            {
                AppendMessageToLog($"ERROR: {ex.Message}");
                return;
            }
            // Copies the paths so the worker thread never reads the ListBox.
            List<string> directories = parameters.Folders.Items.Cast<string>().ToList();
            AppendMessageToLog($"Decrypting {directories.Count} folder(s)...");
            cancelled = false;
            // Worker_DoWork casts this argument back to the same tuple type, so the two must
            // change together.
            worker.RunWorkerAsync((decryptor, directories));
            // Comes after RunWorkerAsync so IsBusy is already true: Back turns off and Forward
            // reads Cancel.
            UpdateScreenState();
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            var (decryptor, directories) = ((ParallelizedDecryptor, List<string>))e.Argument;
            e.Result = decryptor.DecryptInBackgroundContext(worker, Settings.Instance.DecryptionKeyStream, directories);
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            UpdateScreenState();
            if (e.Error != null)
            {
                // A DecryptionError from a decryption task reaches here inside an AggregateException,
                // beside the cancellations of the tasks that it stopped.
                Exception error = (e.Error as AggregateException)?.InnerExceptions.First(inner => !(inner is OperationCanceledException)) ?? e.Error;
                AppendMessageToLog($"ERROR: {error.Message}");
                return;
            }
            // A cancelled run still returns a result, which is shown just like a finished one.
            AppendMessageToLog(cancelled ? "Decryption cancelled." : "Decryption finished.");
            using (var issuesForm = new DecryptionIssuesForm((Dictionary<FileDecryptionIssue, ConcurrentBag<string>>)e.Result))
                issuesForm.ShowDialog();
        }

        private void AppendMessageToLog(string message)
        {
            parameters.VisibleLog.AppendText(message);
            parameters.VisibleLog.AppendText(Environment.NewLine);
        }

        /// <summary>
        /// Forward stays enabled during a run so it can cancel, and otherwise only once the
        /// disclaimer is accepted; idle with the box unchecked gives Back enabled and Decrypt
        /// disabled.
        /// </summary>
        private void UpdateScreenState()
        {
            bool running = worker.IsBusy;
            navigation.SetNavigationStateTo(NavigationDirection.Backward, !running, "Back");
            navigation.SetNavigationStateTo(NavigationDirection.Forward, running || Settings.Instance.AcceptedDisclaimer, running ? "Cancel" : "Decrypt");
        }
    }
}
