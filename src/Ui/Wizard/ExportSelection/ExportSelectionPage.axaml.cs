/*
 * Code-behind for the wizard's export-selection page; it only loads its XAML layout.
 */
using Avalonia.Controls;

namespace GarraRa.Ui.Wizard.ExportSelection;

public partial class ExportSelectionPage : UserControl
{
    public ExportSelectionPage()
    {
        InitializeComponent();
    }
}
