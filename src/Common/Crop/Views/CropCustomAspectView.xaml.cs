using System.Windows;

namespace Common.Crop.Views
{
    /// <summary>
    /// Asks for the width and height of a custom crop aspect; OK confirms it, Cancel or closing drops it.
    /// </summary>
    public partial class CropCustomAspectView : Window
    {
        public CropCustomAspectView()
        {
            InitializeComponent();
        }

        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
