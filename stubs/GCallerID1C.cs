// Stand-in for the control's interop assembly: only what the wrapper uses; its Guid is not the control's.
namespace GCallerID1C
{
    public interface IGCallerID_ComponentEvents
    {
        void OnActivate();
        void OnClick();
        void OnCreate();
        void OnDblClick();
        void OnDestroy();
        void OnDeactivate();
        void OnKeyPress(ref short key);
        void OnPaint();
        void OnCallerID(string callDate, string callTime, string devSerialNo, string lineNo, string phoneNo, string otherInfo);
        void OnDeviceConnection(string devSerialNo);
        void OnDeviceDisconnected(string devSerialNo);
    }

    [System.Runtime.InteropServices.Guid("d62d6dd4-9275-47ae-a203-e0c09164c34f")]
    public class GCallerID_ComponentClass
    {
    }
}
