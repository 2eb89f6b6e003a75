/*
 * Runs the data export behind the wizard's progress page and reports its progress to the view.
 * ProgressPageVm starts the export from its constructor. ExportToCasMan opens one OLE DB
 * connection to the Access database at Context.DatabasePath and passes it through a fixed chain of
 * converters. Each non-empty result is written as a CSV file into Context.ExportFolder, and its
 * count is stored on the shared MigrationContext. Between steps it updates ProgressValue and
 * StatusText for binding, StartProcess turns the outcome into either IsFinished or an error
 * status, and ShowSummary moves the main window on to the finish page.
 */
using System;
using System.Data.OleDb;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using GarraRa.Converter;
using GarraRa.Models;
using GarraRa.Services;
using GarraRa.Services.MigrationSender;
using GarraRa.Services.OleDbDatabaseConnection;
using GarraRa.Ui.Main;
using GarraRa.Ui.Wizard.Finish;

namespace GarraRa.Ui.Wizard.Progress;

public partial class ProgressPageView : UserControl
{
    public ProgressPageView()
    {
        InitializeComponent();
    }
    
    /// <summary>
    /// AvaloniaXamlLoader.Load builds the control tree from the XAML that belongs to this class.
    /// </summary>
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}

public partial class ProgressPageVm : ViewModelBase
{
    private static readonly Logger Log = LogManager.GetCurrentClassLogger();
    private readonly MainWindowViewModel _mainVm;
    private readonly IServiceProvider _serviceProvider;
    
    /// <summary>
    /// The export writes the serial number and every per-type count into this shared context while
    /// it runs.
    /// </summary>
    public MigrationContext Context { get; }
    
    /// <summary>
    /// The toolkit generates public IsFinished, ProgressValue and StatusText properties with change
    /// notification from these fields. Only those generated properties raise notifications, so the
    /// code assigns through them.
    /// </summary>
    [ObservableProperty] private bool _isFinished;
    [ObservableProperty] private double _progressValue;
    [ObservableProperty] private string _statusText = string.Empty;

    public ProgressPageVm(MainWindowViewModel mainVm, IServiceProvider serviceProvider, MigrationContext context)
    {
        _mainVm = mainVm;
        _serviceProvider = serviceProvider;
        Context = context;
        StatusText = "Initialisierung...";
        // StartProcess is not awaited, so the constructor returns at the export's first await and
        // the remaining steps continue afterwards.
        StartProcess();
    }

