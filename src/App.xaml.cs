using System.Windows;

namespace Prod_FT1128Debugger
{
    /// <summary>
    /// The program's start: App.xaml's StartupUri opens MainWindow.
    /// </summary>
    public partial class App : Application
    {
    }
}
