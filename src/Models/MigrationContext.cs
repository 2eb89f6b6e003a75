/*
 * Holds the settings and per-entity result counts of one migration run as observable state. Each
 * [ObservableProperty] field gets a generated public property that raises change notifications, so
 * bindings and code sharing the instance see updates.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;

namespace GarraRa.Models
{
    public partial class MigrationContext : ObservableObject
    {

        /// <summary>
        /// Category is kept as a string and starts as "0", not empty.
        /// </summary>
        [ObservableProperty]
        private string _category = "0";

        [ObservableProperty]
        private string _cloudUrl = string.Empty;

        [ObservableProperty]
        private string _databasePath = string.Empty;

        /// <summary>
        /// DeleteAndRecreate starts as true, as does WithCloudImportProtocol, so both are on unless
        /// turned off.
        /// </summary>
        [ObservableProperty]
        private bool _deleteAndRecreate = true;



        /// <summary>
        /// The Export...Count fields start at zero and are plain ints with no range check.
        /// </summary>
        [ObservableProperty]
        private int _exportBarcodesCount;

        [ObservableProperty]
        private int _exportCustomersCount;

        [ObservableProperty]
        private int _exportEmployeesCount;

        [ObservableProperty]
        private string _exportFolder = string.Empty;

        [ObservableProperty]
        private int _exportMainProductGroupsCount;

        [ObservableProperty]
        private int _exportProductGroupsCount;

        [ObservableProperty]
        private int _exportProductsCount;

        [ObservableProperty]
        private int _exportSuppliersCount;

        [ObservableProperty]
        private bool _ignoreDeletedLockedProducts;

        [ObservableProperty]
        private bool _isDebug;

        /// <summary>
        /// Nullable, so it holds no date until one is set.
        /// </summary>
        [ObservableProperty]
        private DateTimeOffset? _onlyExportChangesSince;

        [ObservableProperty]
        private string _productGroupsFilter = string.Empty;

        [ObservableProperty]
        private string _productsFilter = string.Empty;

        [ObservableProperty]
        private string _seriennummer = string.Empty;

        [ObservableProperty]
        private string _servicePassLink = string.Empty;

        [ObservableProperty]
        private bool _withCloudImportProtocol = true;

        [ObservableProperty]
        private int _exportTaxesCount;
    }
}
