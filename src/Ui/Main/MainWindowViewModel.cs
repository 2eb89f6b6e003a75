/*
 * Runs a wizard-style window that keeps one current page view model and a stack of earlier pages:
 * NavigateNext pushes the previous page and GoBack pops it. Each change of CurrentPage recomputes
 * the stepper. The step matching the current page is active, steps whose pages are in the history
 * are completed, and the rest are hidden.
 */
using Microsoft.Extensions.DependencyInjection;
using GarraRa.Models;
using GarraRa.Ui.InfoDialog;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;


namespace GarraRa.Ui.Main;

public partial class MainWindowViewModel : ViewModelBase
{
    private readonly IServiceProvider _serviceProvider;

    [ObservableProperty]
    private ViewModelBase _currentPage;

    /// <summary>
    /// Earlier pages with the most recent on top; a null page is never pushed.
    /// </summary>
    private readonly Stack<ViewModelBase> _history = new();

    /// <summary>
    /// Steps are matched to pages by exact runtime type, so a page of a derived type matches no
    /// step.
    /// </summary>
    public ObservableCollection<WizardStep> Steps { get; } = new()
    {
        new WizardStep() { Title = "POS.expert Datenbank", PageType = typeof(Wizard.ExportDatabase.ExportDatabasePageVm), IsVisible = true },
        new WizardStep() { Title = "Exportverzeichnis", PageType = typeof(Wizard.ExportSelection.ExportSelectionPageVm) },
        new WizardStep() { Title = "Bestätigung", PageType = typeof(Wizard.Confirmation.ConfirmationPageVm) },
        new WizardStep() { Title = "Fortschritt", PageType = typeof(Wizard.Progress.ProgressPageVm) },
        new WizardStep() { Title = "Zusammenfassung", PageType = typeof(Wizard.Finish.FinishPageVm) }
    };

    [ObservableProperty]
    private bool _isStepsListVisible = true;

    public MainWindowViewModel(IServiceProvider? serviceProvider = null)
    {
        // OpenInformationView checks for null before using the provider.
        _serviceProvider = serviceProvider!;
    }

    [RelayCommand]
    public void OpenInformationView()
    {
        if (_serviceProvider != null)
        {
            IsStepsListVisible = false;
            // The info dialog is pushed like any page, so GoBack returns from it, but nothing here
            // sets IsStepsListVisible back to true.
            NavigateNext(_serviceProvider.GetRequiredService<InfoDialogVm>());
        }
    }

    public void NavigateNext(ViewModelBase nextPage)
    {
        if (CurrentPage != null)
            _history.Push(CurrentPage);

        CurrentPage = nextPage;
    }

    public void GoBack()
    {
        if (_history.Count > 0)
        {
            // With an empty history nothing changes and the current page stays.
            CurrentPage = _history.Pop();
        }
    }

    /// <summary>
    /// Hides and shows items in the stepper in the order they are added to the list
    /// Upcoming pages are hidden in the step view and completed pages are shown in the step view
    /// </summary>
    private void UpdateStepStates()
    {
        if (CurrentPage == null)
        {
            return;
        }

        var currentPageType = CurrentPage.GetType();
        // Example: with ExportDatabase and ExportSelection in the history and Confirmation
        // current, the first two steps are completed, Confirmation is active, and Progress and
        // Finish are hidden.
        var historyPages = _history.Select(p => p.GetType()).ToHashSet();

        foreach (var step in Steps)
        {
            if (step.PageType == currentPageType)
            {
                step.IsVisible = true;
                step.IsCompleted = false;
            }
            else if (step.PageType != null && historyPages.Contains(step.PageType))
            {
                step.IsVisible = true;
                step.IsCompleted = true;
            }
            else
            {
                step.IsVisible = false;
                step.IsCompleted = false;
            }
        }
    }

    partial void OnCurrentPageChanged(ViewModelBase value)
    {
        UpdateStepStates();
    }
}
