/*
 * Reads the application's name and window style from the config's root element and builds the
 * feature tree from that same element. It holds all three for the rest of the program through
 * IApplicationController.
 */
using System;
using System.Xml.Linq;
using SmartAudio.Core.Client;
using SmartAudio.Core.Interfaces;

namespace SmartAudio.Core
{
    /// <summary>
    /// The application as the config file's root element describes it
    /// </summary>
    public class ApplicationController : IApplicationController
    {
        #region ApplicationController ()
        public ApplicationController(XElement config)
        {
            ApplicationName = (string)config.Attribute("ApplicationName");
            // Enum.Parse matches the exact name, e.g. "Standard". A missing WindowStyle attribute
            // or an unknown name throws, so construction fails.
            ApplicationWindowStyle = (SmartAudioWindowStyle)Enum.Parse(typeof(SmartAudioWindowStyle), (string)config.Attribute("WindowStyle"));
            FeatureEnumerator = new AudioClient(config);
        }
        #endregion

        public string ApplicationName { get; private set; }

        public SmartAudioWindowStyle ApplicationWindowStyle { get; private set; }

        public AudioClient FeatureEnumerator { get; private set; }
    }
}
