/*
 * Data holders for a user-info reply, with error number, message and user, plus a key.
 */
namespace BRARILIA
{
    public class QQUserInfo
    {
        public int errno { get; set; }
        public string errmsg { get; set; }
        public UserInfo qqUserInfo { get; set; }
    }

    public class Oauth
    {
        public string qqfm_key { get; set; }
    }
}
