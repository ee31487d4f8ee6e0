using com.bridator.obdarix;
using com.bridator.obdarix.dto;
using System;
using System.Windows;

namespace WelmeVan
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Logs in with the user and password given on the command line (WelmeVan.exe usuario
        /// clave) at the switch named by the settings, keeps the user in ObdaRix.usuarioDTO and
        /// opens Window1. No user, or a refused one (estado "0" or "5"), shows a message and ends
        /// the program.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            if (e.Args.Length < 2)
            {
                MessageBox.Show("Uso: WelmeVan.exe usuario clave");
                this.Shutdown();
                return;
            }

            UsuarioDTO usuarioDTO = null;

            try
            {
                WelmeVan.Properties.Settings.Default.Reset();
                // The constructor connects, so a switch that cannot be reached throws here.
                Comunes comunes = new Comunes(WelmeVan.Properties.Settings.Default.host, WelmeVan.Properties.Settings.Default.port);
                // The terminal is named by its machine name and the program by its version.
                usuarioDTO = comunes.login(e.Args[0], e.Args[1], Environment.MachineName, typeof(App).Assembly.GetName().Version.ToString());
            }
            catch (Exception)
            {
                usuarioDTO = null;
            }

            if (usuarioDTO == null)
            {
                MessageBox.Show("No se pudo iniciar sesión");
                this.Shutdown();
                return;
            }

            // Login gives estado "5" for the switch's code 50 and "0" for any other refusal or
            // no answer; a user that logs in carries the switch's own estado.
            if (string.Equals(usuarioDTO.getEstado(), "0") || string.Equals(usuarioDTO.getEstado(), "5"))
            {
                MessageBox.Show(usuarioDTO.getMensaje());
                this.Shutdown();
                return;
            }

            ObdaRix.usuarioDTO = usuarioDTO;

            Window1 window1 = new Window1();
            window1.Show();
        }
    }
}
