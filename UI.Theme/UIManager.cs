namespace UI.Theme
{
    using System.Windows;
    using System.Windows.Media.Effects;

    /// <summary>
    /// The class through which the UI Theme dialogs act on the host application's window.
    /// </summary>
    public class UIManager
    {
        /// <summary>
        /// Every member uses this window, so it must not be null.
        /// </summary>
        private readonly Window _window;

        /// <summary>
        /// Creates a UIManager class instance.
        /// </summary>
        /// <param name="window">The host application's window.</param>
        public UIManager(Window window)
        {
            _window = window;
        }

        /// <summary>
        /// Gets or sets the registered percentage shown in the Register title.
        /// </summary>
        public int Pixels { get; set; }

        /// <summary>
        /// Gets or sets the trial percentage shown in the Register title.
        /// </summary>
        public int PixelsOpen { get; set; }

        /// <summary>
        /// Sets the window's title.
        /// </summary>
        /// <param name="title">The new title.</param>
        /// <param name="message">A message that names the new title.</param>
        /// <returns>True once the title is set.</returns>
        public bool SetWindowTitle(string title, out string message)
        {
            // This never returns false; the message is always set.
            _window.Title = title;
            message = "The window title is now \"" + title + "\".";
            return true;
        }

        /// <summary>
        /// Gives the window a raised, bevelled look.
        /// </summary>
        public void BevelNow()
        {
            // This replaces any Effect already set. Direction 315 casts the shadow down and to the
            // right.
            _window.Effect = new DropShadowEffect { ShadowDepth = 4, BlurRadius = 8, Direction = 315, Opacity = 0.5 };
        }

        /// <summary>
        /// Makes the window redraw itself.
        /// </summary>
        public void PaintRedraw()
        {
            // UpdateLayout runs the pending layout pass now rather than later.
            _window.InvalidateVisual();
            _window.UpdateLayout();
        }
    }
}
