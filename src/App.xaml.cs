using System.Windows;

namespace _2DImageOverlay
{
    public partial class App : Application
    {
    }
}
