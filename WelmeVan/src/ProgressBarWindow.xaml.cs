using System.Windows;

namespace WelmeVan
{
    /// <summary>
    /// Interaction logic for ProgressBarWindow.xaml
    /// </summary>
    public partial class ProgressBarWindow : Window
    {
        /// <summary>
        /// The bar is indeterminate, so it shows activity without a progress value, and the label
        /// starts empty.
        /// </summary>
        public ProgressBarWindow()
        {
            InitializeComponent();
        }
    }
}
