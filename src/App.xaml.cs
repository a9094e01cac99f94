using System.Windows;

namespace Galnonor.Domain.ClientSetting
{
    /// <summary>
    /// Lógica de interacción para App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
