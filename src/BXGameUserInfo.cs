/// <summary>
/// Plain data holding a user's id and name, used in register responses.
/// </summary>
public class BXGameUserInfo
{
        public string uid;
        public string userName;
}
