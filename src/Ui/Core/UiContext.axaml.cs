/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using Avalonia.Controls;

namespace GarraRa.Ui.Core;

public partial class UiContext : UserControl
{
    public UiContext()
    {
        InitializeComponent();
    }
}
