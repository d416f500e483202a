/*
 * Builds one tree node from an XML element and, recursively, one child node for each direct
 * Feature element below it, in document order. The text attributes stay null when they are absent,
 * and both flags default to false.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using SmartAudio.Core.Interfaces;

namespace SmartAudio.Core.Client
{
    /// <summary>
    /// One node of the feature tree, made from a Feature element
    /// </summary>
    public class AudioClient : IClientModule
    {
        #region AudioClient ()
        public AudioClient(XElement feature)
        {
            UniqueID = (string)feature.Attribute("UniqueID");
            HeaderText = (string)feature.Attribute("HeaderText");
            Handler = (string)feature.Attribute("Handler");
            // The nullable cast turns a missing attribute into false. A present value other than
            // true, false, 1 or 0 throws a FormatException.
            IsRootItem = (bool?)feature.Attribute("IsRootItem") ?? false;
            IsChild = (bool?)feature.Attribute("IsChild") ?? false;
            ChildItemObjects = new List<AudioClient>();
            foreach (XElement child in feature.Elements("Feature"))
            {
                ChildItemObjects.Add(new AudioClient(child));
            }
        }
        #endregion

        public string UniqueID { get; private set; }

        public string HeaderText { get; private set; }

        public string Handler { get; private set; }

        public bool IsRootItem { get; private set; }

        public bool IsChild { get; private set; }

        public List<AudioClient> ChildItemObjects { get; private set; }

        public object Tag { get; set; }

        public IClientManager ClientManager { get; set; }
    }
}
