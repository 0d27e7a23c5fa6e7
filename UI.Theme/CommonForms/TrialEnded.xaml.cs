namespace UI.Theme.CommonForms
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for TrialEnded.xaml
    /// </summary>
    public partial class TrialEnded
    {
        private UIManager _uiManager;
        public bool DoNotDisplay = false;
        bool _runningOnLicenceXML = false;

        string _applicationName = string.Empty;

        /// <summary>
        /// Creates a TrialEnded class instance.
        /// </summary>
        public TrialEnded()
        {
            try
            {
                this.Owner = Application.Current.MainWindow;
            }
            catch (Exception excep)
            {
                // Only the non-STA thread failure sets the licence XML flag; any other failure
                // while setting the owner is swallowed, and the window is left without an owner.
                if (excep.Message == "The calling thread must be STA, because many UI components require this.")
                {
                    _runningOnLicenceXML = true;
                }
            }
            // This runs after the owner attempt, so the named controls exist only from here on.
            // The other constructor relies on that through this().
            InitializeComponent();
        }

        /// <summary>
        /// Creates a TrialEnded class instance.
        /// </summary>
        /// <param name="uiManager">The UI Theme &apos;UIManager&apos; class.</param>
        /// <param name="image">The image to display, e.g. your company's or application logo.</param>
        /// <param name="caption">The caption to use.</param>
        /// <param name="text">The text to display in the window.</param>
        /// <param name="applicationName">The application name. This is typically your company's application name.</param>
        public TrialEnded(UIManager uiManager, Image image, string caption, string text, string applicationName)
            : this()
        {
            _uiManager = uiManager;
            this.Title = caption;
            // A null image throws here.
            iconImage.Source = image.Source;
            messageText.Text = text;
            _applicationName = applicationName;

            // On this path the stored flag is read into DoNotDisplay before the window is shown,
            // and the check box is revealed.
            if (_runningOnLicenceXML)
            {
                RegistryManager r = new RegistryManager(_applicationName, true);
                // The flag is kept as a DWORD, so 0 reads as false and any nonzero value reads as
                // true.
                DoNotDisplay = Convert.ToBoolean(r.ReadDWORD("TrialEnded.UI.Donotdisplayfutureerrors"));

                doNotDisplayCheckBox.Visibility = Visibility.Visible;
            }
        }

        private void OnTrialEndedLoaded(object sender, RoutedEventArgs e)
        {
            RegistryManager r = new RegistryManager(_applicationName, true);
            // The same key is re-read on every load, so the check box matches the stored value.
            doNotDisplayCheckBox.IsChecked = Convert.ToBoolean(r.ReadDWORD("TrialEnded.UI.Donotdisplayfutureerrors"));
        }

        /// <summary>
        /// Redraws your user interface through the UI manager.
        /// </summary>
        /// <param name="sender">(optional) Not used</param>
        /// <param name="e">(optional) Not used</param>
        private void OK(object sender, RoutedEventArgs e)
        {
            _uiManager.PaintRedraw();
        }

        /// <summary>
        /// Shows a message box about registering the application.
        /// </summary>
        /// <param name="sender">(optional) Not used</param>
        /// <param name="e">(optional) Not used</param>
        private void Register(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("Use Licence.xml in your application folder for registration, there you can enter:\n\n" +
                "Name: Registered User of " + _applicationName + "\n" +
                "PassNumber: XXXX\n" +
                "\nPlease replace XXXX with your pass number that you have obtained and contact us.",
                _applicationName, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void btnDonotdisplayerrors_Click(object sender, RoutedEventArgs e)
        {
            RegistryManager r = new RegistryManager(_applicationName, true);
            // An unchecked or indeterminate (null) box stores 0, and a checked box stores 1.
            r.Write("TrialEnded.UI.Donotdisplayfutureerrors", Convert.ToInt32(doNotDisplayCheckBox.IsChecked.GetValueOrDefault()));
        }

        private void ExitApplication(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
