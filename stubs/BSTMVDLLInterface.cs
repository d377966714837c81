// Stand-in for the host program's plug-in interface library: the contract between the host window and a sensor plug-in.
namespace BSTMVDLLInterface
{
    /// <summary>
    /// A sensor view the host loads and drives.
    /// </summary>
    public interface IMVDLLPlugin
    {
        IMVDLLPluginHost Host { get; set; }

        void ShowUI(string xmlFileName);

        string GetChipId(string xmlFileName);

        void DisposeAll();

        void LoadSensorSettings(string filename);

        void SaveSensorSettings(string filename);

        void ResizeViews();

        void SetFocus();

        void CommunicationInterfaceChanged(byte CInterface);

        void SensorInterface();
    }

    /// <summary>
    /// What a plug-in may ask of the host window.
    /// </summary>
    public interface IMVDLLPluginHost
    {
        void Register(IMVDLLPlugin plugin);

        void DisableLoadAndSaveSettingsMenuItems(bool enable);

        void LoadSaveRequired(bool required);

        void SetWindowText(string text);

        void EnableStartStreamingButton(bool enable);
    }
}
