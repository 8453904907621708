using System.Windows.Forms;

namespace DoNexDecrypt.GUI
{
    /// <summary>
    /// One wizard step: a group box of controls on the main window, and the screens that Back and
    /// Next lead to.
    /// </summary>
    abstract class BaseDecryptorScreen
    {
        protected readonly GroupBox controlsContainer;
        protected readonly UINavigation navigation;

        public BaseDecryptorScreen PreviousScreen { get; set; }
        public BaseDecryptorScreen NextScreen { get; set; }

        protected BaseDecryptorScreen(GroupBox controlsContainer, UINavigation navigation)
        {
            this.controlsContainer = controlsContainer;
            this.navigation = navigation;
        }

        /// <summary>
        /// Shows this screen's group box in place of its neighbours' and points Back and Next at
        /// them; a screen without a neighbour on a side leaves that button off.
        /// </summary>
        public virtual void NavigateTo()
        {
            if (PreviousScreen != null)
                PreviousScreen.controlsContainer.Visible = false;
            if (NextScreen != null)
                NextScreen.controlsContainer.Visible = false;
            controlsContainer.Visible = true;
            navigation.ReplaceButtonClickHandler(NavigationDirection.Backward, (sender, e) => PreviousScreen?.NavigateTo());
            navigation.ReplaceButtonClickHandler(NavigationDirection.Forward, (sender, e) => NextScreen?.NavigateTo());
            navigation.SetNavigationStateTo(NavigationDirection.Backward, PreviousScreen != null, "Back");
            navigation.SetNavigationStateTo(NavigationDirection.Forward, NextScreen != null, "Next");
        }
    }
}
