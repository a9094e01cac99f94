// Stand-in for the maker's library Galnonor.Server.Domain.Transversales.Helper, which can't be had.
// The maker's stored form of the XML files is not known: this one keeps them as Base64 of the
// UTF-8 text, and reads plain XML (a file that starts with '<') as it is.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Galnonor.Server.Domain.Transversales.Helper
{
    public static class FuncionesEstaticas
    {
        public static bool IS_VER_QUERY = false;

        public static string ENCRIPTA = "";

        public static string ObtenerContenido(string path)
        {
            if (!File.Exists(path))
                return "";
            string contenido = File.ReadAllText(path);
            if (contenido.TrimStart().StartsWith("<"))
                return contenido;
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(contenido));
            }
            catch (FormatException)
            {
                return contenido;
            }
        }

        public static string FijarContenido(string path)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(File.ReadAllText(path)));
        }

        public static string ObtenerIP()
        {
            return Dns.GetHostAddresses(Dns.GetHostName()).First(x => x.AddressFamily == AddressFamily.InterNetwork).ToString();
        }
    }
}
