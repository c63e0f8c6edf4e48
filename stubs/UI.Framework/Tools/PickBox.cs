// Stand-in for the host's control picker, which the poster designer of a window would use to move
// and size controls; the plug-ins only create it.
namespace UI.Framework.Tools
{
    public class PickBox
    {
    }
}
