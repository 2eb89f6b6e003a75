/*
 * Lets the user pick an export data folder, checks it before moving on, and navigates the wizard
 * forward or back through the main window view model. OpenFilePicker writes the chosen path into
 * the shared MigrationContext.ExportFolder. GotoNextStep later reads that same value and decides
 * whether to continue or to show an error notification.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Platform.Storage;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using GarraRa.Models;
using GarraRa.Ui.Core;
using GarraRa.Ui.Main;
using GarraRa.Ui.Wizard.Confirmation;

namespace GarraRa.Ui.Wizard.ExportSelection;

public partial class ExportSelectionPageVm : ViewModelBase
{
    private readonly MainWindowViewModel _mainVm;
    private readonly IServiceProvider _serviceProvider;
    private readonly INotificationService _notificationService;
    private static readonly Logger Log = LogManager.GetCurrentClassLogger();

    public ExportSelectionPageVm(MainWindowViewModel mainVm, IServiceProvider serviceProvider, MigrationContext context, INotificationService notificationService)
    {
        _mainVm = mainVm;
        _serviceProvider = serviceProvider;
        _notificationService = notificationService;
        Context = context;
    }

    public MigrationContext Context { get; }
    
    [RelayCommand]
    public async Task OpenFilePicker()
    {
        IStorageProvider? provider = null;

        // The picker runs only under a classic desktop lifetime whose main window has a storage
        // provider, and otherwise the command does nothing. The assignment inside the condition
        // captures the provider for the else branch.
        if (Application.Current?.ApplicationLifetime is not IClassicDesktopStyleApplicationLifetime desktop
            || (provider = desktop.MainWindow?.StorageProvider) is null)
        {
        }
        else
        {
            // The suggested start location prefers the data folder on drive C, then the same
            // folder on drive D, and falls back to the root of C.
            string path = "";
            if (System.IO.Directory.Exists("C:\\POS.expert"))
                path = "C:\\POS.expert";
            else if (System.IO.Directory.Exists("D:\\POS.expert"))
                path = "D:\\POS.expert";
            else
                path = "C:\\";
            var folderPickerConfig = new FolderPickerOpenOptions
            {
                Title = "Datenverzeichnis auswählen",
                AllowMultiple = false,
                SuggestedStartLocation = await provider.TryGetFolderFromPathAsync(path)
            };

            IReadOnlyList<IStorageFolder> folders = await provider.OpenFolderPickerAsync(folderPickerConfig);

            // An empty result leaves any earlier ExportFolder unchanged. A folder without a local
            // path stores an empty string, which GotoNextStep then rejects.
            if (folders.Count > 0)
                Context.ExportFolder = folders[0].TryGetLocalPath() ?? "";
        }
    }

    [RelayCommand]
    public async Task GotoNextStep()
    {
        // An empty path is rejected before the existence check, so the two failures get distinct
        // notifications.
        if (Context.ExportFolder.Length > 0)
        {
            // check if export folder exists
            if (System.IO.Directory.Exists(Context.ExportFolder))
            {
                Log.Info("Exporting to Norletro Manager with selected export path " + Context.ExportFolder);
                // Navigate to confirmation page
                _mainVm.NavigateNext(_serviceProvider.GetRequiredService<ConfirmationPageVm>());
            }
            else
            {
                Log.Warn("Exportfolder " + Context.ExportFolder + " not found");
                _notificationService.Show("Exportpfad nicht gefunden", "Ausgewählter Exportpfad " + Context.ExportFolder +" nicht gefunden!", Avalonia.Controls.Notifications.NotificationType.Error);
            }
        }
        else
        {
            Log.Warn("No exportfolder selected");
            _notificationService.Show("Kein Exportpfad ausgewählt", "Ein Exportpfad muss ausgewählt werden", Avalonia.Controls.Notifications.NotificationType.Error);
        }
    }

    [RelayCommand]
    public async Task GotoPreviousStep()
    {
        _mainVm.GoBack();
    }
}
