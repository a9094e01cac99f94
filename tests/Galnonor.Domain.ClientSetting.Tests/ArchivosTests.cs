/*
 * Tests that ConfiguracionBusiness writes and reads back the list files of the Configuración
 * Inicial and Conexiones tabs, and that its IsArchivoValido accepts or refuses a file. Each test
 * gets an empty folder of its own under the temp folder, made in the constructor and deleted in
 * Dispose. The round-trip tests save two Configuracion entries with Serializar, inspect the raw
 * file, then compare what Deserializar gives back field by field. The assembly attribute above the
 * namespace makes xUnit run all tests of this assembly one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Galnonor.Domain.ClientSetting.BusinessLayer;
using Galnonor.Server.Domain.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Galnonor.Domain.ClientSetting.Tests
{
    /// <summary>
    /// The files of the Configuración Inicial and Conexiones tabs, and the check in front of every
    /// tab's Obtener.
    /// </summary>
    public class ArchivosTests : IDisposable
    {
        /// <summary>
        /// A field initializer, so every test instance gets a new name: xUnit builds one instance
        /// per test, and "N" gives 32 hex digits with no hyphens.
        /// </summary>
        private readonly string carpeta = Path.Combine(Path.GetTempPath(), "galnonor-" + Guid.NewGuid().ToString("N"));

        public ArchivosTests()
        {
            Directory.CreateDirectory(carpeta);
        }

        public void Dispose()
        {
            // The delete is recursive, so any files a test wrote go with the folder.
            Directory.Delete(carpeta, true);
        }

        /// <summary>
        /// The two entries differ in every field, and the second has empty Help and ExecutionBat,
        /// so empty strings go through the round trip too.
        /// </summary>
        private static List<Configuracion> Configuraciones()
        {
            return new List<Configuracion>
            {
                new Configuracion { Producto = "Kactus", Server = "srv1", Help = "http://ayuda", ServerGalnonor = "gn1", ExecutionBat = @"c:\run.bat" },
                new Configuracion { Producto = "BPM", Server = "srv2", Help = "", ServerGalnonor = "gn2", ExecutionBat = "" }
            };
        }

        /// <summary>
        /// Configuracion shows no Equals, so each entry becomes one string of its fields joined by
        /// '|': the second entry gives "BPM|srv2||gn2|". A null field joins as empty, so these
        /// strings cannot tell null from "".
        /// </summary>
        private static string[] Texto(List<Configuracion> lista)
        {
            return lista.Select(x => string.Join("|", x.Producto, x.Server, x.Help, x.ServerGalnonor, x.ExecutionBat)).ToArray();
        }

        [Fact]
        public void SerializarGuardaCodificadoYDeserializarLoDevuelve()
        {
            string ruta = Path.Combine(carpeta, "configuracioninicial.xml");
            ConfiguracionBusiness.Serializar(ruta, Configuraciones());

            // Without a single '<', the list was not written as plain XML; the test does not fix
            // which encoding was used.
            Assert.DoesNotContain("<", File.ReadAllText(ruta));
            Assert.Equal(Texto(Configuraciones()), Texto(ConfiguracionBusiness.Deserializar<List<Configuracion>>(ruta)));
        }

        [Fact]
        public void SerializarDejaPlanoUnWebConfig()
        {
            string ruta = Path.Combine(carpeta, "web.config");
            ConfiguracionBusiness.Serializar(ruta, Configuraciones());

            // A file named web.config is written as plain XML, starting with its declaration, and
            // still reads back the same.
            Assert.StartsWith("<?xml", File.ReadAllText(ruta));
            Assert.Equal(Texto(Configuraciones()), Texto(ConfiguracionBusiness.Deserializar<List<Configuracion>>(ruta)));
        }

        [Fact]
        public void DeserializarDeUnArchivoQueNoExisteDaNull()
        {
            // A path with no file behind it gives null, not an exception.
            Assert.Null(ConfiguracionBusiness.Deserializar<List<Conexion>>(Path.Combine(carpeta, "conexiones.xml")));
        }

        [Fact]
        public void IsArchivoValidoAceptaXmlPlanoYGuardado()
        {
            string plano = Path.Combine(carpeta, "web.config");
            File.WriteAllText(plano, "<configuration><appSettings /></configuration>");
            string guardado = Path.Combine(carpeta, "conexiones.xml");
            // Written through Serializar, so this file is in the stored form, not plain XML.
            ConfiguracionBusiness.Serializar(guardado, new List<Conexion> { new Conexion { Alias = "extendido", Producto = "Kactus" } });

            ConfiguracionBusiness negocio = new ConfiguracionBusiness();
            Assert.True(negocio.IsArchivoValido(plano));
            Assert.True(negocio.IsArchivoValido(guardado));
        }

        [Fact]
        public void IsArchivoValidoRechazaUnArchivoQueNoEsXml()
        {
            string ruta = Path.Combine(carpeta, "conexiones.xml");
            // Plain text with no XML markup must be refused.
            File.WriteAllText(ruta, "Alias=extendido; Server=srv1");

            Assert.False(new ConfiguracionBusiness().IsArchivoValido(ruta));
        }
    }
}
