// Stand-in for the maker's library Galnonor.Server.Domain.Model, which can't be had: the entities
// that the window binds and that XmlSerializer writes, with the properties that the program uses.
namespace Galnonor.Server.Domain.Model
{
    public class Configuracion
    {
        public string Server { get; set; }
        public string Help { get; set; }
        public string ServerGalnonor { get; set; }
        public string ExecutionBat { get; set; }
        public string Producto { get; set; }
    }

    public class Conexion
    {
        public string Alias { get; set; }
        public string DataBase { get; set; }
        public string DriverId { get; set; }
        public string Password { get; set; }
        public string Producto { get; set; }
        public string Server { get; set; }
        public string Usuario { get; set; }
    }

    public class Dominios
    {
        public string Id { get; set; }
        public string Dominio { get; set; }
        public string Port { get; set; }
        public string Conexion { get; set; }
        public string Tipo { get; set; }
        public string Auth { get; set; }
        public string AtributoLdap { get; set; }
        public int Version { get; set; }
    }

    public class MetaWeb
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Control { get; set; }
        public string Values { get; set; }
        public string RegExp { get; set; }
    }

    public class PruebaServicio
    {
        public string Url { get; set; }
        public string Usuario { get; set; }
        public string Contrasena { get; set; }
        public string Alias { get; set; }
        public string Motor { get; set; }
        public string CadenaConexion { get; set; }
        public string Provider { get; set; }
        public int Tipo { get; set; }
    }
}
