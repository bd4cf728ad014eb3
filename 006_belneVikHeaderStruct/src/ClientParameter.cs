/*
 * Client context, embedded as Client in the account, login and validation-token request structs.
 */
namespace belneVik.Header.Struct
{
    public struct ClientParameter
    {
        public string ApiKey;
        public string ClientId;
        public string Language;
        public DeviceParameter Device;
        public string AppVersion;
        public string SdkVersion;
        public string Timezone;
    }
}
