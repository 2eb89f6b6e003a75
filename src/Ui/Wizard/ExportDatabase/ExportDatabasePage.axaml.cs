/*
 * Code-behind for the wizard's export-database page; it only loads its XAML layout.
 */
using Avalonia.Controls;

namespace GarraRa.Ui.Wizard.ExportDatabase;

public partial class ExportDatabasePage : UserControl
{
    public ExportDatabasePage()
    {
        InitializeComponent();
    }
}
