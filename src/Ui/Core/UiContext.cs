/*
 * Runs delegates on Avalonia's UI thread, calling them directly when already on it and going
 * through the dispatcher otherwise.
 */
using System;
using System.Threading.Tasks;
using Avalonia.Threading;

namespace GarraRa.Ui.Core;

public partial class UiContext : IUiContext
{
    public void RunOnUi(Action action)
    {
        // This overload posts without waiting, so off the UI thread it returns before the action
        // runs; the others wait for or hand back the result.
        if (Dispatcher.UIThread.CheckAccess())
            action();
        else
            Dispatcher.UIThread.Post(action);
    }

    public T RunOnUi<T>(Func<T> action)
    {
        if (Dispatcher.UIThread.CheckAccess()) return action();

        return Dispatcher.UIThread.Invoke(action);
    }

    public Task RunOnUiAsync(Func<Task> action)
    {
        if (Dispatcher.UIThread.CheckAccess()) return action();

        return Dispatcher.UIThread.InvokeAsync(action);
    }

    public Task<T> RunOnUiAsync<T>(Func<Task<T>> action)
    {
        if (Dispatcher.UIThread.CheckAccess()) return action();

        return Dispatcher.UIThread.InvokeAsync(action);
    }
}
