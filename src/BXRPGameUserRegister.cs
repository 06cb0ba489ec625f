/// <summary>
/// Register response data: return code, result text and user info.
/// </summary>
public class BXRPGameUserRegister
{
        public string returnCode;
        public string returnResult;
        public BXGameUserInfo userInfo;
}
