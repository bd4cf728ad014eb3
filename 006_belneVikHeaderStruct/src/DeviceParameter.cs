/*
 * Operating system name and version, nested in ClientParameter as Device.
 */
namespace belneVik.Header.Struct
{
    public struct DeviceParameter
    {
        public string Os;
        public string OsVersion;
    }
}
