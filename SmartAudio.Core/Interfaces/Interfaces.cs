/*
 * Declares the contracts between the core and the window layer. ClientManager implements
 * IClientManager, AudioClient implements IClientModule, and Handler implements IHandler.
 * MainContainer implements IApplicationTitleBar and IMainWindow and raises the window delegates
 * with itself as the argument.
 */
using SmartAudio.Core.Client;

namespace SmartAudio.Core.Interfaces
{
    public delegate void ActivateMainWindowHandler();

    public delegate void CloseHandler(object window);

    public delegate void MinimizeHandler(object window);

    public delegate void TitleBarDragHandler(object window);

    public interface IActivateControl
    {
        void ActivateHandler(object control);
        void ActivateHandler();
    }

    public interface IApplicationController
    {
        SmartAudioWindowStyle ApplicationWindowStyle { get; }
        string ApplicationName { get; }
        AudioClient FeatureEnumerator { get; }
    }

    public interface IClientManager
    {
        event ActivateMainWindowHandler OnActivateMainWindow;
        /// <summary>
        /// Takes an override name first and a unique ID second. ClientManager tries them in that
        /// order.
        /// </summary>
        HandlerDescriptor GetHandler(string uniqueID, string handler);
    }

    public interface IClientModule
    {
        IClientManager ClientManager { get; set; }
    }

    public interface IHandler
    {
        int Ordinal { get; set; }
        AudioClient AudioClient { get; set; }
        string DisplayName { get; set; }
        /// <summary>
        /// MainContainer.ReInitiailize calls this with the handler's own AudioClient to refresh
        /// each page.
        /// </summary>
        bool Connect(AudioClient client);
    }

    public interface IApplicationTitleBar
    {
        event CloseHandler OnCloseWindow;
        event MinimizeHandler OnMinimizeWindow;
        event TitleBarDragHandler OnDragWindow;
    }

    public interface IMainWindow
    {
        void ReInitiailize();
        void ReactivateDefaultPage();
        void SelectPage(int page);
    }
}
