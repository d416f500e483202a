/*
 * Registers a HandlerDescriptor for each Handler element under the config root, keyed by its Name.
 * GetHandler looks a feature up by its override name first and its unique ID second. The manager
 * also holds the settings object, a window-state value and an event that ActivateMainWindow
 * raises.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using SmartAudio.Core.Interfaces;

namespace SmartAudio.Core
{
    /// <summary>
    /// Holds the handlers that the config file registers, the user's settings and the window's state
    /// </summary>
    public class ClientManager : IClientManager
    {
        /// <summary>
        /// Keys compare case-sensitively. A repeated Name keeps the last element's type, and a
        /// missing Name makes the constructor throw ArgumentNullException.
        /// </summary>
        private Dictionary<string, HandlerDescriptor> _handlers = new Dictionary<string, HandlerDescriptor>();

        public event ActivateMainWindowHandler OnActivateMainWindow;

        #region ClientManager ()
        public ClientManager(XElement config, Settings settings)
        {
            // Stored as given; null is accepted.
            Settings = settings;
            foreach (XElement handler in config.Elements("Handler"))
            {
                _handlers[(string)handler.Attribute("Name")] = new HandlerDescriptor((string)handler.Attribute("Type"));
            }
        }
        #endregion

        public Settings Settings { get; private set; }

        public SmartAudioWindowState WindowState { get; set; }

        #region GetHandler ()
        /// <summary>
        /// Example: ("Speakers", "Page") returns Page's descriptor when Page is registered. If
        /// handler is null, blank or unregistered, Speakers is tried next, and null comes back if
        /// neither key is registered.
        /// </summary>
        public HandlerDescriptor GetHandler(string uniqueID, string handler)
        {
            HandlerDescriptor descriptor;
            if (string.IsNullOrWhiteSpace(handler) == false && _handlers.TryGetValue(handler, out descriptor))
            {
                return descriptor;
            }
            if (uniqueID != null && _handlers.TryGetValue(uniqueID, out descriptor))
            {
                return descriptor;
            }
            return null;
        }
        #endregion

        #region ActivateMainWindow ()
        public void ActivateMainWindow()
        {
            // With no subscriber the event is null and nothing happens.
            if (OnActivateMainWindow != null)
            {
                OnActivateMainWindow();
            }
        }
        #endregion
    }
}
