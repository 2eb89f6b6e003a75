using Avalonia.Controls;

namespace GarraRa.Ui.Main;

public partial class MainWindow : Window
{
    public MainWindow()
    {
        // Loads the window's markup; the DataContext is set later by the app startup.
        InitializeComponent();
    }
}
