/*
 * Shows a titled message to the user, as an Information notification unless another type is given.
 */
using Avalonia.Controls.Notifications;

namespace GarraRa.Ui.Core;

public interface INotificationService
{
    public void Show(String title, String message, NotificationType type = NotificationType.Information);
}
