/*
 * Shows Avalonia toast notifications through a WindowNotificationManager, always inside
 * IUiContext.RunOnUi. The manager is passed in, looked up in a window under the name
 * NotificationManager, or created for that window at the bottom right with at most four visible
 * items. Without a window at construction, Show falls back to the desktop main window on first use
 * and keeps the manager it gets, so later calls reuse it.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Controls.Notifications;

namespace GarraRa.Ui.Core;

public class NotificationService : INotificationService
{
    private readonly IUiContext _uiContext;
    private Avalonia.Controls.Notifications.WindowNotificationManager? _manager;
    private readonly Window? _window;

    public NotificationService(WindowNotificationManager manager, IUiContext uiContext)
    {
        _manager = manager;
        _uiContext = uiContext;
    }

    public NotificationService(Window? window, IUiContext uiContext)
    {
        _window = window;
        _uiContext = uiContext;
            
        // With a null window, _manager stays null here and is resolved later in Show.
        if (window is not null)
            _manager ??= window.FindControl<WindowNotificationManager>("NotificationManager") ??
                                        new WindowNotificationManager(window)
                                        {
                                            Position = NotificationPosition.BottomRight,
                                            MaxItems = 4
                                        };
    }

    public NotificationService(IUiContext uiContext) : this((Window?)null, uiContext) { }

    /// <summary>
    /// Creates its own UiContext, so the service can be built without any dependencies supplied.
    /// </summary>
    public NotificationService()
        : this((Window?)null, new UiContext())
    {
    }

    public void Show(string title, string message, NotificationType type = NotificationType.Information)
    {
        _uiContext.RunOnUi(() =>
        {
            // The lookup runs only while no manager is stored, so a window found once is not
            // searched again.
            if (_manager is null)
            {
                // Use the _window given in the constructor if present
                var currentWindow = _window ?? (Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime lifetime
                    ? lifetime.MainWindow
                    : null);

                if (currentWindow is not null)
                {
                    _manager = currentWindow.FindControl<WindowNotificationManager>("NotificationManager") ??
                                   new WindowNotificationManager(currentWindow)
                                   {
                                       Position = NotificationPosition.BottomRight,
                                       MaxItems = 4
                                   };
                }
            }

            // If no window is available yet, _manager stays null and this notification is not
            // shown; the next call tries the lookup again.
            _manager?.Show(new Notification(title, message, type));
        });
    }
}
