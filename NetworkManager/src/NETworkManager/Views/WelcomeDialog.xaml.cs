using System.Windows.Controls;

namespace NETworkManager.Views;

/// <summary>
/// Interaction logic for WelcomeDialog.xaml
/// </summary>
public partial class WelcomeDialog
{
    public WelcomeDialog()
    {
        // Loads WelcomeDialog.xaml, which declares an empty UserControl.
        InitializeComponent();
    }
}
