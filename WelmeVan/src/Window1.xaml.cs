using System;
using System.Windows;

namespace WelmeVan
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        public Window1()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            Efectivo efectivo = new Efectivo();
            this.Hide();
            efectivo.ShowDialog();
        }

        /// <summary>
        /// Closing Window1 ends the program. The windows passed on the way stay hidden, not
        /// closed, so the process ends here without closing them: their Closed handlers would
        /// open new windows.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            Environment.Exit(0);
        }
    }
}
