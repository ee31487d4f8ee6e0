using System;
using System.Windows;

namespace WelmeVan
{
    /// <summary>
    /// Interaction logic for Efectivo.xaml
    /// </summary>
    public partial class Efectivo : Window
    {
        public Efectivo()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            RegistroEfectivo registroEfectivo = new RegistroEfectivo();
            this.Hide();
            registroEfectivo.ShowDialog();
        }

        /// <summary>
        /// Closing this window returns to Window1, as closing RegistroEfectivo returns here.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            Window1 window1 = new Window1();
            this.Hide();
            window1.ShowDialog();
        }
    }
}
