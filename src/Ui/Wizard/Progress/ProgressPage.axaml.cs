/*
 * Code-behind for the wizard's progress page; it only loads its XAML layout.
 */
using Avalonia.Controls;

namespace GarraRa.Ui.Wizard.Progress;

public partial class ProgressPage : UserControl
{
    public ProgressPage()
    {
        InitializeComponent();
    }
}
