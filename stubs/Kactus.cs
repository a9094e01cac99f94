// Stand-in for the maker's library Galnonor.Kactus, which can't be had. The maker's packing of
// passwords is not known: this one packs a password as Base64 of its UTF-8 text.
using System;
using System.Text;

namespace Galnonor.Kactus
{
    public class Comun
    {
        public string TratarClaveProgramasKactus(string clave, bool encripta, string motor)
        {
            return encripta ? Convert.ToBase64String(Encoding.UTF8.GetBytes(clave)) : clave;
        }

        public string DesempaquetarClaveProgramasKactus(string clave, bool encripta, string motor)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(clave));
        }
    }

    public class DBTOLocator
    {
        /// <summary>The database engine: "SQL" or "ORA".</summary>
        public string dbl_mtor;
    }
}
