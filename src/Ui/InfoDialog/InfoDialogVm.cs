using System;
using System.Collections.Generic;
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

    [ObservableProperty]
    private string _versionNumber;

    /// <summary>
    /// The year is read from the clock on each access, so it always shows the current year.
    /// </summary>
    public string CopyrightStatement => $"© {DateTime.Now.Year} SOLLAVIA GmbH. All rights reserved.";

    public List<OpenSourceComponent> Components { get; set; }

    #endregion

    #region Commands

    [RelayCommand]
    public async Task Close()
    {
        // The steps list is shown again before navigating back so the previous page appears with
        // it.
        _mainVm.IsStepsListVisible = true;
        _mainVm.GoBack();
    }

    #endregion
}

public record OpenSourceComponent(string Name, string HomePage, string License, string LicenseUrl);
