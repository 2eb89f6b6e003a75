using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace GarraRa.Ui.Wizard.Confirmation;

/// <summary>
/// View for the export summary page; bound to ConfirmationPageVm at compile time.
/// </summary>
public partial class ConfirmationPageView : UserControl
{
    public ConfirmationPageView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Loads the paired .axaml markup; must run before any control is accessed.
    /// </summary>
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
