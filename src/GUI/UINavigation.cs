/*
 * Wraps the wizard's back and forward buttons so screens can enable, relabel or repurpose them by
 * direction. For each direction the class keeps one click handler it installed, swapping the
 * previous one out whenever a new one is set. A button switched to exit raises OnCloseClicked,
 * which lets the owner close the window.
 */
using DoNexDecrypt.Decryptor;
using System;
using System.Windows.Forms;

namespace DoNexDecrypt.GUI
{
    class UINavigation
    {
        public delegate void CloseHandler();

        public event CloseHandler OnCloseClicked;

        private Button backButton;
        private Button forwardButton;

        /// <summary>
        /// Remembers the handler this class attached so it can be detached later; handlers attached
        /// elsewhere are left alone.
        /// </summary>
        EventHandler backButtonHandler;
        EventHandler forwardButtonHandler;

        public UINavigation(Button backButton, Button forwardButton)
        {
            this.backButton = backButton;
            this.forwardButton = forwardButton;
        }

        /// <summary>
        /// Directions other than Backward and Forward leave the button null, and nothing happens.
        /// </summary>
        public void SwitchNavigationToExit(NavigationDirection direction, string displayText = "Close")
        {
            Button navigationButton = null;
            switch(direction)
            {
                case NavigationDirection.Backward: navigationButton = backButton; break;
                case NavigationDirection.Forward: navigationButton = forwardButton; break;
            }
            if(navigationButton != null)
            {
                navigationButton.Text = displayText;
                ReplaceButtonClickHandler(direction, OnCloseHandler);
            }
        }

        public void SetNavigationStateTo(NavigationDirection direction, bool enable, string displayText)
        {
            Button button = null;
            switch (direction)
            {
                case NavigationDirection.Backward: button = backButton; break;
                case NavigationDirection.Forward: button = forwardButton; break;
            }
            if (button != null)
            {
                button.Enabled = enable;
                // A null text keeps the current label and changes only the enabled state.
                button.Text = displayText ?? button.Text;
            }
        }

        public void ReplaceButtonClickHandler(NavigationDirection direction, EventHandler handler)
        {
            switch (direction)
            {
                case NavigationDirection.Backward: backButtonHandler = ReplaceButtonClickHandler(backButton, backButtonHandler, handler); break;
                case NavigationDirection.Forward: forwardButtonHandler = ReplaceButtonClickHandler(forwardButton, forwardButtonHandler, handler); break;
            }
        }

        public void InvokeClose()
        {
            // With no subscribers, clicking close does nothing.
            if (OnCloseClicked != null)
                OnCloseClicked();
        }

        private void OnCloseHandler(object sender, EventArgs e)
        {
            InvokeClose();
        }

        private EventHandler ReplaceButtonClickHandler(Button button, EventHandler oldHandler, EventHandler newHandler)
        {
            // Detaching first stops repeated calls, such as UpdateScreenState on every navigation,
            // from stacking duplicate handlers that would fire close more than once.
            if (oldHandler != null)
                button.Click -= oldHandler;
            button.Click += newHandler;
            return newHandler;
        }

        
    }
}
