/*
 * Code-behind for the wizard's finish page; it only loads its XAML layout.
 */
using Avalonia.Controls;

namespace GarraRa.Ui.Wizard.Finish;

public partial class FinishPage : UserControl
{
    public FinishPage()
    {
        InitializeComponent();
    }
}
