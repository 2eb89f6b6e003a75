/*
 * Main window code-behind that loads its XAML and logs each time closing starts.
 */
using Avalonia.Controls;
using NLog;

namespace GarraRa.Ui.Main;

public partial class MainWindow : Window
{
    private static readonly Logger Log = LogManager.GetCurrentClassLogger();

    public MainWindow()
    {
        InitializeComponent();
    }

    protected override void OnClosing(WindowClosingEventArgs e)
    {
        base.OnClosing(e);
        // Written after base handling and regardless of whether a handler cancelled the close.
        Log.Info("Closing main window");
    }
}
