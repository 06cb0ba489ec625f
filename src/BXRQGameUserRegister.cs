/// <summary>
/// Register request data: channel id, device IMEI and client version.
/// </summary>
public class BXRQGameUserRegister
{
        public string channelId;
        public string imei;
        public string clientVersion;
}
