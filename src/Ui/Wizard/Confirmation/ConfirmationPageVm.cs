/*
 * View model for a wizard confirmation step that sets German display texts and offers two
 * commands. Both commands hand navigation to the shared main window view model: one moves forward
 * to a progress page taken from the service provider, and the other goes back.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using GarraRa.Models;
using GarraRa.Ui.Main;
using GarraRa.Ui.Wizard.Progress;
using System.Threading.Tasks;

namespace GarraRa.Ui.Wizard.Confirmation;

public partial class ConfirmationPageVm : ViewModelBase
{
	private static readonly Logger Log = LogManager.GetCurrentClassLogger();

	private readonly MainWindowViewModel _mainVm;
	private readonly IServiceProvider _serviceProvider;

	/// <summary>
	/// Held only so the view can bind to it; nothing here changes it.
	/// </summary>
	public MigrationContext Context { get; }

	[ObservableProperty]
	public partial string Headline { get; set; }

	[ObservableProperty]
	public partial string HintContent { get; set; }

	[ObservableProperty]
	public partial string StartButtonContent { get; set; }

	public ConfirmationPageVm(MainWindowViewModel mainVm, IServiceProvider serviceProvider, MigrationContext context)
	{
		_mainVm = mainVm;
		_serviceProvider = serviceProvider;
		Context = context;

		Headline = "Möchten Sie die Daten jetzt exportieren?";
		HintContent = "Hinweis: Der Export-Vorgang kann einige Zeit in Anspruch nehmen.";
		StartButtonContent = "Jetzt exportieren";
	}

	[RelayCommand]
	public async Task StartProcess()
	{
		// GetRequiredService throws if ProgressPageVm is not registered, so navigation would not
		// happen.
		Log.Info("Export process confirmed.");
		// Switch to the Progress Page VM
		_mainVm.NavigateNext(_serviceProvider.GetRequiredService<ProgressPageVm>());
	}

	[RelayCommand]
	public async Task GotoPreviousStep()
	{
		// The main window view model handles going back; this page keeps no navigation history of
		// its own.
		_mainVm.GoBack();
	}
}
