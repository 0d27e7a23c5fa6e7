// A stand-in for MahApps.Metro's MetroWindow: the MahApps.Metro package is not served here.
// It is a plain WPF window, so that the Register dialog that derives from it compiles.
namespace MahApps.Metro.Controls
{
    using System.Windows;

    /// <summary>
    /// Stands in for MahApps.Metro's styled window.
    /// </summary>
    public class MetroWindow : Window
    {
    }
}
