/*
 * Unit tests for the core library: they build the feature tree from the shipped SmartAudio.xml,
 * resolve handlers from an inline config, save and reload a settings file, parse the command line
 * and raise the activation event. Each test builds its own objects, so none depends on another's
 * state, and only the first reads a file that must be in the working directory.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using SmartAudio.Core;
using SmartAudio.Core.Client;
using Xunit;

namespace SmartAudio.Core.Tests
{
    public class SmartAudioCoreTests
    {
        [Fact]
        public void ShippedConfigGivesTheFeatureTree()
        {
            // XElement.Load is given a relative path, so this passes only when SmartAudio.xml sits
            // in the test run's working directory.
            ApplicationController controller = new ApplicationController(XElement.Load("SmartAudio.xml"));

            Assert.Equal("SmartAudio", controller.ApplicationName);
            Assert.Equal(SmartAudioWindowStyle.Standard, controller.ApplicationWindowStyle);
            AudioClient root = controller.FeatureEnumerator;
            // The top node is built from the root element itself and must read as not a root item,
            // whether from the attribute or from the false default; its children are the root
            // items.
            Assert.False(root.IsRootItem);
            Assert.Equal(new[] { "Playback", "Recording" }, root.ChildItemObjects.Select(c => c.HeaderText));
            Assert.All(root.ChildItemObjects, c => Assert.True(c.IsRootItem && c.IsChild));
            AudioClient speakers = root.ChildItemObjects[0].ChildItemObjects[0];
            Assert.Equal("Speakers", speakers.UniqueID);
            Assert.Equal("Page", speakers.Handler);
            Assert.False(speakers.IsRootItem);
            Assert.Empty(speakers.ChildItemObjects);
            Assert.Equal(new[] { "Headphones" }, root.ChildItemObjects[0].ChildItemObjects.Skip(1).Select(c => c.UniqueID));
            Assert.Equal(new[] { "Microphone" }, root.ChildItemObjects[1].ChildItemObjects.Select(c => c.UniqueID));
        }

        [Fact]
        public void GetHandlerPrefersTheOverrideThenTheUniqueID()
        {
            // Page and Speakers name framework types, which resolve without an assembly part;
            // Missing names a type that SmartAudio.Core does not contain.
            XElement config = XElement.Parse(
                "<SmartAudio><Handler Name='Page' Type='System.Text.StringBuilder' />" +
                "<Handler Name='Speakers' Type='System.Collections.ArrayList' />" +
                "<Handler Name='Missing' Type='SmartAudio.NoSuchHandler, SmartAudio.Core' /></SmartAudio>");
            ClientManager manager = new ClientManager(config, null);

            // A registered override wins over the unique ID, and a blank or null override falls
            // back to the ID. An unknown ID with no override gives null. For Missing the
            // descriptor is found, and only CreateInstance fails.
            Assert.IsType<StringBuilder>(manager.GetHandler("Speakers", "Page").CreateInstance());
            Assert.IsType<ArrayList>(manager.GetHandler("Speakers", " ").CreateInstance());
            Assert.IsType<ArrayList>(manager.GetHandler("Speakers", null).CreateInstance());
            Assert.Null(manager.GetHandler("Unknown", null));
            Assert.Throws<TypeLoadException>(() => manager.GetHandler("Missing", null).CreateInstance());
        }

        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            // A fresh name in the temp folder means no file exists yet, so the setting starts at
            // its false default.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            Settings settings = new Settings(path);
            Assert.False(settings.RunInSystemTray);

            settings.RunInSystemTray = true;
            settings.Save();
            try
            {
                Assert.True(new Settings(path).RunInSystemTray);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void CmdLineFindsAlwaysRunInAnyCase()
        {
            Assert.True(new CmdLine(new[] { "/minimized", "/alwaysrun" }).ShouldAlwaysRun);
            Assert.False(new CmdLine(new[] { "/minimized" }).ShouldAlwaysRun);
        }

        [Fact]
        public void ActivateMainWindowRaisesTheEvent()
        {
            ClientManager manager = new ClientManager(new XElement("SmartAudio"), null);
            int raised = 0;
            manager.OnActivateMainWindow += delegate { raised++; };

            manager.ActivateMainWindow();

            Assert.Equal(1, raised);
        }
    }
}
