/*
 * Lets a user choose a product, then read and edit the keys held at a Web.config path, view and
 * edit an initial-configuration XML, maintain lists of database connections and Dominios entries,
 * and test a connection or a service call. Most handlers read values from the controls, pass them
 * to the shared ConfiguracionBusiness instance, then reset button visibility and reload the
 * affected grid from that instance. The product and the Web.config path come from command-line
 * pairs at startup, and changing the product combo replaces them, builds a new
 * ConfiguracionBusiness and resets the tabs. Two flags record whether Guardar should edit or add a
 * connection or a domain, so Nuevo or Editar has to run before Guardar. Tests run on worker
 * threads while a DispatcherTimer on the UI thread shows the elapsed time, and each worker stops
 * its own timer and hides the label through the Dispatcher.
 */
using Galnonor.Domain.ClientSetting.Properties;
using Galnonor.Domain.ClientSetting.BusinessLayer;
using Galnonor.Server.Domain.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace Galnonor.Domain.ClientSetting
{
    /// <summary>
    /// Lógica de interacción para MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        //variables de entrada
        private string[] args = Environment.GetCommandLineArgs();

        /// <summary>
        /// Default Web.config path, replaced by the -WebConfig argument. Both the constructor and
        /// the product-change handler copy it into txtRutaWebConfig.
        /// </summary>
        private string pWebConfig = @"C:/inetpub/wwwroot/Web.config";
        /// <summary>
        /// Product name passed to ConfiguracionBusiness and used as the logo's resource key.
        /// InitializeArgs replaces this initializer before the constructor reads it. Obtener maps
        /// BPM to Seven, and a combo change sets it to the selected item's content.
        /// </summary>
        private string pProducto = "SELECCIONE PRODUCTO";
        /// <summary>
        /// Business object that every read, save and test call goes through. A product change
        /// replaces it with a new instance, so nothing it holds carries over to the next product.
        /// </summary>
        private ConfiguracionBusiness configuracion;

        /// <summary>
        /// Styles looked up by resource key and handed to ArmarCamposDinamicos and GuardarLlaves
        /// for the label and text-box pairs those calls build. The "as" cast yields null if the
        /// resource is not a Style.
        /// </summary>
        private Style styleLabel;
        private Style styleTextBox;
        /// <summary>
        /// True only between Editar and the end of the edit (Guardar or Cancelar). Guardar uses it
        /// to choose EditarConexion over AgregarConexion.
        /// </summary>
        private bool isEditarConexion;
        /// <summary>
        /// Same role as isEditarConexion, for the Dominios tab: it makes Guardar call
        /// ActualizarDominio instead of AgregarDominio.
        /// </summary>
        private bool isEditarDominio;
        /// <summary>
        /// Most recent counter made by GenerarContadorTiempo. btnProbarServicio_Click stops it
        /// before starting a new test, so an older "Procesando" label stops ticking.
        /// </summary>
        private DispatcherTimer timer;
        /// <summary>
        /// Worker thread of the latest service test, kept in a field and replaced on each new test.
        /// </summary>
        private Thread hiloProbarServicioKactus;

        /// <summary>
        /// GDI call that frees the HBITMAP created by Bitmap.GetHbitmap in MostrarLogo.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// The order matters. InitializeComponent must create imagen before InitializeArgs shows
        /// the logo, and the arguments must be parsed before pWebConfig and pProducto are copied
        /// into the controls below.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            this.InitializeArgs();//Cargar valores de los parametros de entrada

            txtRutaWebConfig.Text = pWebConfig;
            cbxProductoGlobal.Text = pProducto;
            txtRutaXmlConfigInicial.Text = "";
            gridResultado.Visibility = Visibility.Hidden;
            gridResultado.Visibility = Visibility.Collapsed;
            btnGuardarLlaves.Visibility = Visibility.Collapsed;
            btnCancelarEdicionLlaves.Visibility = Visibility.Collapsed;

            // Created after InitializeArgs, which only uses resources and fields and does not need
            // the business object.
            configuracion = new ConfiguracionBusiness();

            styleLabel = FindResource("myLabel") as Style;
            styleTextBox = FindResource("myTextBox") as Style;

            //configuracion xml definicion inicial , oculta los campos
            gridCamposConfigInicial.Visibility = Visibility.Collapsed;
            btnEditarConfigInicial.Visibility = Visibility.Visible;
            btnGuardarConfigInicial.Visibility = Visibility.Collapsed;
            btnCancelarConfigInicial.Visibility = Visibility.Collapsed;

            //Configuracion xml conexiones
            txtRutaXmlConexiones.Text = "";
            btnNuevoConexiones.Visibility = Visibility.Visible;
            btnEditarConexiones.Visibility = Visibility.Collapsed;
            btnGuardarConexiones.Visibility = Visibility.Collapsed;
            btnCancelarConexiones.Visibility = Visibility.Collapsed;
            dataGridConexiones.Visibility = Visibility.Collapsed;
            GalnonorDoms.Visibility = Visibility.Collapsed;
            btnProbarConexiones.Visibility = Visibility.Collapsed;
            isEditarConexion = false;
            // Connection fields start read-only and are enabled only by Nuevo or Editar.
            HabilitarInhabilitarCampos(gridCamposConexiones, false);
            lbLoading.Visibility = Visibility.Collapsed;
            lbLoadingPruebaServicio.Visibility = Visibility.Collapsed;
            // The two route boxes are read-only for the user. The key retrieval receives them by
            // ref together with txtUrlServicio.
            txtRutaXmlConfigInicial.IsEnabled = false;
            txtRutaXmlConexiones.IsEnabled = false;
        }
        #region Configuracion basica xml
        //Inicializar valores agregados en la linea de comandos
        private void InitializeArgs()
        {
            Dictionary<string, string> argsPrincipales = new Dictionary<string, string>();
            string value;
            // Steps by two, so args[i] is the flag and args[i + 1] is its value.
            for (int i = 1; i < args.Length; i += 2)
            {
                argsPrincipales.Add(args[i], args[i + 1]);
            }

            if (argsPrincipales.TryGetValue("-Producto", out value))
            {
                pProducto = value;
            }
            else
            {
                pProducto = "Kactus";
            }

            // The logo is loaded from the product name. This happens before -WebConfig is read,
            // and neither step depends on the other.
            MostrarLogo(pProducto);
            if (argsPrincipales.TryGetValue("-WebConfig", out value))
            {
                pWebConfig = value;
            }
        }

        /// <summary>
        /// Shows the product's logo, the bitmap resource with the product's name.
        /// </summary>
        private void MostrarLogo(string producto)
        {
            // Precondition: producto must name a bitmap in Properties.Resources. GetObject returns
            // null for an unknown name, and GetHbitmap would then be called on null.
            System.Drawing.Bitmap bitMap = (System.Drawing.Bitmap)Properties.Resources.ResourceManager.GetObject(producto);
            IntPtr hBitmap = bitMap.GetHbitmap();
            // IntPtr.Zero means no palette, and Int32Rect.Empty copies the whole bitmap.
            imagen.Source = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            // The source holds its own copy: the GDI handle and the bitmap are released here.
            DeleteObject(hBitmap);
            bitMap.Dispose();
        }
        /// <summary>
        /// Refuses to run until a product other than the placeholder is chosen. It then stores the
        /// product name, with BPM mapped, and lets ArmarCamposDinamicos build the key fields in
        /// gridResultadoBusquedaLlaves and control the Guardar, Cancelar and Editar buttons.
        /// </summary>
        private void btnObtenerLlaves_Click(object sender, RoutedEventArgs e)
        {
            // ToUpper makes the placeholder check ignore case, so "Seleccione Producto" is caught
            // too.
            if (cbxProductoGlobal.Text.ToUpper() == "SELECCIONE PRODUCTO")
            {
                MessageBox.Show("Debe seleccionar producto.", "GALNONOR-SETTINGS", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            pProducto = cbxProductoGlobal.Text == "BPM" ? "Seven" : cbxProductoGlobal.Text;// CAMBIAR BPM POR SEVEN PORQUE ESTA DEFINIDO A ESTE NOMBRE EN LA CARPETA DEL XML

            // Save and cancel later repeat this call, or GuardarLlaves, with the same pProducto,
            // so they work on the product mapped here.
            configuracion.ArmarCamposDinamicos(txtRutaWebConfig.Text, btnGuardarLlaves, btnCancelarEdicionLlaves, btnEditarLlaves, gridResultadoBusquedaLlaves, gridResultado,
                styleLabel, styleTextBox, pProducto, ref txtRutaXmlConfigInicial, ref txtRutaXmlConexiones, ref txtUrlServicio);
        }

        /// <summary>
        /// Enters edit mode for the keys: shows Guardar and Cancelar, hides Editar, and enables
        /// every TextBox and ComboBox that is a direct child of the key grid. Controls nested
        /// deeper are not reached.
        /// </summary>
        private void btnEditarLlaves_Click(object sender, RoutedEventArgs e)
        {
            btnGuardarLlaves.Visibility = Visibility.Visible;
            btnCancelarEdicionLlaves.Visibility = Visibility.Visible;
            btnEditarLlaves.Visibility = Visibility.Collapsed;

            if (gridResultadoBusquedaLlaves.Children != null && gridResultadoBusquedaLlaves.Children.Count > 0)
            {
                foreach (var children in gridResultadoBusquedaLlaves.Children)
                {
                    if (children is TextBox)
                    {
                        ((TextBox)children).IsEnabled = true;
                    }
                    if (children is ComboBox)
                    {
                        ((ComboBox)children).IsEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Nothing happens unless the user answers Yes. The same controls as in Obtener are passed,
        /// so GuardarLlaves can rebuild the fields after writing.
        /// </summary>
        private void btnGuardarLlaves_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("¿ Está seguro de realizar esta operación ?", "Parametrización", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // The mapped pProducto is passed, as Obtener does, so for BPM the rebuilt keys are
                // filtered as "Seven".
                configuracion.GuardarLlaves(txtRutaWebConfig.Text, btnGuardarLlaves, btnCancelarEdicionLlaves, btnEditarLlaves, gridResultadoBusquedaLlaves, gridResultado,
                   styleLabel, styleTextBox, pProducto, ref txtRutaXmlConfigInicial, ref txtRutaXmlConexiones, ref txtUrlServicio);
            }
        }

        /// <summary>
        /// Leaves edit mode by restoring the buttons and disabling the key text boxes. It then
        /// rebuilds the fields from the Web.config path with the same call Obtener uses, so the
        /// grid shows the stored values again rather than the unsaved edits.
        /// </summary>
        private void btnCancelarEdicionLlaves_Click(object sender, RoutedEventArgs e)
        {
            btnGuardarLlaves.Visibility = Visibility.Collapsed;
            btnCancelarEdicionLlaves.Visibility = Visibility.Collapsed;
            btnEditarLlaves.Visibility = Visibility.Visible;
            if (gridResultadoBusquedaLlaves.Children != null && gridResultadoBusquedaLlaves.Children.Count > 0)
            {
                foreach (var children in gridResultadoBusquedaLlaves.Children)
                {
                    if (children is TextBox)
                    {
                        ((TextBox)children).IsEnabled = false;
                    }
                }
            }
            //actualizar antes para evitar pregunta de guardar cambios
            configuracion.ArmarCamposDinamicos(txtRutaWebConfig.Text, btnGuardarLlaves, btnCancelarEdicionLlaves, btnEditarLlaves, gridResultadoBusquedaLlaves,
                gridResultado, styleLabel, styleTextBox, pProducto, ref txtRutaXmlConfigInicial, ref txtRutaXmlConexiones, ref txtUrlServicio);
        }
        #endregion

        #region configuracion inicial xml
        /// <summary>
        /// Needs a chosen product, and otherwise sends the user to the Web Config tab. It then
        /// hides the fields and resets the buttons before loading. The combo text is passed
        /// unmapped, so BPM is sent as "BPM" here, not "Seven".
        /// </summary>
        private void btnObtenerXmlCondfigInicial_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(pProducto) || cbxProductoGlobal.Text.ToUpper() == "SELECCIONE PRODUCTO")
            {
                MessageBox.Show("Debe seleccionar producto en la pestaña Configuración Variables Web Config.", "GALNONOR-SETTINGS", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                tabItemConfigWeb.IsSelected = true;
                return;
            }
            // Hidden first, so if the load returns null the fields stay hidden.
            // ObtenerConfiguracionInicial shows them only on success.
            gridCamposConfigInicial.Visibility = Visibility.Collapsed;
            btnEditarConfigInicial.Visibility = Visibility.Visible;
            btnGuardarConfigInicial.Visibility = Visibility.Collapsed;
            btnCancelarConfigInicial.Visibility = Visibility.Collapsed;
            ObtenerConfiguracionInicial(txtRutaXmlConfigInicial.Text, cbxProductoGlobal.Text);
        }
        #endregion

        #region generales formulario
        /// <summary>
        /// Asks the business layer for the configuration at ruta for producto. On null it changes
        /// nothing. Otherwise it fills the four text boxes, shows the field grid and makes the
        /// fields read-only.
        /// </summary>
        private void ObtenerConfiguracionInicial(string ruta, string producto)
        {
            Configuracion configurations = configuracion.ObtenerConfiguracionInicial(ruta, producto);
            if (configurations != null)
            {
                txtServer.Text = configurations.Server;
                txtHelp.Text = configurations.Help;
                txtServerGalnonor.Text = configurations.ServerGalnonor;
                txtExecutionBat.Text = configurations.ExecutionBat;
                gridCamposConfigInicial.Visibility = Visibility.Visible;
                HabilitarInhabilitarCampos(gridDefCamposConfigInicial, false);
            }
        }
        /// <summary>
        /// Sets IsEnabled on each TextBox, ComboBox and PasswordBox that is a direct child of grid
        /// and leaves other controls alone. A null or empty grid is skipped. Callers that need one
        /// field to stay locked, such as txtAlias or TxtId, disable it after this call.
        /// </summary>
        private void HabilitarInhabilitarCampos(Grid grid, bool isOpcion)
        {
            if (grid != null && grid.Children != null && grid.Children.Count > 0)
            {
                foreach (var children in grid.Children)
                {
                    if (children is TextBox)
                    {
                        ((TextBox)children).IsEnabled = isOpcion;
                    }
                    else if (children is ComboBox)
                    {
                        ((ComboBox)children).IsEnabled = isOpcion;
                    }
                    else if (children is PasswordBox)
                    {
                        ((PasswordBox)children).IsEnabled = isOpcion;
                    }
                }

            }
        }
        /// <summary>
        /// Empties text and password boxes that are direct children of grid, and moves each
        /// ComboBox that has items back to index 0. A combo with no items keeps its state.
        /// </summary>
        private void LimpiarCampos(Grid grid)
        {
            if (grid != null && grid.Children != null && grid.Children.Count > 0)
            {
                foreach (var children in grid.Children)
                {
                    if (children is TextBox)
                    {
                        ((TextBox)children).Text = "";
                    }
                    else if (children is PasswordBox)
                    {
                        ((PasswordBox)children).Password = "";
                    }
                    else if (children is ComboBox && ((ComboBox)children).Items != null && ((ComboBox)children).Items.Count > 0)
                    {
                        ((ComboBox)children).SelectedIndex = 0;
                    }
                }

            }
        }
        #endregion

        #region botones configuracion xml inicial
        /// <summary>
        /// Switches the initial configuration to edit mode by swapping Editar for Guardar and
        /// Cancelar and enabling the definition fields.
        /// </summary>
        private void btnEditarConfigInicial_Click(object sender, RoutedEventArgs e)
        {
            btnEditarConfigInicial.Visibility = Visibility.Collapsed;
            btnGuardarConfigInicial.Visibility = Visibility.Visible;
            btnCancelarConfigInicial.Visibility = Visibility.Visible;
            HabilitarInhabilitarCampos(gridDefCamposConfigInicial, true);
        }

        /// <summary>
        /// Once the user confirms, builds a Configuracion from the trimmed text boxes (for example
        /// "  srv01 " becomes "srv01", and a null or empty box becomes "") and saves it to the
        /// route in txtRutaXmlConfigInicial.
        /// </summary>
        private void btnGuardarConfigInicial_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("¿ Está seguro de realizar esta operación ?", "Parametrización", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                Configuracion configurations = new Configuracion();
                configurations.Server = !string.IsNullOrEmpty(txtServer.Text) ? txtServer.Text.Trim() : "";
                configurations.Help = !string.IsNullOrEmpty(txtHelp.Text) ? txtHelp.Text.Trim() : "";
                configurations.ServerGalnonor = !string.IsNullOrEmpty(txtServerGalnonor.Text) ? txtServerGalnonor.Text.Trim() : "";
                configurations.ExecutionBat = !string.IsNullOrEmpty(txtExecutionBat.Text) ? txtExecutionBat.Text.Trim() : "";
                // The combo text is stored, the name that ObtenerConfiguracionInicial reads it by.
                configurations.Producto = cbxProductoGlobal.Text;
                //LLAMADO A LA CAPA DE LOS METODOS PARA ACTUALIZAR O CREAR EL XML
                configuracion.GuardarConfiguracionInicial(configurations, txtRutaXmlConfigInicial.Text);
                // Restores the buttons and reloads from the file, so the fields now show what the
                // save wrote.
                CancelarEdicionConfigInicial();

            }
        }

        private void btnCancelarConfigInicial_Click(object sender, RoutedEventArgs e)
        {
            CancelarEdicionConfigInicial();
        }
        /// <summary>
        /// Shared by save and cancel. It restores the view-mode buttons and reloads from the route,
        /// which replaces any unsaved text in the fields.
        /// </summary>
        private void CancelarEdicionConfigInicial()
        {
            btnEditarConfigInicial.Visibility = Visibility.Visible;
            btnGuardarConfigInicial.Visibility = Visibility.Collapsed;
            btnCancelarConfigInicial.Visibility = Visibility.Collapsed;
            // The fields go back to read-only, whether or not the reload below finds a
            // configuration.
            HabilitarInhabilitarCampos(gridDefCamposConfigInicial, false);
            ObtenerConfiguracionInicial(txtRutaXmlConfigInicial.Text, cbxProductoGlobal.Text);
        }
        #endregion

        #region botones configuracion conexiones
        /// <summary>
        /// Checks the product, then the connections file (path, existence, format), and stops at
        /// the first failure. It then loads the product's connections into the grid and shows
        /// Nuevo, Editar and Probar.
        /// </summary>
        private void btnObtenerConexiones_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(pProducto) || cbxProductoGlobal.Text.ToUpper() == "SELECCIONE PRODUCTO")
            {
                MessageBox.Show("Debe seleccionar producto en la pestaña Configuración Variables Web Config.", "GALNONOR-SETTINGS", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                tabItemConfigWeb.IsSelected = true;
                return;
            }
            if (!isValidacionGeneralConexiones())
            {
                return;
            }
            // Filtered by the combo text, not pProducto, so BPM is not mapped here.
            dataGridConexiones.ItemsSource = configuracion.ObtenerConexiones(txtRutaXmlConexiones.Text, cbxProductoGlobal.Text);
            btnNuevoConexiones.Visibility = Visibility.Visible;
            btnEditarConexiones.Visibility = Visibility.Visible;
            btnGuardarConexiones.Visibility = Visibility.Collapsed;
            btnCancelarConexiones.Visibility = Visibility.Collapsed;
            dataGridConexiones.Visibility = Visibility.Visible;
            btnProbarConexiones.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Opens empty-or-last-cleared fields for a new connection. isEditarConexion stays false,
        /// so Guardar will call AgregarConexion.
        /// </summary>
        private void btnNuevoConexiones_Click(object sender, RoutedEventArgs e)
        {
            btnNuevoConexiones.Visibility = Visibility.Collapsed;
            btnEditarConexiones.Visibility = Visibility.Collapsed;
            btnGuardarConexiones.Visibility = Visibility.Visible;
            btnCancelarConexiones.Visibility = Visibility.Visible;
            HabilitarInhabilitarCampos(gridCamposConexiones, true);
            txtAlias.Focus();
        }

        /// <summary>
        /// Asks for confirmation before validating the file. With no row selected it does nothing
        /// and shows no message. After a delete the grid is reloaded from the file.
        /// </summary>
        private void btnEliminarConexiones_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("¿ Está seguro de realizar esta operación ?", "Parametrización", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                if (!isValidacionGeneralConexiones())
                {
                    return;
                }
                if (dataGridConexiones.SelectedItem != null)
                {
                    Conexion currentConnection = (Conexion)dataGridConexiones.SelectedItem;
                    configuracion.EliminarConexion(currentConnection, txtRutaXmlConexiones.Text.Trim());
                    dataGridConexiones.ItemsSource = configuracion.ObtenerConexiones(txtRutaXmlConexiones.Text, cbxProductoGlobal.Text);
                }
            }
        }

        /// <summary>
        /// Copies the selected connection into the fields, including the global product combo,
        /// which Guardar later reads back as the Producto. Without a selection it only shows a
        /// message.
        /// </summary>
        private void btnEditarConexiones_Click(object sender, RoutedEventArgs e)
        {
            if (dataGridConexiones.SelectedItem != null)
            {
                Conexion currentConnection = (Conexion)dataGridConexiones.SelectedItem;
                txtAlias.Text = currentConnection.Alias;
                txtBaseDatos.Text = currentConnection.DataBase;
                cbxDriver.Text = currentConnection.DriverId;
                txtPassword.Password = currentConnection.Password;
                cbxProductoGlobal.Text = currentConnection.Producto;
                txtServidor.Text = currentConnection.Server;
                txtUsuario.Text = currentConnection.Usuario;

                HabilitarInhabilitarCampos(gridCamposConexiones, true);
                // Alias stays read-only during an edit, and Guardar sends it unchanged to
                // EditarConexion with the other values.
                txtAlias.IsEnabled = false;
                btnNuevoConexiones.Visibility = Visibility.Collapsed;
                btnEditarConexiones.Visibility = Visibility.Collapsed;
                btnGuardarConexiones.Visibility = Visibility.Visible;
                btnCancelarConexiones.Visibility = Visibility.Visible;
                isEditarConexion = true;
            }
            else
            {
                MessageBox.Show("Debe seleccionar una fila de la tabla", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        /// <summary>
        /// Checks the connections file in order: the path is not empty, the file exists, and
        /// ConfiguracionBusiness accepts its format. The first failure shows a message and returns
        /// false, so later checks never run on a missing file.
        /// </summary>
        private bool isValidacionGeneralConexiones()
        {
            if (string.IsNullOrEmpty(txtRutaXmlConexiones.Text))
            {
                MessageBox.Show("Campo Ruta es requerido", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            if (!System.IO.File.Exists(txtRutaXmlConexiones.Text))
            {
                MessageBox.Show("El archivo no existe en la ruta" + txtRutaXmlConexiones.Text.Trim(), "Parametrización", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            if (!configuracion.IsArchivoValido(txtRutaXmlConexiones.Text.Trim()))
            {
                MessageBox.Show("El archivo " + txtRutaXmlConexiones.Text.Trim() + " a leer no tiene un formato valido.", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Runs the file checks, then the required-field checks, then builds the Conexion, then
        /// asks for confirmation, and uses isEditarConexion to choose between edit and add.
        /// </summary>
        private void btnGuardarConexiones_Click(object sender, RoutedEventArgs e)
        {

            if (!isValidacionGeneralConexiones())
            {
                return;
            }
            // isValidacionCamposGeneral reads cbxMotorCadenaConex from the service tab, so when
            // that combo reads ORA, empty text boxes pass on this tab too.
            if (!isValidacionCamposGeneral(gridCamposConexiones))//validar campos requeridos
            {
                return;
            }

            // Text and password values are trimmed. The driver and product combo texts are used as
            // they are.
            Conexion conexion = new Conexion
            {
                Alias = txtAlias.Text.Trim(),
                DataBase = txtBaseDatos.Text.Trim(),
                DriverId = cbxDriver.Text,
                Password = txtPassword.Password.Trim(),
                Producto = cbxProductoGlobal.Text,
                Server = txtServidor.Text.Trim(),
                Usuario = txtUsuario.Text.Trim()
            };

            if (isEditarConexion)// si es una edicion
            {
                if (MessageBox.Show("¿ Está seguro de realizar esta operación ?", "Parametrización", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    configuracion.EditarConexion(conexion, txtRutaXmlConexiones.Text.Trim());
                    // CancelarEdicionConexiones runs before the reload, so its row count and the
                    // Editar and Probar visibility come from the list as it was before this save.
                    // For example, the first connection added to an empty list leaves both buttons
                    // hidden.
                    CancelarEdicionConexiones();
                    dataGridConexiones.ItemsSource = configuracion.ObtenerConexiones(txtRutaXmlConexiones.Text.Trim(), cbxProductoGlobal.Text);
                    dataGridConexiones.SelectedItem = null;
                    MessageBox.Show("Operación completada con éxito", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else
            {
                if (MessageBox.Show("¿ Está seguro de realizar esta operación ?", "Parametrización", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    configuracion.AgregarConexion(conexion, txtRutaXmlConexiones.Text.Trim());
                    CancelarEdicionConexiones();
                    dataGridConexiones.ItemsSource = configuracion.ObtenerConexiones(txtRutaXmlConexiones.Text.Trim(), cbxProductoGlobal.Text);
                    MessageBox.Show("Operación completada con éxito", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }

        private void btnCancelarConexiones_Click(object sender, RoutedEventArgs e)
        {
            CancelarEdicionConexiones();
        }

        /// <summary>
        /// Leaves connection edit mode. Editar and Probar are shown only if the grid has rows. The
        /// flag is reset, the fields are disabled, and then they are cleared.
        /// </summary>
        private void CancelarEdicionConexiones()
        {
            btnNuevoConexiones.Visibility = Visibility.Visible;
            btnEditarConexiones.Visibility = Visibility.Collapsed;
            btnProbarConexiones.Visibility = Visibility.Collapsed;
            if (dataGridConexiones.Items.Count > 0)
            {
                btnEditarConexiones.Visibility = Visibility.Visible;
                btnProbarConexiones.Visibility = Visibility.Visible;
            }
            btnGuardarConexiones.Visibility = Visibility.Collapsed;
            btnCancelarConexiones.Visibility = Visibility.Collapsed;
            isEditarConexion = false;
            HabilitarInhabilitarCampos(gridCamposConexiones, false);
            LimpiarCampos(gridCamposConexiones); //LIMPIAR CAMPOS
        }

        /// <summary>
        /// Same reset for the Dominios tab. Editar and Eliminar are shown only if GalnonorDoms has
        /// rows, and the domain fields are disabled and cleared.
        /// </summary>
        private void CancelarEdicionDominios()
        {
            btnNuevoDominios.Visibility = Visibility.Visible;
            btnEditarDominios.Visibility = Visibility.Collapsed;
            if (GalnonorDoms.Items.Count > 0)
            {
                btnEditarDominios.Visibility = Visibility.Visible;
                btnEliminarDominios.Visibility = Visibility.Visible;
            }
            btnNuevoDominios.Visibility = Visibility.Visible;
            btnGuardarDominios.Visibility = Visibility.Collapsed;
            btnCancelarDominios.Visibility = Visibility.Collapsed;
            isEditarDominio = false;
            HabilitarInhabilitarCampos(gridCamposDominios, false);
            LimpiarCampos(gridCamposDominios); //LIMPIAR CAMPOS
        }
        #endregion

        /// <summary>
        /// Copies the selected connection into the service-test fields. The engine is set to ORA
        /// only when DriverId is exactly "System.Data.OracleClient", and to SQL for every other
        /// value. The connection test then starts on a worker thread.
        /// </summary>
        private void btnProbarConexiones_Click(object sender, RoutedEventArgs e)
        {
            if (dataGridConexiones.SelectedItem != null)
            {
                Conexion conexion = (Conexion)dataGridConexiones.SelectedItem;
                txtUsuarioServicio.Text = conexion.Usuario;
                txtContraServicio.Password = conexion.Password;
                txtDataSourceCadenaConex.Text = conexion.Server;
                txtAliasCadenaConex.Text = conexion.Alias;
                txtInitialCatalogCadenaConex.Text = conexion.DataBase;
                txtUserIdCadenaConex.Text = conexion.Usuario;
                txtPasswordCadenaConex.Password = conexion.Password;
                cbxMotorCadenaConex.Text = conexion.DriverId == "System.Data.OracleClient" ? "ORA" : "SQL";
                // The counter is started before the thread, which stops that same counter when the
                // test ends. Its label first appears on the first tick, one second later.
                DispatcherTimer contador = GenerarContadorTiempo(lbLoading);
                //LLAMADO A LA PRUEBA DE LAS CONEXIONES
                Thread threadConexion = new Thread(() => ProbarConexion(conexion, contador));
                // The lambda holds the Conexion object itself, so clearing the selection on the
                // next line does not affect the test. A new Thread is a foreground thread by
                // default, so the process stays alive until the test returns.
                threadConexion.Start();
                dataGridConexiones.SelectedItem = null;
            }
            else
            {
                MessageBox.Show("Debe seleccionar una fila de la tabla.", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It waits for the business test, then stops the counter. The
        /// label is hidden through BeginInvoke because WPF controls may only be changed on the
        /// thread that owns them.
        /// </summary>
        private void ProbarConexion(Conexion conexion, DispatcherTimer contador)
        {
            configuracion.ProbarConexion(conexion);
            contador.Stop();
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate
            {//OCULTAR MENSAJE 
                lbLoading.Visibility = Visibility.Collapsed;
            }), null);
        }

        /// <summary>
        /// CONTADOR PARA EL TIEMPO DE RESPUESTA DE BD
        /// </summary>
        private DispatcherTimer GenerarContadorTiempo(Label label)
        {
            // Locals captured by the tick delegate, so each counter counts from 00:00 on its own.
            // After 61 ticks: tick 60 raises segundos to 60, which rolls over to minutos 1 and
            // segundos 0 and shows "01:00", and tick 61 shows "01:01". PadLeft only pads, so
            // minute 100 shows as "100".
            int minutos = 0;
            int segundos = 0;

            // This DispatcherTimer constructor starts the timer at once and ticks on the UI thread
            // every second. Each call replaces the timer field and returns the new timer, which
            // the test that started it stops.
            timer = new DispatcherTimer(
                    new TimeSpan(0, 0, 1),
                    DispatcherPriority.Normal,
                    delegate
                    {
                        segundos++;
                        if (segundos == 60)
                        {
                            minutos++;
                            segundos = 0;
                        }
                        // Set on every tick, so the label appears about one second after the test
                        // starts.
                        label.Visibility = Visibility.Visible;
                        label.Content = "Procesando, tiempo transcurrido " + minutos.ToString().PadLeft(2, '0') + ":" + segundos.ToString().PadLeft(2, '0');

                    }, Dispatcher);
            return timer;
        }
        /// <summary>
        /// PROBAR LLAMADO A QRYKACTUS
        /// </summary>
        private void btnProbarServicio_Click(object sender, RoutedEventArgs e)
        {
            if (timer != null)//VALIDA QUE SI EXISTE HILO ANTERIOR, SE DETENGA PARA EVITAR QUE EL MENSAJE DE PROCESANDO SE QUEDE ABIERTO
            {
                timer.Stop();
            }
            // The service grid is checked first, and the connection-string grid only if it passes.
            // Either failure stops before any thread or counter is created.
            if (!isValidacionCamposGeneral(gridCamposServicio) || !isValidacionCamposGeneral(gridCamposCadenaConex))//validar campos requeridos
            {
                return;
            }

            // tipo is 1 when rbGnLogin is checked and 0 otherwise. Comparing with true treats an
            // unset (null) IsChecked as not checked.
            int tipo = 0;
            if (rbGnLogin.IsChecked == true)
            {
                tipo = 1;
            }
            // Any engine other than SQL gets an Oracle string, which omits the initial catalog.
            // That is why isValidacionCamposGeneral never requires Initial Catalog.
            string cadenaConex = ConfiguracionBusiness.ArmarCadenaConexion(cbxMotorCadenaConex.Text != "SQL", txtDataSourceCadenaConex.Text.Trim(), txtInitialCatalogCadenaConex.Text.Trim(), txtUserIdCadenaConex.Text.Trim(), txtPasswordCadenaConex.Password.Trim());
            // Provider follows the engine text: "ORA" gives System.Data.OracleClient, "SQL" gives
            // System.Data.SqlClient, and any other text gives "".
            PruebaServicio pruebaServicio = new PruebaServicio
            {
                Url = txtUrlServicio.Text.Trim(),
                Usuario = txtUsuarioServicio.Text.Trim(),
                Contrasena = txtContraServicio.Password.Trim(),
                Tipo = tipo,
                Alias = txtAliasCadenaConex.Text.Trim(),
                Motor = cbxMotorCadenaConex.Text,
                CadenaConexion = cadenaConex,
                Provider = cbxMotorCadenaConex.Text == "ORA" ? "System.Data.OracleClient" : cbxMotorCadenaConex.Text == "SQL" ? "System.Data.SqlClient" : ""
            };

            // The counter starts before the thread because the thread stops this same counter when
            // it ends. The thread is kept in hiloProbarServicioKactus.
            DispatcherTimer contador = GenerarContadorTiempo(lbLoadingPruebaServicio);
            //LLAMADO A LA PRUEBA LLAMADO QRYKACTUS
            hiloProbarServicioKactus = new Thread(() => ProbarServicioKactus(pruebaServicio, contador));
            hiloProbarServicioKactus.Start();
        }
        /// <summary>
        /// Runs on the worker thread, following the same steps as ProbarConexion: the business
        /// call, then stopping the counter, then hiding lbLoadingPruebaServicio on the UI thread.
        /// </summary>
        private void ProbarServicioKactus(PruebaServicio pruebaServicio, DispatcherTimer contador)
        {
            configuracion.ProbarServicioKactus(pruebaServicio);
            contador.Stop();
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate
            {//OCULTAR MENSAJE 
                lbLoadingPruebaServicio.Visibility = Visibility.Collapsed;
            }), null);
        }
        #region Dominio

        /// <summary>
        /// Walks the direct children of grid in order and stops at the first empty required
        /// control. It names that control by its Tag, focuses it and returns false. For example,
        /// with the engine set to ORA an empty user text box passes, but an empty PasswordBox still
        /// fails. Text boxes reaching the Tag test need a non-null Tag.
        /// </summary>
        private bool isValidacionCamposGeneral(Grid grid)
        {
            if (grid != null && grid.Children != null && grid.Children.Count > 0)
            {
                foreach (var children in grid.Children)
                {
                    if (children is TextBox && string.IsNullOrEmpty(((TextBox)children).Text) && cbxMotorCadenaConex.Text != "ORA" && !((TextBox)children).Tag.Equals("Initial Catalog"))
                    {
                        MessageBox.Show("Campo " + ((TextBox)children).Tag + " es requerido.", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        ((TextBox)children).Focus();
                        return false;
                    }
                    else if (children is ComboBox && ((ComboBox)children).Text == "Seleccione . . .")
                    {
                        MessageBox.Show("Campo " + ((ComboBox)children).Tag + " es requerido.", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        ((ComboBox)children).Focus();
                        return false;
                    }
                    else if (children is PasswordBox && string.IsNullOrEmpty(((PasswordBox)children).Password))
                    {
                        MessageBox.Show("Campo " + ((PasswordBox)children).Tag + " es requerido.", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        ((PasswordBox)children).Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Resets the window for the newly chosen product in much the same way the constructor
        /// does, and also clears the service-test fields. It hides four tabs for SelfService and
        /// shows them otherwise, stores the item's content as pProducto and shows its logo.
        /// </summary>
        private void cbxProductoGlobal_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //ASIGNAR PRODUCTO SELECCIONADO
            if (txtRutaWebConfig==null)
            {
                return;
            }

            txtRutaWebConfig.Text = pWebConfig;
            txtRutaXmlConfigInicial.Text =  "";
            gridResultado.Visibility = Visibility.Hidden;
            gridResultado.Visibility = Visibility.Collapsed;
            btnGuardarLlaves.Visibility = Visibility.Collapsed;
            btnCancelarEdicionLlaves.Visibility = Visibility.Collapsed;

            // A new business instance per product, so nothing from the previous product is reused.
            configuracion = new ConfiguracionBusiness();

            styleLabel = FindResource("myLabel") as Style;
            styleTextBox = FindResource("myTextBox") as Style;

            //configuracion xml definicion inicial , oculta los campos
            gridCamposConfigInicial.Visibility = Visibility.Collapsed;
            btnEditarConfigInicial.Visibility = Visibility.Visible;
            btnGuardarConfigInicial.Visibility = Visibility.Collapsed;
            btnCancelarConfigInicial.Visibility = Visibility.Collapsed;

            //Configuracion xml conexiones
            txtRutaXmlConexiones.Text = "" ;
            btnNuevoConexiones.Visibility = Visibility.Visible;
            btnEditarConexiones.Visibility = Visibility.Collapsed;
            btnGuardarConexiones.Visibility = Visibility.Collapsed;
            btnCancelarConexiones.Visibility = Visibility.Collapsed;
            dataGridConexiones.Visibility = Visibility.Collapsed;
            GalnonorDoms.Visibility = Visibility.Collapsed;
            btnProbarConexiones.Visibility = Visibility.Collapsed;
            isEditarConexion = false;
            HabilitarInhabilitarCampos(gridCamposConexiones, false);
            lbLoading.Visibility = Visibility.Collapsed;
            lbLoadingPruebaServicio.Visibility = Visibility.Collapsed;
            txtRutaXmlConfigInicial.IsEnabled = false;
            txtRutaXmlConexiones.IsEnabled = false;
            txtUrlServicio.IsEnabled = true;

            //LIMPIAR CAMPOS DE LA PESTAÑA PROBAR SERVICIO
            txtUrlServicio.Text = string.Empty;
            txtUsuarioServicio.Text = string.Empty;
            txtContraServicio.Password = string.Empty;
            txtDataSourceCadenaConex.Text = string.Empty;
            txtInitialCatalogCadenaConex.Text = string.Empty;
            txtAliasCadenaConex.Text = string.Empty;
            
            // SelfService hides the configuration, connection, service and Dominios tabs; the
            // other products show them.
            if (((ComboBoxItem)cbxProductoGlobal.SelectedItem).Content.ToString().ToLower() == "selfservice")
            {
                TabConfigInicial.Visibility = Visibility.Hidden;
                TabConexiones.Visibility = Visibility.Hidden;
                TabLogin.Visibility = Visibility.Hidden;
                TabGalnonor.Visibility= Visibility.Hidden;
            }
            else
            {
                TabConfigInicial.Visibility = Visibility.Visible;
                TabConexiones.Visibility = Visibility.Visible;
                TabLogin.Visibility = Visibility.Visible;
                TabGalnonor.Visibility = Visibility.Visible;
            }
            // The raw content is stored here with no BPM mapping. That mapping happens only in
            // btnObtenerLlaves_Click.
            pProducto = ((ComboBoxItem)cbxProductoGlobal.SelectedItem).Content.ToString();

            MostrarLogo(pProducto);
           
        }
        #endregion

        #region Dominios

        /// <summary>
        /// Opens the domain fields for a new entry. isEditarDominio stays false, so Guardar calls
        /// AgregarDominio.
        /// </summary>
        private void btnNuevoDominios_Click(object sender, RoutedEventArgs e)
        {
            btnNuevoDominios.Visibility = Visibility.Collapsed;
            btnEditarDominios.Visibility = Visibility.Collapsed;
            btnGuardarDominios.Visibility = Visibility.Visible;
            btnCancelarDominios.Visibility = Visibility.Visible;
            HabilitarInhabilitarCampos(gridCamposDominios, true);
            TxtId.Focus();
        }

        /// <summary>
        /// Builds a Dominios entry from the trimmed fields and, once confirmed, updates or adds it
        /// in the Web.config at txtRutaWebConfig. The list is then reloaded for the current combo
        /// product.
        /// </summary>
        private void btnGuardarDominios_Click(object sender, RoutedEventArgs e)
        {
            int version;
            // A version that does not parse falls back to 3: "2" gives 2, while "" or "v2" gives
            // 3.
            version = int.TryParse(TxtVersion.Text, out version) ? version : 3;
            Dominios dominio = new Dominios
            {
                Id = TxtId.Text.Trim(),
                Dominio = TxtDominio.Text.Trim(),
                Port = TxtPuerto.Text.Trim(),
                Conexion = TxtConexion.Text.Trim(),
                Tipo = cbxTipoAuth.Text.Trim(),
                Auth = cbxAuth.Text.Trim(),
                Version = version,
                AtributoLdap = TxtAtributoLDAP.Text.Trim()
            };

            if (isEditarDominio)
            {//si es editar 
                if (MessageBox.Show("¿ Está seguro de realizar esta operación ?", "Parametrización", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    configuracion.ActualizarDominio(dominio, txtRutaWebConfig.Text.Trim());
                    // As with connections, the reset runs before the reload, so button visibility
                    // reflects the previous list.
                    CancelarEdicionDominios();
                    GalnonorDoms.ItemsSource = configuracion.ObtenerDominios(txtRutaWebConfig.Text.Trim(), cbxProductoGlobal.Text.Trim());
                    GalnonorDoms.SelectedItem = null;
                    MessageBox.Show("Operación completada con éxito", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

            }
            else
            {
                if (MessageBox.Show("¿ Está seguro de realizar esta operación ?", "Parametrización", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    configuracion.AgregarDominio(dominio, txtRutaWebConfig.Text.Trim());
                    CancelarEdicionDominios();
                    GalnonorDoms.ItemsSource = configuracion.ObtenerDominios(txtRutaWebConfig.Text.Trim(), cbxProductoGlobal.Text.Trim());
                    MessageBox.Show("Operación completada con éxito", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                }
            }
        }

        /// <summary>
        /// Copies the selected domain into the fields and locks TxtId. Guardar then sends the Id
        /// unchanged to ActualizarDominio.
        /// </summary>
        private void btnEditarDominios_Click(object sender, RoutedEventArgs e)
        {
            if (GalnonorDoms.SelectedItem != null)
            {
                Dominios currentDomain = (Dominios)GalnonorDoms.SelectedItem;
                TxtId.Text = currentDomain.Id;
                TxtDominio.Text = currentDomain.Dominio;
                TxtPuerto.Text = currentDomain.Port;
                TxtConexion.Text = currentDomain.Conexion;
                cbxTipoAuth.Text = currentDomain.Tipo;
                cbxAuth.Text = currentDomain.Auth;
                TxtVersion.Text = currentDomain.Version.ToString();
                TxtAtributoLDAP.Text = currentDomain.AtributoLdap;
                HabilitarInhabilitarCampos(gridCamposDominios, true);
                TxtId.IsEnabled = false;
                btnNuevoDominios.Visibility = Visibility.Collapsed;
                btnEditarDominios.Visibility = Visibility.Collapsed;
                btnGuardarDominios.Visibility = Visibility.Visible;
                btnCancelarDominios.Visibility = Visibility.Visible;
                isEditarDominio = true;
            }
            else
            {
                MessageBox.Show("Debe seleccionar una fila de la tabla", "Parametrización", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Loads the product's domains from the Web.config path and shows the list, hiding Editar,
        /// Guardar and Eliminar before the check below.
        /// </summary>
        private void btnCargarDominios_Click(object sender, RoutedEventArgs e)
        {
            GalnonorDoms.ItemsSource = configuracion.ObtenerDominios(txtRutaWebConfig.Text, cbxProductoGlobal.Text);
            GalnonorDoms.Visibility = Visibility.Visible;

            btnEditarDominios.Visibility = Visibility.Collapsed;
            btnGuardarDominios.Visibility = Visibility.Collapsed;
            btnEliminarDominios.Visibility = Visibility.Collapsed;
            // Editar and Eliminar are shown only when the loaded list has rows; Guardar waits for
            // Nuevo or Editar.
            if (GalnonorDoms.Items.Count > 0)
            {
                btnEditarDominios.Visibility = Visibility.Visible;
                btnEliminarDominios.Visibility = Visibility.Visible;
            }
        }

        private void btnCancelarDominios_Click(object sender, RoutedEventArgs e)
        {
            CancelarEdicionDominios();
        }

        /// <summary>
        /// Asks for confirmation first. Without a selection it does nothing. After a delete it
        /// reloads the list, but the button visibility is left as it was.
        /// </summary>
        private void btnEliminarDominios_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("¿ Está seguro de realizar esta operación ?", "Parametrización", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                if (GalnonorDoms.SelectedItem != null)
                {
                    Dominios currentDomain = (Dominios)GalnonorDoms.SelectedItem;
                    configuracion.EliminarDominio(currentDomain, txtRutaWebConfig.Text.Trim());
                    GalnonorDoms.ItemsSource = configuracion.ObtenerDominios(txtRutaWebConfig.Text.Trim(), cbxProductoGlobal.Text.Trim());
                }
            }
        }

        private void cbxTipoAuth_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
          
        }

        private void cbxAuth_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        #endregion
    }
}
