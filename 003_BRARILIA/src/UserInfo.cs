namespace BRARILIA {
	/// <summary>
	/// 登录用户的详细信息；没有代码读取它的成员，登录也未重建
	/// </summary>
	public class UserInfo {
	}
}
