using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GarraRa.Ui.Main;

namespace GarraRa.Ui.InfoDialog;

public partial class InfoDialogVm : ViewModelBase
{
    #region Private Members

    private readonly MainWindowViewModel _mainVm;
    private readonly IServiceProvider _serviceProvider;

    #endregion

    #region Public Properties

    /// <summary>
    /// The toolkit generates a VersionNumber property with change notification from this field.
    /// </summary>
    [ObservableProperty]
    private string _versionNumber;

    /// <summary>
    /// Computed on every read, so the year follows the system clock.
    /// </summary>
    public string CopyrightStatement => $"© {DateTime.Now.Year} SOLLAVIA GmbH. All rights reserved.";

    /// <summary>
    /// Filled once in the constructor; each entry pairs a component name with its homepage, license
    /// identifier and license link.
    /// </summary>
    public List<OpenSourceComponent> Components { get; set; }

    #endregion

    public InfoDialogVm(MainWindowViewModel mainVm, IServiceProvider serviceProvider)
    {
        _mainVm = mainVm;
        _serviceProvider = serviceProvider;
        // A missing assembly version shows as an empty string.
        VersionNumber = Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? string.Empty;
        Components =
        [
            new("Avalonia", "https://avaloniaui.net", "MIT", "https://github.com/AvaloniaUI/Avalonia/blob/master/licence.md"),
            new("CommunityToolkit.Mvvm", "https://github.com/CommunityToolkit/dotnet", "MIT", "https://github.com/CommunityToolkit/dotnet/blob/main/License.md"),
            new("CsvHelper", "https://joshclose.github.io/CsvHelper", "MS-PL OR Apache-2.0", "https://github.com/JoshClose/CsvHelper/blob/master/LICENSE.txt"),
            new("Microsoft.Extensions.DependencyInjection", "https://github.com/dotnet/runtime", "MIT", "https://github.com/dotnet/runtime/blob/main/LICENSE.TXT"),
            new("Newtonsoft.Json", "https://www.newtonsoft.com/json", "MIT", "https://github.com/JamesNK/Newtonsoft.Json/blob/master/LICENSE.md"),
            new("NLog", "https://nlog-project.org", "BSD-3-Clause", "https://github.com/NLog/NLog/blob/dev/LICENSE.txt"),
            new("Refit", "https://github.com/reactiveui/refit", "MIT", "https://github.com/reactiveui/refit/blob/main/LICENSE"),
            new("Svg.Controls.Avalonia", "https://github.com/wieslawsoltes/Svg.Skia", "MIT", "https://github.com/wieslawsoltes/Svg.Skia/blob/master/LICENSE.TXT"),
            new("System.Data.OleDb", "https://github.com/dotnet/runtime", "MIT", "https://github.com/dotnet/runtime/blob/main/LICENSE.TXT")
        ];
    }

    #region Commands

    /// <summary>
    /// RelayCommand generates a CloseCommand for binding to this method.
    /// </summary>
    [RelayCommand]
    public async Task Close()
    {
        // Restores the steps list on the main view model before going back, so the main window
        // shows it again after the dialog is left.
        _mainVm.IsStepsListVisible = true;
        _mainVm.GoBack();
    }

    #endregion
}

/// <summary>
/// Immutable record for one entry of Components, with Name, HomePage, License and LicenseUrl as its
/// bindable values.
/// </summary>
public record OpenSourceComponent(string Name, string HomePage, string License, string LicenseUrl);
