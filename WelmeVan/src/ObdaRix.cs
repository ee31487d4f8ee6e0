using com.bridator.obdarix;
using com.bridator.obdarix.dto;

namespace WelmeVan
{
    /// <summary>
    /// The program's shared state: App keeps the logged-in user here, and RegistroEfectivo reads
    /// it and keeps its client and the last registration's answer.
    /// </summary>
    public static class ObdaRix
    {
        public static Subsidios subsidios;

        public static UsuarioDTO usuarioDTO;

        public static RegistroEfectivoResponseDTO responseRegistroEfectivo;
    }
}
