/*
 * View model for a wizard page where the user picks an .mdb database file and moves on to the
 * export selection page. The picker command writes the chosen path into the shared
 * MigrationContext. The export command checks that path and either shows a notification or
 * navigates forward. The next-step command runs that same check, so navigation is gated by it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Controls.Notifications;
using Avalonia.Platform.Storage;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using GarraRa.Models;
using GarraRa.Ui.Core;
using GarraRa.Ui.Main;
using GarraRa.Ui.Wizard.ExportSelection;

namespace GarraRa.Ui.Wizard.ExportDatabase;

/// <summary>
/// ViewModel for the "Export database" page.
/// </summary>
public partial class ExportDatabasePageVm : ViewModelBase
{
    private static readonly NLog.Logger Log = LogManager.GetCurrentClassLogger();
    private readonly MainWindowViewModel _mainVm;
    private readonly IServiceProvider _serviceProvider;
    private readonly INotificationService _notificationService;
    
    public ExportDatabasePageVm(MainWindowViewModel mainVm, IServiceProvider serviceProvider, MigrationContext context, INotificationService notificationService)
    {
        _mainVm = mainVm;
        _serviceProvider = serviceProvider;
        Context = context;
        _notificationService = notificationService;
    }

    /// <summary>
    /// Shared wizard state; an empty DatabasePath means no database has been chosen yet.
    /// </summary>
    public MigrationContext Context { get; }
    
    [RelayCommand]
    public async Task OpenFilePicker()
    {
        // A storage provider exists only under the classic desktop lifetime with a main window;
        // otherwise the command silently does nothing.
        var provider = (Application.Current?.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime)?.MainWindow?.StorageProvider;
        if (provider is null) return;

        string path = "";
        // The start folder is the first of two fixed install folders that exists, falling back to
        // the C: drive root.
        if (Directory.Exists("C:\\POS.expert"))
            path = "C:\\POS.expert";
        else if (Directory.Exists("D:\\POS.expert"))
            path = "D:\\POS.expert";
        else
            path = "C:\\";
    
        // If the folder lookup returns null, the picker opens at its own default location.
        var opts = new FilePickerOpenOptions { Title = "POS.expert Datenbank auswählen", AllowMultiple = false, SuggestedStartLocation = await provider.TryGetFolderFromPathAsync(path),
            FileTypeFilter = new List<FilePickerFileType> { new("POS.expert Datenbank") { Patterns = new List<string> { "*.mdb" } }, new("Alle") { Patterns = new List<string> { "*.*" } } }
        };
    
        var files = await provider.OpenFilePickerAsync(opts);
        // Cancelling yields zero files and keeps the previous path; a non-local item maps to an
        // empty string, which counts as no selection.
        if (files.Count > 0) Context.DatabasePath = files[0].TryGetLocalPath() ?? "";
    }
    
    [RelayCommand]
    public async Task SelectPath()
    {
    }

    [RelayCommand]
    public async Task ExportToNorletroManager()
    {
        // An empty path shows an error, a path to a missing file shows an information notice, and
        // only an existing file leads to navigation.
        if (Context.DatabasePath.Length > 0)
        {
            if (!File.Exists(Context.DatabasePath))
            {
                Log.Warn("Selected database " + Context.DatabasePath + " not found");
                _notificationService.Show("Nicht gefunden", "Ausgewählte Datenbank " + Context.DatabasePath + " nicht gefunden!",
                    NotificationType.Information);
                return;
            }
            
            Log.Info("Exporting to Norletro Manager with selected database " + Context.DatabasePath);
            _mainVm.NavigateNext(_serviceProvider.GetRequiredService<ExportSelectionPageVm>());
        }  else
        {
            Log.Warn("No database selected");
            _notificationService.Show("Keine Datenbank ausgewählt", "Eine Datenbank muss ausgewählt werden",
                NotificationType.Error);
        }
    }

    [RelayCommand]
    public async Task GotoPreviousStep()
    {
    }

    [RelayCommand]
    public async Task GotoNextStep()
    {
        // The next-step button reuses the export checks, so the wizard cannot advance without an
        // existing database file.
        await ExportToNorletroManager();
    }
}
