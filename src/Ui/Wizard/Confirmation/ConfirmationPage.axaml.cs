/*
 * Code-behind for the wizard's confirmation page; it only loads its XAML layout.
 */
using Avalonia.Controls;

namespace GarraRa.Ui.Wizard.Confirmation;

public partial class ConfirmationPage : UserControl
{
    public ConfirmationPage()
    {
        InitializeComponent();
    }
}