    private async Task ExportToCasMan()
    {
        // The ACE provider opens the Access file named in the context. With PersistSecurityInfo
        // false, the password is left out of the connection string that the opened connection
        // reports.
        var builder = new OleDbConnectionStringBuilder
            {
                Provider = "Microsoft.ACE.OLEDB.12.0",
                DataSource = Context.DatabasePath,
                PersistSecurityInfo = false
            };
            builder["Jet OLEDB:Database Password"] = "<database-password>";

            // This one connection is shared by every converter and by the disable calls below.
            // Await using disposes it before the final log line, also when a step throws.
            await using (var dbConnection = new DatabaseConnection(builder.ConnectionString))
            {
                dbConnection.Open();
                var fileWriter = new FileWriter();
                var migrationCaller = new MigrationCaller();
                // The serial number read here is kept on the context, sent with the migration data
                // and written into the closing log entry.
                Context.Seriennummer = await migrationCaller.GetCashRegisterData(dbConnection);

                // -----------------------------------------------------------------------------------------
                // Product Main Group
                // -----------------------------------------------------------------------------------------
                ProgressValue = 12.5;
                StatusText = "Export Main Product Groups";
                var productMainGroupConverter = new ProductMainGroupConverter(dbConnection);
                var mainProductGroups = await productMainGroupConverter.Convert();
                // The count is stored and the file written only for a non-empty list. Otherwise
                // the context count keeps its earlier value and no file is produced.
                if (mainProductGroups != null && mainProductGroups.Count > 0)
                {
                    Context.ExportMainProductGroupsCount = mainProductGroups.Count;
                    // The file names are fixed per data type, and each one is joined to the export
                    // folder with Path.Combine.
                    await fileWriter.WriteCsvFile(mainProductGroups, Path.Combine(Context.ExportFolder, "product-main-groups.csv"));
                }


                // -----------------------------------------------------------------------------------------
                // Product Group
                // -----------------------------------------------------------------------------------------
                ProgressValue = 25;
                StatusText = "Export Product Groups";
                var productGroupConverter = new ProductGroupConverter(dbConnection);
                // The main groups from the previous step are passed in even when null or empty, so
                // this step has to run after that one.
                var productGroups = await productGroupConverter.Convert(mainProductGroups);
                if (productGroups != null && productGroups.Count > 0)
                {
                    Context.ExportProductGroupsCount = productGroups.Count;
                    await fileWriter.WriteCsvFile(productGroups, Path.Combine(Context.ExportFolder, "product-groups.csv"));
                }


                // -----------------------------------------------------------------------------------------
                // Tax
                // -----------------------------------------------------------------------------------------
                ProgressValue = 50;
                StatusText = "Export Taxes";
                var taxConverter = new VatConverter(dbConnection);
                var taxes = await taxConverter.Convert();
                if (taxes != null && taxes.Count > 0)
                {
                    Context.ExportTaxesCount = taxes.Count;
                    await fileWriter.WriteCsvFile(taxes, Path.Combine(Context.ExportFolder, "vat-rates.csv"));
                }


                // -----------------------------------------------------------------------------------------
                // Product
                // -----------------------------------------------------------------------------------------
                ProgressValue = 62.5;
                StatusText = "Export Products";
                var productConverter = new ProductConverter(dbConnection);
                // Products use both the product groups and the taxes, which is why taxes are
                // converted before products.
                var products = await productConverter.Convert(productGroups, taxes);
                if (products != null && products.Count > 0)
                {
                    Context.ExportProductsCount = products.Count;
                    await fileWriter.WriteCsvFile(products, Path.Combine(Context.ExportFolder, "products.csv"));
                }


                // -----------------------------------------------------------------------------------------
                // Employee
                // -----------------------------------------------------------------------------------------
                ProgressValue = 87.5;
                StatusText = "Export Employees";
                var employeeConverter = new EmployeeConverter(dbConnection);
                var employees = await employeeConverter.Convert();
                if (employees != null && employees.Count > 0)
                {
                    Context.ExportEmployeesCount = employees.Count;
                    await fileWriter.WriteCsvFile(employees, Path.Combine(Context.ExportFolder, "cashiers.csv"));
                }


                // -----------------------------------------------------------------------------------------
                // Customer
                // -----------------------------------------------------------------------------------------
                ProgressValue = 100;
                // ProgressValue was already set to 100 above, so the bar shows full while
                // customers are still being exported.
                StatusText = "Export Customers";
                var customerConverter = new CustomerConverter(dbConnection);
                var customers = await customerConverter.Convert();
                if (customers != null && customers.Count > 0)
                {
                    Context.ExportCustomersCount = customers.Count;
                    await fileWriter.WriteCsvFile(customers, Path.Combine(Context.ExportFolder, "customers.csv"));
                }


                // -----------------------------------------------------------------------------------------
                // Migration finished
                // -----------------------------------------------------------------------------------------
                if (!Context.IsDebug)
                {
                    // Outside debug mode the migration data are sent and the TSE configuration is
                    // disabled. The send result is only logged and does not stop the later steps.
                    var success = await migrationCaller.SendMigrationData(Context.Seriennummer);
                    Log.Info($"Migration data send result: {success}");
                    await DisableSollavia.DisableTseKonfig(dbConnection, 3);
                    Log.Info("TSE Konfig disabled");
                }
                else
                {
                    Log.Info("Debug mode active: Migration data call skipped.");
                }

                // Cashier functions are disabled in both modes, including debug.
                await DisableSollavia.DisableCashierFunctions(dbConnection);
                Log.Info("Cashier functions disabled");
                
                StatusText = "Export abgeschlossen!";
            }

            Log.Info("Migration finished for " + Context.Seriennummer);
    }

    /// <summary>
    /// Started from the constructor. IsFinished is set only after the whole export has completed,
    /// and it makes the summary button visible; a failed step shows its error instead.
    /// </summary>
    private async void StartProcess()
    {
        try
        {
            await ExportToCasMan();
            IsFinished = true;
        }
        catch (Exception e)
        {
            // An exception from any step ends up here. IsFinished stays false, files written by
            // earlier steps remain, and the exception message replaces the status text.
            Log.Error(e, "Migration failed");
            StatusText = "Export fehlgeschlagen: " + e.Message;
        }
    }

    [RelayCommand]
    private void ShowSummary()
    {
        // The finish page view model is resolved from the service provider when the command runs
        // and is handed to the main window for navigation.
        _mainVm.NavigateNext(_serviceProvider.GetRequiredService<FinishPageVm>());
    }
}
