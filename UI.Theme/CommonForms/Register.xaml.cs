namespace UI.Theme.CommonForms
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Navigation;
    using System.Diagnostics;
    using Microsoft.Win32;

    /// <summary>
    /// Interaction logic for Register.xaml
    /// </summary>
    public partial class Register
    {
        private UIManager _uiManager;
        string _applicationName;

        /// <summary>
        /// Creates a Register class instance.
        /// </summary>
        public Register()
        {
            // http://stackoverflow.com/questions/510188/show-wpf-window-on-top-of-the-main-window
            try
            {
                // Any exception from setting Owner is swallowed, so the dialog still builds
                // without an owner.
                this.Owner = Application.Current.MainWindow;
            }
            catch
            { // This will occur when a main window is not yet initialized.
            }

            InitializeComponent();
        }

        /// <summary>
        /// Creates a Register class instance.
        /// </summary>
        /// <param name="uiManager">The UI Theme &apos;UIManager&apos; class.</param>
        /// <param name="applicationName">The full application name.</param>
        /// <param name="version">Your application&apos;s version, e.g. 12.1</param>
        /// <param name="image">The image to display, e.g. your company's or application logo.</param>
        /// <param name="rightLogoText">The text to display on the right logo.</param>
        public Register(UIManager uiManager, string applicationName, double version, Image image, string rightLogoText)
            : this()
        {
            _uiManager = uiManager;
            _applicationName = applicationName;
            // For example, PixelsOpen 20 and Pixels 80 give "App - 20% Trial / 80% Registered".
            Title = applicationName + " - " + _uiManager.PixelsOpen + "% Trial / " + _uiManager.Pixels + "% Registered";
            // XXXX becomes the name and the version with one decimal: 12.1 gives "App v12.1" and
            // 12 gives "App v12.0".
            infoText.Text = infoText.Text.Replace("XXXX", applicationName + " " + string.Format("v{0:0.0}", version));
            // The two-character sequence \n in the text becomes a real line break.
            infoText.Text = infoText.Text.Replace(@"\n", Environment.NewLine);
            infoText.Text = infoText.Text.Replace("YYYY", DateTime.Now.Year.ToString());
            this.rightLogoText.Text = rightLogoText;
            // The image must not be null; only its Source is taken.
            logoImage.Source = image.Source;
        }

        private void RequestNavigateButtonClick(object sender, RequestNavigateEventArgs e)
        {
            // The cast throws if Source is not a Hyperlink; the null check only covers a null
            // Source.
            Hyperlink hyperlink = (Hyperlink)e.Source;
            if (hyperlink != null)
            {
                Process.Start(LocateBrowser(), hyperlink.NavigateUri.ToString());
            }
        }

        private void ButtonClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Submits the email address entered by the user.
        /// </summary>
        /// <param name="sender">(optional) Not used</param>
        /// <param name="e">(optional) Not used</param>
        private void SubmitDetails(object sender, RoutedEventArgs e)
        {
            // This default is shown only if the call throws before it sets the out value.
            string errorMessage = "An unknown error occurred when submitting your email address, there may be an problem with your internet connection.<br/><br/>Please click the hyperlink below to connect your email program with a message ready to send to us.";
            bool success = false;

            // Only empty text is rejected; whitespace is sent as it is.
            if (emailTextBox.Text.Length == 0)
            {
                MessageBox.Show("Please enter your email address.", _applicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                emailTextBox.Focus();
                return;
            }

            // http://stackoverflow.com/questions/156306/c-sharp-change-the-mouse-cursor
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                // Any exception leaves success false, so the error box is shown.
                success = _uiManager.SetWindowTitle(emailTextBox.Text, out errorMessage);
            }
            catch
            { // Do nothing.
            }
            finally
            {
                // The cursor is restored even when the call throws.
                Mouse.OverrideCursor = null;
            }

            if (!success)
            {
                MessageBox.Show(errorMessage, _applicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else
            {
                // The box and button are disabled so the same address can't be sent twice; the
                // returned message is then shown as information.
                emailTextBox.IsEnabled = false;
                registerButton.IsEnabled = false;
                MessageBox.Show(errorMessage, _applicationName, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Bevels the user interface through the UI manager.
        /// </summary>
        /// <param name="sender">(optional) Not used</param>
        /// <param name="e">(optional) Not used</param>
        private void ContinueClick(object sender, RoutedEventArgs e)
        {
            _uiManager.BevelNow();
        }

        /// <summary>
        /// Reads the registry to see which browser is used.
        /// </summary>
        /// <returns></returns>
        private string LocateBrowser()
        {
            // The default is kept when the command names neither browser or the key is missing,
            // since Read then gives an empty string. Firefox is checked first, so a command naming
            // both gives firefox.
            string browser = "iexplore.exe";
            RegistryManager rm = new RegistryManager(string.Empty);
            rm.BaseRegistryKey = Registry.ClassesRoot;
            rm.SubKey = @"http\shell\open\command";
            // string.Empty reads the key's default value.
            string command = rm.Read(string.Empty);
            if (command.ToLower().IndexOf(@"firefox.exe") != -1)
            {
                browser = "firefox.exe";
            }
            else if (command.ToLower().IndexOf(@"chrome.exe") != -1)
            {
                browser = "chrome.exe";
            }

            return browser;
        }
    }
}
