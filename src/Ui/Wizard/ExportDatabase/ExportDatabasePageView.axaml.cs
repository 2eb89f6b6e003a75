/*
 * Builds the export database page control by loading its markup in the constructor.
 */
using Avalonia.Controls;
using GarraRa.Ui.Wizard.ExportDatabase;

namespace GarraRa.Ui.Wizard.ExportDatabase;

public partial class ExportDatabasePageView : UserControl
{
    public ExportDatabasePageView()
    {
        InitializeComponent();
    }
}
