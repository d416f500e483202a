/*
 * The window style is parsed by name from the config's WindowStyle attribute.
 */
namespace SmartAudio.Core
{
    public enum SmartAudioWindowStyle
    {
        Standard,
        RegionWindow,
        LayeredWindow
    }

    public enum SmartAudioWindowState
    {
        TrayMenuOnly,
        SystemTrayAndNoMainWindow
    }
}
