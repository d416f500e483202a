/*
 * A user control laid out as a header above a stacked panel. Children added to it go into that
 * panel, and Connect sets the header from the feature's HeaderText.
 */
using System.Windows;
using System.Windows.Controls;
using SmartAudio.Core.Client;
using SmartAudio.Core.Interfaces;

namespace SmartAudio.Core
{
    /// <summary>
    /// A feature's control: its header text above the controls of its child features
    /// </summary>
    public class Handler : UserControl, IHandler
    {
        TextBlock _header = new TextBlock();
        StackPanel _children = new StackPanel();

        #region Handler ()
        public Handler()
        {
            StackPanel panel = new StackPanel();
            panel.Children.Add(_header);
            panel.Children.Add(_children);
            Content = panel;
        }
        #endregion

        public int Ordinal { get; set; }

        public AudioClient AudioClient { get; set; }

        public string DisplayName { get; set; }

        #region Connect ()
        /// <summary>
        /// Only the header is set; the client is not stored in AudioClient.
        /// </summary>
        public virtual bool Connect(AudioClient client)
        {
            _header.Text = client.HeaderText;
            return true;
        }
        #endregion

        #region AddChild ()
        protected override void AddChild(object value)
        {
            // Anything that is not a UIElement throws InvalidCastException here.
            _children.Children.Add((UIElement)value);
        }
        #endregion
    }
}
