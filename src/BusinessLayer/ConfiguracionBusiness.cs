/*
 * Loads and edits a product's XML configuration files and web.config-style settings from a WPF
 * screen, and tests the database connections and login service they describe. Each edit takes the
 * same path: the chosen file is copied to the system temp folder under its bare file name, read or
 * changed there, then copied back over the original after a timestamped backup, which also deletes
 * the temp copy. A static mutex serializes XML reads and writes. Most failures end in a message
 * box, with exception text only when FuncionesEstaticas.IS_VER_QUERY is set. Connection tests
 * depend on the ENCRIPTA flag that the "extendido" test sets.
 */
using Galnonor.Server.Domain.Transversales.Helper;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.ServiceModel.Configuration;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Configuration;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Galnonor.Domain.ClientSetting.WsGnLogin;

namespace Galnonor.Domain.ClientSetting.BusinessLayer
{
    using Galnonor.Domain.ClientSetting;
    using Galnonor.Domain.ClientSetting.Properties;
    using Galnonor.Kactus;
    using Galnonor.Server.Domain.DataAccess;
    using Galnonor.Server.Domain.Logging;
    using Galnonor.Server.Domain.Model;
    using System.Data.OracleClient;
    using System.ServiceModel;

    public class ConfiguracionBusiness
    {
        #region "attributes"

        /// <summary>
        /// Unnamed, so it only coordinates code in this process; being static, it is one lock for
        /// every instance and every file path, so a read of one file waits on a write of another. A
        /// Mutex is owned by the thread that waited on it and has to be released from that same
        /// thread.
        /// </summary>
        private static Mutex mutex = new Mutex();

        #endregion "attributes"

        #region "constructores"

        public ConfiguracionBusiness()
        { 
        }

        #endregion "constructores"

        #region "Métodos de serializacion"

        /// <summary>
        /// The XML is parsed from the text that FuncionesEstaticas.ObtenerContenido returns for the
        /// path, not from a file stream, and the result is default(T), which is null for the list
        /// types used in this class, when nothing is read.
        /// </summary>
        public static T Deserializar<T>(string pathXML)
        {
            T result = default(T);

            string contenido = FuncionesEstaticas.ObtenerContenido(pathXML);
            try
            {
                mutex.WaitOne();
                // A missing file yields default(T) rather than an exception; the finally block
                // still releases the mutex on this early return.
                if (!File.Exists(pathXML))
                    return default(T);
                XmlSerializer deserializer = new XmlSerializer(typeof(T));
                using (TextReader reader = new StringReader(contenido))
                {
                    result = (T)deserializer.Deserialize(reader);
                }
            }
            finally
            {
                mutex.ReleaseMutex();
            }
            return result;
        }

