/*
 * Opens the main window and checks its first step: key selection is shown, the next and save-key
 * buttons are disabled, and the back button reads Close. Clicking that button disposes the form.
 */
using DoNexDecrypt.GUI;
using System.Windows.Forms;
using Xunit;

namespace DoNexDecrypt.Tests
{
    [Collection("Forms")]
    public class MainWindowTests
    {
        [Fact]
        public void StartsAtTheKeyStepAndCloses()
        {
            Assert.NotNull(EncryptedSamples.Settings);
            Main main = new Main();
            main.Show();
            // Passing true makes Find search nested controls, and [0] takes the first match.
            Button back = (Button)main.Controls.Find("backButton", true)[0];

            Assert.True(main.Controls.Find("keySelectionGroupBox", true)[0].Visible);
            Assert.False(main.Controls.Find("nextButton", true)[0].Enabled);
            Assert.False(main.Controls.Find("saveKeyButton", true)[0].Enabled);
            Assert.Equal("Close", back.Text);
            back.PerformClick();
            Assert.True(main.IsDisposed);
        }
    }
}
