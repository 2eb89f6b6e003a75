/*
 * Code-behind for the info dialog window; it only loads its XAML layout.
 */
using Avalonia.Controls;

namespace GarraRa.Ui.InfoDialog;

public partial class InfoDialog : Window
{
    public InfoDialog()
    {
        InitializeComponent();
    }
}