        /// <summary>
        /// The serializer is built from the object's runtime type rather than T, so a derived
        /// object is written with its own type's layout. A StreamWriter with append set to false
        /// truncates the file before writing.
        /// </summary>
        public static void Serializar<T>(string pathXML, T objeto)
        {
            try
            {
                XmlSerializer serializar = new XmlSerializer(objeto.GetType());
                mutex.WaitOne();
                using (StreamWriter streamW = new StreamWriter(pathXML, false))
                {
                    serializar.Serialize(streamW, objeto);
                }

                // A path containing web.config, in any letter case, stays as the plain XML just
                // written; any other file is passed through FuncionesEstaticas.FijarContenido and
                // the returned text replaces it, all still under the mutex.
                if (!pathXML.ToLower().Contains("web.config"))
                {
                    string contenido = FuncionesEstaticas.FijarContenido(pathXML);
                    File.WriteAllText(pathXML, contenido);
                }
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Only the exception's own message and stack trace go to the file log, together with the
        /// machine name and IP that the caller supplies.
        /// </summary>
        public static void ObtenerError(Exception ex, string nombrePC, string ip)
        {
            Logging.LoggingInFile(ex.Message, nombrePC, ip, ex.StackTrace);
        }

        #endregion "Métodos de serializacion"

        #region Métodos CONFIGURACIÓN INICIAL

        /// <summary>
        /// The checks run in this order and stop at the first failure, each with its own message:
        /// empty path, the placeholder product text "Seleccione producto", a file that does not
        /// exist after trimming, then text that does not parse as XML. A null product passes the
        /// placeholder check.
        /// </summary>
        private bool IsValidoCamposConfigInicial(string ruta, string producto)
        {
            if (string.IsNullOrEmpty(ruta))
            {
                MessageBox.Show("Campo Ruta es requerido", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            if (producto == "Seleccione producto")
            {
                MessageBox.Show("Campo Producto es requerido", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            if (!File.Exists(ruta.Trim()))
            {
                MessageBox.Show("El archivo " + ruta + " no existe.", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            if (!this.IsArchivoValido(ruta.Trim()))
            {
                MessageBox.Show("El archivo " + ruta + " no tiene un formato válido.", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Works on the temp copy that ObtenerConfiguracionInicial left under the same file name
        /// and does not make one itself; if that copy is gone, Deserializar returns null and the
        /// file written back holds only the new entry. Because CopiarArchivoRutaOriginal deletes
        /// the temp copy, each save needs a fresh load before it.
        /// </summary>
        public void GuardarConfiguracionInicial(Configuracion configuracion, string ruta)
        {
            List<Configuracion> listConfiguracion = null;
            string tempSistem = "";

            try
            {
                tempSistem = Path.GetTempPath() + Path.GetFileName(ruta.Trim());
                listConfiguracion = Deserializar<List<Configuracion>>(tempSistem);
                if (listConfiguracion != null && listConfiguracion.Count > 0)
                {
                    // Any entry for the same product is replaced, and the new entry goes to the
                    // end of the list. This match is case-sensitive, so an existing "Kactus" entry
                    // is kept alongside a new "KACTUS" one.
                    listConfiguracion.RemoveAll(x => !string.IsNullOrEmpty(x.Producto) && x.Producto.Equals(configuracion.Producto));
                    listConfiguracion.Add(configuracion);
                }
                else
                {
                    listConfiguracion = new List<Configuracion>();
                    listConfiguracion.Add(configuracion);
                }

                Serializar(tempSistem, listConfiguracion);
                CopiarArchivoRutaOriginal(ruta.Trim());
            }
            catch (Exception ex)
            {
                // Errors from reading, writing or copying back are shown here and not rethrown, so
                // the caller gets no sign that nothing was saved.
                MessageBox.Show("Se ha presentado al guardar la información." + (FuncionesEstaticas.IS_VER_QUERY ? ex.Message : ""), "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Returns null when validation fails, when the file has no entries, or when no entry
        /// matches the product; only the empty-file case shows a message. The product is matched
        /// ignoring case and the first match wins.
        /// </summary>
        public Configuracion ObtenerConfiguracionInicial(string ruta, string producto)
        {
            List<Configuracion> listConfiguracion = null;
            Configuracion config = null;
            try
            {
                if (!IsValidoCamposConfigInicial(ruta, producto))
                    return config;

                // Refreshes the temp copy from the original, replacing any earlier one;
                // GuardarConfiguracionInicial later edits this same copy.
                CopiarArchivoTempSistema(ruta.Trim());
                listConfiguracion = Deserializar<List<Configuracion>>(Path.GetTempPath() + Path.GetFileName(ruta.Trim()));
                if (listConfiguracion != null && listConfiguracion.Count > 0)
                    config = listConfiguracion.Where(x => !string.IsNullOrEmpty(x.Producto) && x.Producto.Equals(producto, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                else
                    MessageBox.Show("No hay información configurada para " + (producto.ToUpper() ?? ""), "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Se ha presentado un error al obtener la información." + (FuncionesEstaticas.IS_VER_QUERY ? ex.Message : ""), "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            return config;
        }

        /// <summary>
        /// Parses the embedded MetaWebConfig resource on every call, so each caller gets a new
        /// list; a parse failure shows a message and returns null. Callers look entries up by Name
        /// to find the Caption shown on screen, the Control kind, and the optional RegExp and
        /// ';'-separated Values.
        /// </summary>
        public List<MetaWeb> ObtenerNombreKey()
        {
            List<MetaWeb> results = null;
            try
            {
                // Going through XElement first means the resource must be well-formed XML; its
                // ToString output is what the serializer then reads.
                XElement xmlResource = XElement.Parse(Resources.MetaWebConfig);
                XmlSerializer serializer = new XmlSerializer(typeof(List<MetaWeb>));
                using (TextReader reader = new StringReader(xmlResource.ToString()))
                {
                    results = (List<MetaWeb>)serializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Se ha presentado un error al obtener la información." + (FuncionesEstaticas.IS_VER_QUERY ? ex.Message : ""), "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
            }

            return results;
        }

        /// <summary>
        /// Valid here means only that the text from ObtenerContenido parses as an XML document;
        /// none of its elements are checked. Any exception while parsing counts as invalid rather
        /// than escaping.
        /// </summary>
        public bool IsArchivoValido(string archivo)
        {
            string contenido = FuncionesEstaticas.ObtenerContenido(archivo);
            try
            {
                XDocument.Parse(contenido);
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion Métodos CONFIGURACIÓN INICIAL

        #region Métodos LLAVES CONECCION WEBCONFIG

        /// <summary>
        /// Maps the file's folder as the application root "/" and names the file itself as the
        /// config file of that root, so a file with any name opens through the web configuration
        /// system. Changes to the returned object reach disk only through its Save, which writes
        /// back to that same file.
        /// </summary>
        private System.Configuration.Configuration ObtenerLlavesWebConfig(string configPath)
        {
            FileInfo fileP = new FileInfo(configPath);
            VirtualDirectoryMapping vdm = new VirtualDirectoryMapping(fileP.DirectoryName, true, fileP.Name);
            WebConfigurationFileMap wcfm = new WebConfigurationFileMap { VirtualDirectories = { { "/", vdm } } };
            return WebConfigurationManager.OpenMappedWebConfiguration(wcfm, "/");
        }

        /// <summary>
        /// Expects the grid built by ArmarCamposDinamicos and the temp copy that it made; keys are
        /// read from that temp copy, not from the original path. Each label's text is turned back
        /// into a key through the MetaWeb captions, or used as the key itself when no caption
        /// matches. The buttons are reset to view mode before anything is saved, even if the save
        /// then fails.
        /// </summary>
        public void GuardarLlaves(string ruta, System.Windows.Controls.Button btnGuardarLlaves, System.Windows.Controls.Button btnCancelarEdicionLlaves, System.Windows.Controls.Button btnEditarLlaves, System.Windows.Controls.Grid gridResultadoBusquedaLlaves, System.Windows.Controls.Grid gridResultado, Style styleLabel, Style styleTextBox
            , string pProducto, ref System.Windows.Controls.TextBox pRutaConfigInicial, ref System.Windows.Controls.TextBox pRutaConexiones, ref System.Windows.Controls.TextBox pUrlKgnLogin)
        {
            btnGuardarLlaves.Visibility = System.Windows.Visibility.Collapsed;
            btnCancelarEdicionLlaves.Visibility = System.Windows.Visibility.Collapsed;
            btnEditarLlaves.Visibility = System.Windows.Visibility.Visible;

            try
            {
                System.Configuration.Configuration configuration = ObtenerLlavesWebConfig(Path.GetTempPath() + Path.GetFileName(ruta.Trim()));
                // Null when the file has no appSettings; then no label finds a key and only the
                // copy back and the redraw happen.
                string[] keys = configuration != null && configuration.AppSettings != null && configuration.AppSettings.Settings != null && configuration.AppSettings.Settings.AllKeys != null ? configuration.AppSettings.Settings.AllKeys : null;

                // With an empty grid nothing is saved, the temp copy stays where it is and the
                // grid is not redrawn.
                if (gridResultadoBusquedaLlaves.Children != null && gridResultadoBusquedaLlaves.Children.Count > 0)
                {
                    List<MetaWeb> response = ObtenerNombreKey();

                    foreach (var item in gridResultadoBusquedaLlaves.Children)
                    {
                        if (item is Label)
                        {
                            // Appending an empty string turns a null Content into empty text
                            // instead of throwing.
                            string lbValor = (item as Label).Content + "";
                            MetaWeb resultado = response.FirstOrDefault(n => n.Caption == lbValor);
                            if (keys != null && keys.Length > 0)
                            {
                                // Example: a label showing the caption of a MetaWeb whose Name is
                                // "X" looks up key "X" ignoring case; a label with no MetaWeb
                                // shows the raw key, so its text is already the key.
                                string key = keys.Where(x => x.Equals(resultado == null ? lbValor : resultado.Name, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                if (!string.IsNullOrEmpty(key))
                                {
                                    foreach (var item2 in gridResultadoBusquedaLlaves.Children)
                                    {
                                        // Controls are found by the key that they hold in their
                                        // Tag, dots included. Empty inputs are never saved, so a
                                        // value cannot be cleared.
                                        if (item2 is TextBox && key.Equals((item2 as TextBox).Tag) && !string.IsNullOrEmpty((item2 as TextBox).Text)
                                            && !configuration.AppSettings.Settings[key].Value.Equals((item2 as TextBox).Text.Trim()))
                                        {
                                            // Each changed value is saved at once, so the file is
                                            // written once per changed field; a field whose
                                            // trimmed text equals the stored value is skipped.
                                            configuration.AppSettings.Settings[key].Value = (item2 as TextBox).Text.Trim();
                                            configuration.Save();
                                        }
                                        if (item2 is ComboBox && key.Equals((item2 as ComboBox).Tag) && !string.IsNullOrEmpty((item2 as ComboBox).Text)
                                             && !configuration.AppSettings.Settings[key].Value.Equals((item2 as ComboBox).Text.Trim()))
                                        {
                                            // For these combo boxes Text is the selected item's
                                            // string, since their items are the plain strings
                                            // split from MetaWeb.Values.
                                            configuration.AppSettings.Settings[key].Value = (item2 as ComboBox).Text.Trim();
                                            configuration.Save();
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Backs up the original, writes the temp copy over it and removes the temp
                    // copy; the redraw that follows copies the saved original to temp again and
                    // rebuilds every field disabled.
                    CopiarArchivoRutaOriginal(ruta.Trim());

                    ArmarCamposDinamicos(ruta, btnGuardarLlaves, btnCancelarEdicionLlaves, btnEditarLlaves, gridResultadoBusquedaLlaves, gridResultado, styleLabel, styleTextBox, pProducto, ref pRutaConfigInicial, ref pRutaConexiones, ref pUrlKgnLogin);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Se ha presentado un error al guardar la información." + (FuncionesEstaticas.IS_VER_QUERY ? ex.Message : ""), "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// The temp name keeps only the file name, so two files with the same name in different
        /// folders share one temp copy and the later copy replaces the earlier. An existing copy is
        /// deleted first because File.Copy without overwrite throws when the target exists.
        /// </summary>
        private void CopiarArchivoTempSistema(string ruta)
        {
            string tempSistem = Path.GetTempPath() + Path.GetFileName(ruta);
            if (File.Exists(tempSistem))
                File.Delete(tempSistem);
            File.Copy(ruta, tempSistem);
        }

        /// <summary>
        /// The reverse of CopiarArchivoTempSistema, and it needs that temp copy: File.Copy throws
        /// when the source is missing. When the original exists it is backed up and then deleted
        /// before the temp copy takes its place.
        /// </summary>
        private void CopiarArchivoRutaOriginal(string ruta)
        {
            string tempSistem = Path.GetTempPath() + Path.GetFileName(ruta);
            if (File.Exists(ruta))
            {
                string NombreArchivo = Path.GetFileName(ruta);
                string NombreArchivoSinExtension = Path.GetFileNameWithoutExtension(ruta);

                // The backup name is built from the lowercased path. For C:\App\Web.config at
                // 14:30:05 on a given day the copy is c:\app\web.20240101143005 with no extension
                // (date only as an example). A second save in the same second keeps the first
                // backup of that second.
                string original = ruta.ToLower().Replace(NombreArchivo.ToLower(), string.Format("{0}.{1}", NombreArchivoSinExtension, DateTime.Now.ToString("yyyyMMddHHmmss")));
                if (!File.Exists(original))
                    File.Copy(ruta, original);
                // Deleting first lets the File.Copy below, which does not overwrite, succeed.
                File.Delete(ruta);
            }
            File.Copy(tempSistem, ruta);
            // With the temp copy gone, the next edit of this file has to copy the original to temp
            // again.
            if (File.Exists(tempSistem))
                File.Delete(tempSistem);
        }

        /// <summary>
        /// The same path checks as IsValidoCamposConfigInicial without the product, and on each
        /// failure the result panel is collapsed so it does not stay on screen.
        /// </summary>
        private bool IsValidoGenerarCampos(string ruta, Grid gridResultadoBusquedaLlaves, System.Windows.Controls.Grid gridResultado)
        {
            if (string.IsNullOrEmpty(ruta))
            {
                MessageBox.Show("Campo Ruta es requerido.", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
                gridResultado.Visibility = System.Windows.Visibility.Hidden;
                gridResultado.Visibility = System.Windows.Visibility.Collapsed;
                return false;
            }

            if (!File.Exists(ruta.Trim()))
            {
                MessageBox.Show("El archivo no existe.", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
                gridResultado.Visibility = System.Windows.Visibility.Hidden;
                gridResultado.Visibility = System.Windows.Visibility.Collapsed;
                return false;
            }

            if (!this.IsArchivoValido(ruta.Trim()))
            {
                MessageBox.Show("El archivo a leer no tiene un formato valido.", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
                gridResultado.Visibility = System.Windows.Visibility.Hidden;
                gridResultado.Visibility = System.Windows.Visibility.Collapsed;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the key grid from scratch for the chosen file and product: it clears the three
        /// path boxes and all grid children and rows, validates the path, refreshes the temp copy,
        /// then adds one label and one disabled input per shown appSettings key, two pairs to a
        /// row. A key with no MetaWeb entry, or whose Control is EDIT, gets a TextBox; any other
        /// Control gets a ComboBox. Along the way it fills the initial-config path, the connections
        /// path and, for KACTUS, the login service URL.
        /// </summary>
        public void ArmarCamposDinamicos(string ruta, System.Windows.Controls.Button btnGuardarLlaves, System.Windows.Controls.Button btnCancelarEdicionLlaves, System.Windows.Controls.Button btnEditarLlaves, Grid gridResultadoBusquedaLlaves, System.Windows.Controls.Grid gridResultado, Style styleLabel, Style styleTextBox, string pProducto
            , ref System.Windows.Controls.TextBox pRutaConfigInicial, ref System.Windows.Controls.TextBox pRutaConexiones, ref System.Windows.Controls.TextBox pUrlKgnLogin)
        {
            try
            {
                pRutaConfigInicial.Text = string.Empty;
                pRutaConexiones.Text = string.Empty;
                pUrlKgnLogin.Text = string.Empty;
                if (gridResultadoBusquedaLlaves.Children != null && gridResultadoBusquedaLlaves.Children.Count > 0)
                    gridResultadoBusquedaLlaves.Children.Clear();
                gridResultadoBusquedaLlaves.RowDefinitions.Clear();
                if (!IsValidoGenerarCampos(ruta, gridResultadoBusquedaLlaves, gridResultado))
                    return;

                CopiarArchivoTempSistema(ruta.Trim());

                System.Configuration.Configuration configuration = ObtenerLlavesWebConfig(Path.GetTempPath() + Path.GetFileName(ruta.Trim()));

                #region "Cargar url del servicio para el producto Kactus comentario final del archivo"

                // For KACTUS, the address of the first client endpoint whose name contains
                // WSHTTPBINDING_IGNLOGINWCF in any case goes into pUrlKgnLogin; if reading that
                // address throws, the box stays empty and the search stops.
                if (pProducto.ToUpper() == "KACTUS")
                {
                    // Toma el valor de Endpoint de la Url del servicio grabada en el config de Kactus.
                    ClientSection clientSection = configuration.GetSection("system.serviceModel/client") as ClientSection;
                    ChannelEndpointElementCollection endpointCollection = clientSection.
                       ElementInformation.Properties[String.Empty].Value as ChannelEndpointElementCollection;

                    if (clientSection != null && clientSection.Endpoints != null && clientSection.Endpoints.Count > 0)
                    {
                        foreach (ChannelEndpointElement item in endpointCollection)
                        {
                            if (item != null && item.Name != null && item.Name.ToUpper().Contains("WSHTTPBINDING_IGNLOGINWCF"))
                            {
                                try
                                {
                                    pUrlKgnLogin.Text = item.Address.OriginalString;
                                    break;
                                }
                                catch (Exception)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                #endregion "Cargar url del servicio para el producto Kactus comentario final del archivo"

                if ((configuration.AppSettings.Settings.AllKeys != null) && (configuration.AppSettings.Settings.AllKeys.Length > 0))
                {
                    int keysCount = configuration.AppSettings.Settings.AllKeys.Length;

                    // Rows are counted from all keys before any are skipped, rounding up: 5 keys
                    // give 5 / 2 = 2, plus 1 for the remainder, so 3 rows. Keys skipped below
                    // leave empty rows at the bottom.
                    int rowCount = keysCount / 2;
                    if (keysCount % 2 != 0)
                        rowCount++;

                    for (int index = 1; index <= rowCount; index++)
                    {
                        RowDefinition newRow = new RowDefinition();
                        gridResultadoBusquedaLlaves.RowDefinitions.Add(newRow);
                    }

                    // columnCount says which half of the row the next pair goes into, 1 for
                    // columns 0 and 1, 2 for columns 2 and 3, and rowS moves down after each
                    // second pair. With keys a, b and c shown, a goes to row 0 left, b to row 0
                    // right and c to row 1 left.
                    int columnCount = 1;
                    int rowS = 0;

                    List<MetaWeb> response = ObtenerNombreKey();

                    foreach (string item in configuration.AppSettings.Settings.AllKeys)
                    {
                        // Keys holding any of : ; / , are never shown, and so can never be edited
                        // from this screen.
                        if (item.Contains(":") || item.Contains(";") || item.Contains("/") || item.Contains(","))
                            continue;

                        // Each of the three products hides keys that mention the other two,
                        // matched as upper-case substrings: for SEVEN, a key such as UrlHosvital
                        // is skipped. Any other product name hides none of them.
                        if (pProducto.ToUpper() == "KACTUS" && (item.ToUpper().Contains("HOSVITAL") || item.ToUpper().Contains("SEVEN")))
                            continue;

                        if (pProducto.ToUpper() == "SEVEN" && (item.ToUpper().Contains("HOSVITAL") || item.ToUpper().Contains("KACTUS")))
                            continue;

                        if (pProducto.ToUpper() == "HOSVITAL" && (item.ToUpper().Contains("KACTUS") || item.ToUpper().Contains("SEVEN")))
                            continue;

                        // The initial-config key must match exactly, ignoring case, while any key
                        // containing RUTAXMLCONEXIONES fills the connections box; with several
                        // such keys the last one in the file wins.
                        if (item.ToUpper() == "RUTAXMLCONFIGURACIONINICIAL")
                            pRutaConfigInicial.Text = configuration.AppSettings.Settings[item].Value;

                        if (item.ToUpper().Contains("RUTAXMLCONEXIONES"))
                            pRutaConexiones.Text = configuration.AppSettings.Settings[item].Value;

                        // Looked up by exact, case-sensitive key name; a key with no MetaWeb entry
                        // is shown under its own name in a plain TextBox.
                        MetaWeb resultado = response.FirstOrDefault(n => n.Name == item);
                        // Only the first two parts of a dotted key make up the control name; for
                        // example, "a.b.c" becomes "ab". Two keys can therefore end up with the
                        // same control name, so each input keeps its key in its Tag.
                        var valor = item.Split('.');
                        string nameControl = valor.Length == 1 ? item : valor[0] + valor[1];

                        // Both inputs are created for every key, but only the one chosen below is
                        // placed on the grid.
                        Label lbField = new Label() { Name = "lb" + nameControl, Content = resultado == null ? item : resultado.Caption, Style = styleLabel, };
                        TextBox txtField = new TextBox() { Tag = item };
                        ComboBox cbxField = new ComboBox() { Tag = item };

                        if (resultado == null)
                        {
                            txtField.Name = "txt" + nameControl;
                            txtField.Width = 300;
                            txtField.Text = configuration.AppSettings.Settings[item].Value;
                            txtField.Style = styleTextBox;
                            txtField.IsEnabled = false;
                        }
                        else if (resultado.Control.ToUpper() == "EDIT")
                        {
                            txtField.Name = "txt" + nameControl;
                            txtField.Width = 300;
                            txtField.Text = configuration.AppSettings.Settings[item].Value;
                            txtField.Style = styleTextBox;
                            txtField.IsEnabled = false;
                            // The handler is attached after the stored value is set, so loading
                            // the value does not fire it; it runs only for EDIT fields that have a
                            // pattern.
                            if (!string.IsNullOrEmpty(resultado.RegExp))
                                txtField.TextChanged += validateregex;
                        }
                        else
                        {
                            cbxField.Name = "cbx" + nameControl;
                            cbxField.Width = 300;
                            cbxField.Height = 26;
                            // The choices come from splitting Values on ';'; if the stored value
                            // is not one of them, nothing is selected.
                            cbxField.ItemsSource = resultado.Values.Split(';');
                            cbxField.SelectedValue = configuration.AppSettings.Settings[item].Value;
                            cbxField.IsEnabled = false;
                        }

                        if (columnCount == 1)
                        {
                            Grid.SetColumn(lbField, 0);
                            Grid.SetRow(lbField, rowS);
                            if (resultado == null)
                                Grid.SetColumn(txtField, 1);
                            else if (resultado.Control.ToUpper() == "EDIT")
                                Grid.SetColumn(txtField, 1);
                            else
                                Grid.SetColumn(cbxField, 1);
                            if (resultado == null)
                                Grid.SetRow(txtField, rowS);
                            else if (resultado.Control.ToUpper() == "EDIT")
                                Grid.SetRow(txtField, rowS);
                            else
                                Grid.SetRow(cbxField, rowS);
                            columnCount++;
                        }
                        else if (columnCount == 2)
                        {
                            Grid.SetColumn(lbField, 2);
                            Grid.SetRow(lbField, rowS);
                            if (resultado == null)
                                Grid.SetColumn(txtField, 3);
                            else if (resultado.Control.ToUpper() == "EDIT")
                                Grid.SetColumn(txtField, 3);
                            else
                                Grid.SetColumn(cbxField, 3);
                            if (resultado == null)
                                Grid.SetRow(txtField, rowS);
                            else if (resultado.Control.ToUpper() == "EDIT")
                                Grid.SetRow(txtField, rowS);
                            else
                                Grid.SetRow(cbxField, rowS);
                            Grid.SetRow(txtField, rowS);
                            columnCount = 1;
                            rowS = rowS + 1;
                        }

                        gridResultadoBusquedaLlaves.Children.Add(lbField);
                        if (resultado == null)
                            gridResultadoBusquedaLlaves.Children.Add(txtField);
                        else if (resultado.Control.ToUpper() == "EDIT")
                            gridResultadoBusquedaLlaves.Children.Add(txtField);
                        else
                            gridResultadoBusquedaLlaves.Children.Add(cbxField);
                    }

                    // The panel is shown only after every field is added, and the buttons go back
                    // to view mode with only the edit button visible.
                    gridResultado.Visibility = System.Windows.Visibility.Visible;

                    btnGuardarLlaves.Visibility = System.Windows.Visibility.Collapsed;
                    btnCancelarEdicionLlaves.Visibility = System.Windows.Visibility.Collapsed;
                    btnEditarLlaves.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    // A file without appSettings keys leaves the grid empty and the panel
                    // collapsed, with the path boxes still cleared.
                    MessageBox.Show("No hay definicion de llaves en el archivo." + ruta, "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
                    gridResultado.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Se ha presentado un error al obtener la información." + (FuncionesEstaticas.IS_VER_QUERY ? ex.Message : ""), "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Checks only the character just typed against the key's pattern. The metadata is found
        /// by the key that the box holds in its Tag.
        /// </summary>
        protected void validateregex(object sender, RoutedEventArgs e)
        {
            // The MetaWeb list is parsed from the resource again on every text change.
            List<MetaWeb> response = ObtenerNombreKey();
            string CampoName = (sender as TextBox).Tag + "";

            MetaWeb resultado = response.FirstOrDefault(n => n.Name == CampoName);
            string cValue = (sender as TextBox).Text;

            // For text typed at the end this tests the newest character; a character inserted in
            // the middle, or pasted text, is judged by the final character alone. The message is
            // shown but the character stays in the box.
            if (!string.IsNullOrEmpty(cValue) && !Regex.IsMatch(cValue[cValue.Length - 1].ToString(), resultado.RegExp))
                MessageBox.Show("Error!, Caracter no valido en el campo: " + resultado.Caption);
        }

        #endregion Métodos LLAVES CONECCION WEBCONFIG

        #region Métodos CONEXIONES

        /// <summary>
        /// Refreshes the temp copy and reads every Conexion from it, keeping those whose product
        /// equals the given one exactly, case included. On any failure the message is shown and
        /// null is returned.
        /// </summary>
        public List<Conexion> ObtenerConexiones(string ruta, string producto)
        {
            List<Conexion> listConexion = null;
            try
            {
                CopiarArchivoTempSistema(ruta.Trim());
                listConexion = Deserializar<List<Conexion>>(Path.GetTempPath() + Path.GetFileName(ruta.Trim()));
                listConexion = listConexion.Where(x => !string.IsNullOrEmpty(x.Producto) && producto == x.Producto).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Se ha presentado un error al obtener la información." + (FuncionesEstaticas.IS_VER_QUERY ? ex.Message : ""), "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            return listConexion;
        }
        #endregion Métodos CONEXIONES

        #region Métodos DOMINIOS

        /// <summary>
        /// Reads the custom Galnonor section from a fresh temp copy and returns the domains of each
        /// Sistema whose name matches the product ignoring case. Nothing is written back, and the
        /// temp copy is left in place.
        /// </summary>
        public List<Dominios> ObtenerDominios(string ruta, string pProducto)
        {
            List<Dominios> response = new List<Dominios>();
            CopiarArchivoTempSistema(ruta.Trim());
            string tempSistem = Path.GetTempPath() + Path.GetFileName(ruta.Trim());
            System.Configuration.Configuration configuration = ObtenerLlavesWebConfig(tempSistem);
            GalnonorConfigSection dominios = configuration.GetSection("Galnonor") as GalnonorConfigSection;
            foreach (SistemaElement item in dominios.Sistemas)
            {
                if (item.Name.ToUpper() == pProducto.ToUpper())
                {
                    foreach (DomainElement dominio in item.Domains)
                    {
                        Dominios domain = new Dominios();
                        domain.Id = dominio.Id;
                        domain.Dominio = dominio.Name;
                        domain.Port = dominio.port;
                        domain.Conexion = dominio.conexion;
                        domain.Tipo = dominio.type;
                        domain.Auth = dominio.autenticacion;
                        // An empty version becomes 0 and any other text must parse as an integer:
                        // "3" gives 3, while "v3" throws, and with no catch in this method the
                        // exception reaches the caller.
                        domain.Version = dominio.version == "" ? 0 : int.Parse(dominio.version);
                        domain.AtributoLdap = dominio.atributoldap;
                        response.Add(domain);
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Adds a new element built from the domain to the Domains of each Sistema in the section,
        /// then saves the temp copy and writes it back over the original. Exceptions are not caught
        /// here.
        /// </summary>
        public void AgregarDominio(Dominios PDomain, string pRuta)
        {
            CopiarArchivoTempSistema(pRuta.Trim());
            string tempSistem = Path.GetTempPath() + Path.GetFileName(pRuta.Trim());
            System.Configuration.Configuration configuration = ObtenerLlavesWebConfig(tempSistem);
            foreach (var item in (configuration.GetSection("Galnonor") as GalnonorConfigSection).Sistemas)
            {
                DomainCollection dominios = ((SistemaElement)item).Domains;
                DomainElement dominio = new DomainElement();
                dominio.Id = PDomain.Id;
                dominio.Name = PDomain.Dominio;
                dominio.port = PDomain.Port;
                dominio.conexion = PDomain.Conexion;
                dominio.type = PDomain.Tipo;
                dominio.autenticacion = PDomain.Auth;
                dominio.atributoldap = PDomain.AtributoLdap;
                // Version is stored as text; 0 is written as "0", which ObtenerDominios reads back
                // as 0.
                dominio.version = PDomain.Version.ToString();
                dominios.Add(dominio);
            }
            configuration.Save();

            CopiarArchivoRutaOriginal(pRuta);
        }

        /// <summary>
        /// Every domain whose Id matches, in each Sistema, gets all fields of the given domain. An
        /// Id that matches nothing still leads to a save, a backup and a copy back.
        /// </summary>
        public void ActualizarDominio(Dominios PDomain, string pRuta)
        {
            CopiarArchivoTempSistema(pRuta.Trim());
            string tempSistem = Path.GetTempPath() + Path.GetFileName(pRuta.Trim());
            System.Configuration.Configuration configuration = ObtenerLlavesWebConfig(tempSistem);
            foreach (var item in (configuration.GetSection("Galnonor") as GalnonorConfigSection).Sistemas)
            {
                foreach (DomainElement dominio in ((SistemaElement)item).Domains)
                {
                    if (dominio.Id == PDomain.Id)
                    {
                        dominio.Id = PDomain.Id;
                        dominio.Name = PDomain.Dominio;
                        dominio.port = PDomain.Port;
                        dominio.conexion = PDomain.Conexion;
                        dominio.type = PDomain.Tipo;
                        dominio.autenticacion = PDomain.Auth;
                        dominio.atributoldap = PDomain.AtributoLdap;
                        dominio.version = PDomain.Version.ToString();
                    }
                }
            }
            configuration.Save();

            CopiarArchivoRutaOriginal(pRuta);
        }

        /// <summary>
        /// Removes the domain by Id from each Sistema's Domains, then saves and copies back like
        /// the other domain edits; exceptions reach the caller.
        /// </summary>
        public void EliminarDominio(Dominios PDomain, string pRuta)
        {
            CopiarArchivoTempSistema(pRuta.Trim());
            string tempSistem = Path.GetTempPath() + Path.GetFileName(pRuta.Trim());
            System.Configuration.Configuration configuration = ObtenerLlavesWebConfig(tempSistem);
            GalnonorConfigSection dominiosConfig = configuration.GetSection("Galnonor") as GalnonorConfigSection;
            foreach (var item in dominiosConfig.Sistemas)
            {
                ((SistemaElement)item).Domains.Remove(PDomain.Id);
            }
            configuration.Save();

            CopiarArchivoRutaOriginal(pRuta);
        }

        #endregion Métodos DOMINIOS

        #region "Métodos CRUD CONEXIONES"

        /// <summary>
        /// Appends without checking the alias, so adding an alias that already exists leaves two
        /// entries with it; EditarConexion and EliminarConexion then replace or remove both, since
        /// they match by alias ignoring case.
        /// </summary>
        public void AgregarConexion(Conexion conexion, string ruta)
        {
            try
            {
                CopiarArchivoTempSistema(ruta);
                string tempSistem = Path.GetTempPath() + Path.GetFileName(ruta);
                List<Conexion> listConexion = Deserializar<List<Conexion>>(tempSistem);
                if (listConexion != null && listConexion.Count > 0)
                {
                    listConexion.Add(conexion);
                }
                else
                {
                    listConexion = new List<Conexion>();
                    listConexion.Add(conexion);
                }

                Serializar(tempSistem, listConexion);
                CopiarArchivoRutaOriginal(ruta);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Se ha presentado un error al guardar la información." + (FuncionesEstaticas.IS_VER_QUERY ? ex.Message : ""), "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Every entry with the same alias, ignoring case, is removed and the new one is added at
        /// the end, so an edit moves the connection to the last position. An alias that matches
        /// nothing acts as an add.
        /// </summary>
        public void EditarConexion(Conexion conexion, string ruta)
        {
            try
            {
                CopiarArchivoTempSistema(ruta);
                string tempSistem = Path.GetTempPath() + Path.GetFileName(ruta);
                List<Conexion> listConexion = Deserializar<List<Conexion>>(tempSistem);
                if (listConexion != null && listConexion.Count > 0)
                {
                    listConexion.RemoveAll(x => x.Alias.Equals(conexion.Alias, StringComparison.OrdinalIgnoreCase));
                    listConexion.Add(conexion);
                }
                else
                {
                    listConexion = new List<Conexion>();
                    listConexion.Add(conexion);
                }

                Serializar(tempSistem, listConexion);
                CopiarArchivoRutaOriginal(ruta);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Se ha presentado un error al guardar la información." + (FuncionesEstaticas.IS_VER_QUERY ? ex.Message : ""), "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// The file is rewritten and backed up even when no alias matched.
        /// </summary>
        public void EliminarConexion(Conexion conexion, string ruta)
        {
            try
            {
                CopiarArchivoTempSistema(ruta);
                string tempSistem = Path.GetTempPath() + Path.GetFileName(ruta);
                List<Conexion> listConexion = Deserializar<List<Conexion>>(tempSistem);
                if (listConexion != null && listConexion.Count > 0)
                {
                    listConexion.RemoveAll(x => x.Alias.Equals(conexion.Alias, StringComparison.OrdinalIgnoreCase));
                }

                Serializar(tempSistem, listConexion);
                CopiarArchivoRutaOriginal(ruta);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Se ha presentado un error al procesar la información." + (FuncionesEstaticas.IS_VER_QUERY ? ex.Message : ""), "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        #endregion "Métodos CRUD CONEXIONES"

        #region METODOS PRUEBAS

        /// <summary>
        /// Builds a connection string from the connection's fields and opens it once to report
        /// success or failure in a message box. Any DriverId other than exactly
        /// System.Data.SqlClient takes the Oracle path. Only SqlException or OracleException
        /// becomes a message; other exceptions, such as those from unpacking the password or from
        /// IsEncriptaContrasena, reach the caller.
        /// </summary>
        public void ProbarConexion(Conexion conexion)
        {
            string cs = "";
            string password = conexion.Password;
            bool isConectado = false;
            string provider = conexion.DriverId;
            bool isOracle = provider != "System.Data.SqlClient";

            // An empty ENCRIPTA means the encryption setting is not known yet; until then only the
            // "extendido" alias may be tested.
            if (FuncionesEstaticas.ENCRIPTA == "" && conexion.Alias.ToLower() != "extendido")
            {
                MessageBox.Show("Primero debe probar Extendido.", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // With "S" the stored password is unpacked before use, with "SQL" or "ORA" chosen by
            // whether DriverId is exactly System.Data.SqlClient. The connection passed in keeps
            // its stored password.
            if (FuncionesEstaticas.ENCRIPTA == "S")
            {
                Comun kactusComun = new Comun();
                password = kactusComun.DesempaquetarClaveProgramasKactus(conexion.Password, true, conexion.DriverId == "System.Data.SqlClient" ? "SQL" : "ORA");
            }
            // Unless ENCRIPTA is "S", the stored password goes into the string unchanged.
            cs = ArmarCadenaConexion(isOracle, conexion.Server, conexion.DataBase, conexion.Usuario, password);

            if (!isOracle)
            {
                SqlConnection cnn = new SqlConnection(cs);
                try
                {
                    cnn.Open();
                    isConectado = true;
                    MessageBox.Show("La conexión es correcta.", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                catch (SqlException ex)
                {
                    MessageBox.Show("La conexión ha fallado. Verifique los parametros de conexión y vuelva a intentarlo." + (FuncionesEstaticas.IS_VER_QUERY ? ex.Message : ""), "Parametrización", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                finally
                {
                    if (cnn.State == ConnectionState.Open)
                        cnn.Close();
                }
            }
            // isOracle does not change between the two checks, so exactly one of the two blocks
            // runs.
            if (isOracle)
            {
                OracleConnection cnn = new OracleConnection(cs);
                try
                {
                    cnn.Open();
                    isConectado = true;
                    MessageBox.Show("La conexión es correcta.", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
                    
                }
                catch (OracleException ex)
                {
                    MessageBox.Show("La conexión ha fallado. Verifique los parametros de conexión y vuelva a intentarlo." + (FuncionesEstaticas.IS_VER_QUERY ? ex.Message : ""), "Parametrización", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                finally
                {
                    if (cnn.State == ConnectionState.Open)
                        cnn.Close();
                }
            }

            // The "extendido" test is the one that sets ENCRIPTA, which every other alias needs
            // first. It is set only when the connection above opened.
            if (isConectado && conexion.Alias.ToLower() == "extendido")
                FuncionesEstaticas.ENCRIPTA = this.IsEncriptaContrasena(cs, provider) ? "S" : "N";
        }

        /// <summary>
        /// Oracle connections have no catalog; the server value is used as the data source by
        /// itself. SQL Server strings carry the database as the initial catalog.
        /// </summary>
        public static string ArmarCadenaConexion(bool isOracle, string servidor, string baseDatos, string usuario, string password)
        {
            if (isOracle)
                return new OracleConnectionStringBuilder { DataSource = servidor, UserID = usuario, Password = password }.ConnectionString;
            return new SqlConnectionStringBuilder { DataSource = servidor, InitialCatalog = baseDatos, UserID = usuario, Password = password }.ConnectionString;
        }

        /// <summary>
        /// Reads ENC_CLAV from GN_PSEGU through the master repository and returns true only when
        /// the first row holds "S" in any case; no rows gives false. Once the repository exists its
        /// connection is closed in the finally block, but query errors are not caught and reach the
        /// caller.
        /// </summary>
        private bool IsEncriptaContrasena(string cadenaConexion, string provider)
        {
            MasterRepository masterRep = null;

            try
            {
                masterRep = new MasterRepository(new DbContexto(new DbConnectionFactory(cadenaConexion, provider)));

                QueryBuilder queryBuilder = new QueryBuilder();
                queryBuilder.QueryType = QueryTypes.Select;
                queryBuilder.AddColumn("ENC_CLAV");
                queryBuilder.AddTable("GN_PSEGU");

                // No condition is added, so if the table holds several rows the first one returned
                // decides the answer.
                var lstResult = masterRep.EjecutarSql(queryBuilder.ToString());
                if (lstResult != null && lstResult.Count > 0)
                {
                    if (lstResult[0].ENC_CLAV.Equals("S", StringComparison.OrdinalIgnoreCase))
                        return true;
                }

                return false;
            }
            finally
            {
                if (masterRep != null)
                    masterRep.CloseConnection();
            }
        }
        #endregion  METODOS PRUEBAS

        #region METODOS PRUEBA SERVICIO
        /// <summary>
        /// Checks a login against the Kactus login service: the password is treated by
        /// Comun.TratarClaveProgramasKactus with the encryption flag read from the database, then
        /// sent with the user to ProgramLogin, and the return code and message are shown. Only Tipo
        /// 1 makes the call; any other type does the preparation and shows nothing. The treated
        /// password is written back into pruebaServicio.Contrasena, so the caller's object no
        /// longer holds what was typed.
        /// </summary>
        public void ProbarServicioKactus(PruebaServicio pruebaServicio)
        {
            try
            {
                Comun kactusComun = new Comun();

                DBTOLocator lCfgBD = new DBTOLocator();
                lCfgBD.dbl_mtor = pruebaServicio.Motor;

                // Queries GN_PSEGU on the given connection; a database error lands in the catch
                // below and no service call is made.
                bool encripta = this.IsEncriptaContrasena(pruebaServicio.CadenaConexion, pruebaServicio.Provider);
                pruebaServicio.Contrasena = kactusComun.TratarClaveProgramasKactus(pruebaServicio.Contrasena, encripta , lCfgBD.dbl_mtor);

                var empresaDefault = ObtenerEmpresaDefault(pruebaServicio.Usuario, pruebaServicio.CadenaConexion, pruebaServicio.Provider);

                if (empresaDefault != null)
                {
                    int codigoEmpresa = Convert.ToInt32(empresaDefault.COD_EMPR);
                    string tipoUsuario = Convert.ToString(empresaDefault.TIP_USUA);
                }

                string cSucursalAsignada = "";
                // ProgramLogin receives these in this order: false, the user, the treated
                // password, "KMenu", the user again, this machine's IP from
                // FuncionesEstaticas.ObtenerIP and cSucursalAsignada, which is empty.
                object[] aParametros = { false, pruebaServicio.Usuario,
                        pruebaServicio.Contrasena, "KMenu", pruebaServicio.Usuario,
                         FuncionesEstaticas.ObtenerIP(), cSucursalAsignada };

                object[] aParamRetorno;
                string cMessage = "";
                int nCodigoRetorno = 0;

                EndpointAddress address = new EndpointAddress(pruebaServicio.Url);
                if (pruebaServicio.Tipo == 1) //1.Ws
                {
                    // The binding settings come from the configuration named
                    // WSHttpBinding_IGnLoginWCF in the application's config file, while the
                    // address comes from pruebaServicio.Url.
                    var wsClient = new GnLoginWCFClient(new WSHttpBinding("WSHttpBinding_IGnLoginWCF"), address);
                    nCodigoRetorno = wsClient.ProgramLogin(aParametros, out aParamRetorno, out cMessage);

                    // An empty message from the service is shown as "Login exitoso", whatever the
                    // return code.
                    MessageBox.Show("Respuesta Servicio: " + nCodigoRetorno + " Mensaje: " + (!string.IsNullOrEmpty(cMessage) ? cMessage : "Login exitoso"), "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception ex)
            {
                // Here the exception text is always shown, whatever IS_VER_QUERY says.
                MessageBox.Show("Excepción al probar el servicio: " + ex.Message, "Parametrización", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private static dynamic ObtenerEmpresaDefault(string usuario, string cadenaConexion, string provider)
        {
            List<dynamic> datos = new List<dynamic>();
            MasterRepository masterRep = null;
            try
            {
                masterRep = new MasterRepository(new DbContexto(new DbConnectionFactory(cadenaConexion, provider)));
                dynamic respuesta = null;

                QueryBuilder queryBuilder = new QueryBuilder();
                // Oracle syntax is chosen only for the exact provider name
                // System.Data.OracleClient.
                queryBuilder.IsOracle = provider == "System.Data.OracleClient";
                queryBuilder.QueryType = QueryTypes.Select;
                queryBuilder.AddColumn("GN_EMPRE.COD_EMPR");
                queryBuilder.AddColumn("GN_USUAR.TIP_USUA");
                queryBuilder.AddTable("GN_EMPRE, GN_UEMPR, GN_USUAR");
                queryBuilder.AddCondition("GN_EMPRE.cod_empr = GN_UEMPR.cod_empr");
                queryBuilder.AddCondition("GN_UEMPR.COD_USUA = GN_USUAR.cod_usua");
                queryBuilder.AddCondition("GN_USUAR.cod_usua = @usuario");
                queryBuilder.AddCondition("GN_EMPRE.EMP_DEFA LIKE 'S'");
                queryBuilder.AddSortColumn("GN_EMPRE.EMP_DEFA", SortOrder.Descending);

                datos = masterRep.EjecutarSql(queryBuilder.ToString(), new List<SqlParameter>() { new SqlParameter("@usuario", usuario) });

                if (datos != null && datos.Count > 0)
                {
                    respuesta = datos[0];
                }

                return respuesta;
            }
            finally
            {
                if (masterRep != null)
                    masterRep.CloseConnection();
            }
        }
        #endregion
    }
}
