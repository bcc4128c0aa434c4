using System.Windows;

namespace SolroRex.RalneVanDesigner.UI.RalneVanDesigner
{
    public partial class App : Application
    {
    }
}
