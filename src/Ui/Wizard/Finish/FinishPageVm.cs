using System;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Avalonia.Controls.ApplicationLifetimes;

namespace GarraRa.Ui.Wizard.Finish;

public partial class FinishPageVm : ViewModelBase
{
    /// <summary>
    /// The last page of the migration process. Displays export results.
    /// </summary>
    public FinishPageVm(GarraRa.Models.MigrationContext context)
    {
        // Counts are copied once from the context; later changes to the context do not update this
        // page.
        ExportProductMainGroupCount = context.ExportMainProductGroupsCount;
        ExportedGroupsCount = context.ExportProductGroupsCount;
        ExportedProductsCount = context.ExportProductsCount;
        ExportedCustomersCount = context.ExportCustomersCount;
        ExportedSuppliersCount = context.ExportSuppliersCount;
        ExportEmployeeCount = context.ExportEmployeesCount;
        ExportBarcodeCount = context.ExportBarcodesCount;
        // All eight properties are set here through their generated setters, before the view binds
        // to them.
        ExportedTaxesCount = context.ExportTaxesCount;
    }

    /// <summary>
    /// Closes the application.
    /// </summary>
    [RelayCommand]
    private void CloseApplication()
    {
        // Logged before shutdown begins, because Environment.Exit may end the process before later
        // log lines are written.
        Log.Info("Export process finished and application closed.");

        // Attempt to shut down the app gracefully using the Avalonia lifetime.
        var lifetime = Avalonia.Application.Current?.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime;

        // Without a desktop lifetime (Application.Current null, or another lifetime type) Shutdown
        // is unavailable, so the process exits with code 0.
        if (lifetime is not null)
        {
            // Shutdown runs Avalonia's normal exit path, so windows close and exit handlers run
            // before the process ends.
            lifetime.Shutdown();
        }
        else
        {
            // Fallback if the app is not running inside a standard desktop lifetime.
            Environment.Exit(0);
        }
    }

    /// <summary>
    /// Number of barcodes exported.
    /// </summary>
    [ObservableProperty]
    private int _exportBarcodeCount;

    /// <summary>
    /// Number of employees exported.
    /// </summary>
    [ObservableProperty]
    private int _exportEmployeeCount;

    /// <summary>
    /// Number of main product groups exported.
    /// </summary>
    [ObservableProperty]
    private int _exportProductMainGroupCount;

    /// <summary>
    /// Number of taxes exported.
    /// </summary>
    [ObservableProperty]
    private int _exportedTaxesCount;
    
    /// <summary>
    /// Number of customers exported.
    /// </summary>
    [ObservableProperty]
    private int _exportedCustomersCount;
    
    /// <summary>
    /// Number of product groups exported.
    /// </summary>
    [ObservableProperty]
    private int _exportedGroupsCount;
    
    /// <summary>
    /// Number of products exported.
    /// </summary>
    [ObservableProperty]
    private int _exportedProductsCount;
    
    /// <summary>
    /// Number of suppliers exported.
    /// </summary>
    [ObservableProperty]
    private int _exportedSuppliersCount;

    /// <summary>
    /// Static, so one logger serves every instance and is ready before the first command runs.
    /// </summary>
    private static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();
}
