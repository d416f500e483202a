// Stand-in for the CxHDAudioFactory COM class of the Conexant driver's CxHDAudioAPI library.
// The real class exists only on a machine with the driver installed; nothing in this program
// calls a member of it, so this stand-in has none.
namespace CxHDAudioAPILib
{
    /// <summary>
    /// Creating this always succeeds. An unregistered COM class throws on creation.
    /// </summary>
    public class CxHDAudioFactory
    {
    }
}
