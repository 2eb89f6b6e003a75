/*
 * Observable wizard step; the toolkit generates Title, IsCompleted, IsVisible and PageType
 * properties raising change notifications from these fields.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;

namespace GarraRa.Models
{
    public partial class WizardStep : ObservableObject
    {
        [ObservableProperty]
        private string _title = string.Empty;
        [ObservableProperty]
        private bool _isCompleted;
        [ObservableProperty]
        private bool _isVisible;
        [ObservableProperty]
        private Type _pageType;
    }
}
