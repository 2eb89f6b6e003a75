using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.Templates;

namespace GarraRa.Ui.InfoDialog;

public partial class InfoDialogView : UserControl
{
   public InfoDialogView()
   {
      // Loads the markup; its bindings expect VersionNumber, CopyrightStatement, Components and
      // CloseCommand on DataContext.
      InitializeComponent();
   }
}
