/*
 * Tests the Dominios tab of ConfiguracionBusiness against a Web.config whose Galnonor section
 * lists the systems Kactus, with one domain, and BPM, with none. One test adds, updates and then
 * deletes a domain. Each step works on a copy of the previous step's result in its own subfolder,
 * then checks that exactly one backup was left beside the file and reads the domains back with
 * ObtenerDominios. The constructor sets AppDomain data so that WebConfigurationManager opens these
 * mapped files under Mono.
 */
using System;
using System.IO;
using System.Linq;
using Galnonor.Domain.ClientSetting.BusinessLayer;
using Galnonor.Server.Domain.Model;
using Xunit;

namespace Galnonor.Domain.ClientSetting.Tests
{
    /// <summary>
    /// The Dominios tab: the Galnonor section of a Web.config, read and written through
    /// WebConfigurationManager as the window calls it.
    /// </summary>
    public class DominiosTests : IDisposable
    {
        /// <summary>
        /// The section type names the Galnonor.Stubs assembly, so the config system loads the
        /// GalnonorConfigSection class from there. Domain 1 sets every attribute, and BPM has an
        /// empty domains element.
        /// </summary>
        private const string WebConfig = @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <configSections>
    <section name=""Galnonor"" type=""Galnonor.Server.Domain.Model.GalnonorConfigSection, Galnonor.Stubs"" />
  </configSections>
  <Galnonor>
    <sistemas>
      <sistema name=""Kactus"">
        <domains>
          <domain id=""1"" name=""uno.local"" port=""389"" conexion=""c1"" type=""LDAP"" autenticacion=""SI"" atributoldap=""uid"" version=""3"" />
        </domains>
      </sistema>
      <sistema name=""BPM"">
        <domains />
      </sistema>
    </sistemas>
  </Galnonor>
</configuration>";

        private readonly string carpeta = Path.Combine(Path.GetTempPath(), "galnonor-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// One business object serves all three steps of the test.
        /// </summary>
        private readonly ConfiguracionBusiness negocio = new ConfiguracionBusiness();

        public DominiosTests()
        {
            // Under Mono, WebConfigurationManager opens a mapped file only as a hosted application.
            AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            // The application root is the temp folder with the virtual path "/", and every test
            // folder is made under that same root.
            AppDomain.CurrentDomain.SetData(".appPath", Path.GetTempPath());
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
        }

        public void Dispose()
        {
            Directory.Delete(carpeta, true);
        }

        /// <summary>
        /// Backups are named to the second, so each save works on a Web.config of its own folder.
        /// </summary>
        private string WebConfigEn(string paso, string contenido)
        {
            // One subfolder per step, such as carpeta/agregar/web.config, so each step's backup is
            // the only other file in its folder.
            string ruta = Path.Combine(carpeta, paso, "web.config");
            Directory.CreateDirectory(Path.GetDirectoryName(ruta));
            File.WriteAllText(ruta, contenido);
            return ruta;
        }

        /// <summary>
        /// The original path holds the new file, and the old one stands beside it as web.yyyyMMddHHmmss.
        /// </summary>
        private static void AssertGuardadoConRespaldo(string ruta, string anterior)
        {
            // Single throws unless the save left exactly one other file in the folder.
            string respaldo = Directory.GetFiles(Path.GetDirectoryName(ruta)).Single(x => x != ruta);
            // Fourteen digits in yyyyMMddHHmmss form, and the $ means nothing may follow them.
            Assert.Matches(@"web\.\d{14}$", respaldo);
            Assert.Equal(anterior, File.ReadAllText(respaldo));
            // The file at the original path must have changed, so the save did rewrite it.
            Assert.NotEqual(anterior, File.ReadAllText(ruta));
        }

        [Fact]
        public void AgregarActualizarYEliminarDominio()
        {
            // Id "2" is not yet in the file, and every field differs from domain 1.
            Dominios nuevo = new Dominios { Id = "2", Dominio = "dos.local", Port = "636", Conexion = "c2", Tipo = "LDAP", Auth = "NO", AtributoLdap = "cn", Version = 5 };

            string agregado = WebConfigEn("agregar", WebConfig);
            negocio.AgregarDominio(nuevo, agregado);
            AssertGuardadoConRespaldo(agregado, WebConfig);
            // After the add, a lookup with the lower-case name "kactus" is expected to give Ids 1
            // then 2, and the BPM lookup only the new domain.
            Assert.Equal(new[] { "1", "2" }, negocio.ObtenerDominios(agregado, "kactus").Select(x => x.Id));
            Dominios leido = negocio.ObtenerDominios(agregado, "BPM").Single();
            // Every field must come back as written, with Version read from its string attribute
            // as the int 5.
            Assert.Equal(new object[] { "2", "dos.local", "636", "c2", "LDAP", "NO", "cn", 5 },
                new object[] { leido.Id, leido.Dominio, leido.Port, leido.Conexion, leido.Tipo, leido.Auth, leido.AtributoLdap, leido.Version });

            string actualizado = WebConfigEn("actualizar", File.ReadAllText(agregado));
            // Only Dominio and Version change, and Id "2" stays the key the update looks for.
            nuevo.Dominio = "otro.local";
            nuevo.Version = 6;
            negocio.ActualizarDominio(nuevo, actualizado);
            AssertGuardadoConRespaldo(actualizado, File.ReadAllText(agregado));
            // Domain 1 keeps its place and name, ahead of domain 2 with its new name.
            Assert.Equal(new[] { "uno.local", "otro.local" }, negocio.ObtenerDominios(actualizado, "Kactus").Select(x => x.Dominio));
            Assert.Equal(6, negocio.ObtenerDominios(actualizado, "BPM").Single().Version);

            string eliminado = WebConfigEn("eliminar", File.ReadAllText(actualizado));
            // The whole Dominios object is passed in, and afterwards Kactus keeps only domain 1
            // while BPM is left empty.
            negocio.EliminarDominio(nuevo, eliminado);
            AssertGuardadoConRespaldo(eliminado, File.ReadAllText(actualizado));
            Assert.Equal("1", negocio.ObtenerDominios(eliminado, "Kactus").Single().Id);
            Assert.Empty(negocio.ObtenerDominios(eliminado, "BPM"));
        }
    }
}
