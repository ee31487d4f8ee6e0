/*
 * Registers a cash amount for the current user. The amount is entered twice and the password once,
 * each is checked, and the user must confirm before the request is sent. The connection and the
 * user data are kept in static members of ObdaRix, which are shared with other windows: subsidios
 * is rebuilt before each request, usuarioDTO receives the password, and responseRegistroEfectivo
 * keeps the result. The amount boxes undo any edit that leaves text Int32 cannot parse. A
 * successful registration, the second button or closing the window each hide this window and open
 * the next one modally.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WelmeVan
{
    /// <summary>
    /// Interaction logic for RegistroEfectivo.xaml
    /// </summary>
    public partial class RegistroEfectivo : Window
    {
        public RegistroEfectivo()
        {
            InitializeComponent();
        }

        // CenterWindowOnScreen
        void CenterWindowOnScreen()
        {
            // get the width of the screen
            double screenWidth = System.Windows.SystemParameters.PrimaryScreenWidth;

            // get the height of the screen
            double screenHeight = System.Windows.SystemParameters.PrimaryScreenHeight;

            // get the width of the window
            double windowWidth = this.Width;

            // get the height of the window
            double windowHeight = this.Height;

            // set the left property
            this.Left = (screenWidth / 2) - (windowWidth / 2);

            // set the top property
            this.Top = (screenHeight / 2) - (windowHeight / 2);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The window is centred first and then the amount box gets focus, so the user can type
            // straight away.
            CenterWindowOnScreen();
            txt_valor.Focus();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            int valor = 0;
            int confirmacion = 0;

            try
            {
                // Parse throws on empty, non-numeric or out-of-range text, and each case ends in
                // the same "Valor Invalido" message; for example, an empty confirmation box fails
                // here.
                valor = Int32.Parse(txt_valor.Text.Trim());
                confirmacion = Int32.Parse(txt_confirmacion_valor.Text.Trim());
            }
            catch (Exception)
            {
                MessageBox.Show("Valor Invalido");
                txt_valor.Focus();
                return;
            }

            if (valor >= 0)
            {
                // Both values must be equal. For example, 100 and 1000 fail here, and focus moves
                // to the confirmation box.
                if (confirmacion >= 0 && valor == confirmacion)
                {
                    // The trimmed password must have at least 6 characters.
                    if (txt_clave.Password.Trim().Length > 5)
                    {
                        MessageBoxResult result = MessageBox.Show("Va a realizar un registro de efectivo por $  " + txt_valor.Text + ", Esta seguro de realizar el registro?", "Confirmación de Registro de Efectivo", MessageBoxButton.YesNo);

                        if (result == MessageBoxResult.Yes)
                        {
                            // Reset restores the application settings to their defaults, so host
                            // and port come from the default values and not from any saved
                            // changes.
                            WelmeVan.Properties.Settings.Default.Reset();
                            ObdaRix.subsidios = new com.bridator.obdarix.Subsidios(WelmeVan.Properties.Settings.Default.host, WelmeVan.Properties.Settings.Default.port);

                            // The password is set on the shared usuarioDTO before the request,
                            // because registroEfectivo takes that object.
                            ObdaRix.usuarioDTO.setClave(txt_clave.Password.Trim());


                            // The amount is sent as the trimmed text, not as the parsed number, so
                            // "007" is sent as typed.
                            ObdaRix.responseRegistroEfectivo = ObdaRix.subsidios.registroEfectivo(txt_valor.Text.Trim(), ObdaRix.usuarioDTO);

                            // Only the response code "00" counts as success. Any other code shows
                            // the service's error text and leaves this window open.
                            if (string.Equals(ObdaRix.responseRegistroEfectivo.getResponse(), "00"))
                            {
                                MessageBox.Show("Registro de efectivo exitoso!");

                                Window1 window1 = new Window1();
                                this.Hide();
                                // ShowDialog blocks until Window1 closes, and this window stays
                                // hidden meanwhile.
                                window1.ShowDialog();
                            }
                            else
                            {
                                MessageBox.Show(ObdaRix.responseRegistroEfectivo.getError());
                            }

                        }
                        else
                        {
                            MessageBox.Show("Ha cancelado el registro de efectivo");
                        }
                    }
                    else
                    {
                        MessageBox.Show("Error ingresando la clave");
                        txt_clave.Focus();
                    }
                }
                else
                {
                    MessageBox.Show("Debe ingresar un valor válido");
                    txt_confirmacion_valor.Focus();
                }
            }
            else
            {
                MessageBox.Show("Debe ingresar un valor válido");
                txt_valor.Focus();
            }
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            Efectivo efectivo = new Efectivo();
            this.Hide();
            efectivo.ShowDialog();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Closing the window also leads back to Efectivo, the same as the second button.
            Efectivo efectivo = new Efectivo();
            this.Hide();
            efectivo.ShowDialog();
        }

        private void txt_valor_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            Int32 value = -1;
            // Only the first change is undone. For example, typing "a" after "12" gives "12a", and
            // removing 1 character at offset 2 leaves "12". Setting Text raises this event again,
            // but "12" parses, so it stops there. Clearing the box gives "" and a change with 0
            // added characters, so the box stays empty.
            if (!Int32.TryParse(tb.Text, out value))
            {
                TextChange text = e.Changes.ElementAt(0);
                int changeLenght = text.AddedLength;
                int changeOffset = text.Offset;
                tb.Text = tb.Text.Remove(changeOffset, changeLenght);
            }
        }

        private void txt_confirmacion_valor_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            Int32 value = -1;
            // Follows the same rules as the amount box.
            if (!Int32.TryParse(tb.Text, out value))
            {
                TextChange text = e.Changes.ElementAt(0);
                int changeLenght = text.AddedLength;
                int changeOffset = text.Offset;
                tb.Text = tb.Text.Remove(changeOffset, changeLenght);
            }
        }
        private void txt_clave_PasswordChanged(object sender, RoutedEventArgs e)
        {
            Int32 value = -1;
            PasswordBox tb = sender as PasswordBox;
            // Only a password that Int32 cannot parse is trimmed; an all-digit password is kept as
            // typed. Setting Password raises this event again, so it is set only when trimming
            // changes it.
            if (!Int32.TryParse(tb.Password, out value) && tb.Password != tb.Password.Trim())
            {
                tb.Password = tb.Password.Trim();
            }
        }


    }
}
