/*
 * Maps any ObservableObject to a control by removing every "Vm" from its full type name, appending
 * "View" and creating that type.
 */
using System;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using CommunityToolkit.Mvvm.ComponentModel;

namespace GarraRa.Ui;

public class ViewLocator : IDataTemplate
{
    public Control Build(object? data)
    {
        // For example X.FooVm becomes X.FooView; null data gives just "View". Without a matching
        // type, a TextBlock showing the name is returned.
        var name = data?.GetType().FullName?.Replace("Vm", "") + "View";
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
        return data is ObservableObject;
    }
}
