/*
 * User control whose visual tree comes from its XAML markup, loaded during construction.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace GarraRa.Ui.Wizard.Finish
{
    public partial class FinishPageView : UserControl
    {
        public FinishPageView()
        {
            // Child controls exist only after this load runs.
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
