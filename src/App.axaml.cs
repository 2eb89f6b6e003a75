/*
 * Starts the Avalonia application and builds its object graph. The static constructor registers
 * code-page encodings, Initialize loads the XAML, and OnFrameworkInitializationCompleted reads the
 * debug switch into a shared MigrationContext, builds the dependency-injection container and shows
 * the main window on the export-database page. The window is created before the container because
 * the notification service factory captures it.
 */
using System;
using System.Linq;
using System.Text;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using GarraRa.Models;
using GarraRa.Ui.Core;
using GarraRa.Ui.InfoDialog;
using GarraRa.Ui.Main;
using GarraRa.Ui.Wizard.Confirmation;
using GarraRa.Ui.Wizard.ExportDatabase;
using GarraRa.Ui.Wizard.ExportSelection;
using GarraRa.Ui.Wizard.Finish;
using GarraRa.Ui.Wizard.Progress;

namespace GarraRa;

public partial class App : Application
{
    private static readonly Logger Log = LogManager.GetCurrentClassLogger();
    static App()
    {
        // Makes code pages beyond the default .NET set available to Encoding.GetEncoding for the
        // rest of the process.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }
    
    public override void Initialize()
    {
        AvaloniaXamlLoader.Load(this);
    }

    public override void OnFrameworkInitializationCompleted()
    {
        base.OnFrameworkInitializationCompleted();
        var isDebug = false;
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktopLifetime && desktopLifetime.Args != null)
        {
            // Matches "-d" or "--debug" in any letter case and any position, so "--DEBUG" also
            // turns debug on.
            isDebug = desktopLifetime.Args.Any(arg => 
                string.Equals(arg, "-d", StringComparison.OrdinalIgnoreCase) || 
                string.Equals(arg, "--debug", StringComparison.OrdinalIgnoreCase));
        }
        else // fallback method
        {
            // Used when the lifetime is not classic desktop or gave no argument array.
            var args = Environment.GetCommandLineArgs();
            // Skip first arg as it's usually the program path
            isDebug = args.Skip(1).Any(arg => 
                string.Equals(arg, "-d", StringComparison.OrdinalIgnoreCase) || 
                string.Equals(arg, "--debug", StringComparison.OrdinalIgnoreCase));
        }

        if (isDebug) Log.Info("Debug mode active (-d)");
        var context = new MigrationContext()
        {
            IsDebug = isDebug
        };
        
        var mainWindow = new MainWindow();
        
        var services = new ServiceCollection();
        services.AddSingleton(context);
        services.AddSingleton<MainWindowViewModel>();
        services.AddSingleton<IUiContext, UiContext>();
        // The factory hands the service the already-built window and the single shared IUiContext.
        services.AddSingleton<INotificationService>(sp => new NotificationService(mainWindow, sp.GetRequiredService<IUiContext>()));
        
        // Each resolve builds a new page view model, while the context and main view model are
        // shared.
        services.AddTransient<ExportDatabasePageVm>();
        services.AddTransient<ExportSelectionPageVm>();
        services.AddTransient<ConfirmationPageVm>();
        services.AddTransient<ProgressPageVm>();
        services.AddTransient<FinishPageVm>();
        
        services.AddTransient<InfoDialogVm>();
        
        var serviceProvider = services.BuildServiceProvider();
        var vm = serviceProvider.GetRequiredService<MainWindowViewModel>();
        
        // Set before DataContext so the first binding already shows the export-database page.
        vm.CurrentPage = serviceProvider.GetRequiredService<ExportDatabasePageVm>();
        mainWindow.DataContext = vm;

        
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            desktop.MainWindow = mainWindow;
        else if(ApplicationLifetime is ISingleViewApplicationLifetime  singleView)
            singleView.MainView = mainWindow;
    }
}
