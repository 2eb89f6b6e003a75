/*
 * Runs synchronous or asynchronous work on the UI, optionally passing a result back to the caller.
 */
using System;
using System.Threading.Tasks;

namespace GarraRa.Ui.Core;

public interface IUiContext
{
    void RunOnUi(Action action);
    T RunOnUi<T>(Func<T> action);

    Task RunOnUiAsync(Func<Task> action);
    Task<T> RunOnUiAsync<T>(Func<Task<T>> action);
}
