/*
 * User control whose constructor loads its paired XAML markup to build its content.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace GarraRa.Ui.Wizard.ExportSelection;

public partial class ExportSelectionPageView : UserControl
{
    public ExportSelectionPageView()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
