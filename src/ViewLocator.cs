/*
 * Maps ViewModelBase instances to controls by renaming their full type name to a view name and
 * creating that type with its parameterless constructor.
 */
using System;
using Avalonia.Controls;
using Avalonia.Controls.Templates;

namespace GarraRa;

public class ViewLocator : IDataTemplate
{
    public Control Build(object? data)
    {
        // "ViewModel" is replaced first, so A.MainViewModel becomes A.MainView; any remaining "Vm"
        // also becomes "View", so A.FooVm becomes A.FooView.
        var name = data?.GetType()?.FullName?.Replace("ViewModel", "View").Replace("Vm", "View") ?? "";
        var type = Type.GetType(name);

        if (type != null)
        {
            var instance = Activator.CreateInstance(type);
            if (instance != null) return (Control)instance;
        }
        
        return new TextBlock { Text = "Not Found: " + name };
    }

    public bool Match(object? data)
    {
        return data is ViewModelBase;
    }
}
