/*
 * Base for view models, adding a virtual hook that does nothing unless overridden.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace GarraRa;

public class ViewModelBase : ObservableObject
{
    public virtual void UpdateConfigDataView(){}
}
