// Stand-in for the fingerprint controller SDK (NETLH_E.dll and its C# wrapper), which can't be
// had here. It holds the SDK wrapper's shared connection flag; see DevicePublic.cs.
namespace CardReaderManagerBLL
{
    public static class DeviceCardReader
    {
        public static bool gDeviceConnect;
    }
}
