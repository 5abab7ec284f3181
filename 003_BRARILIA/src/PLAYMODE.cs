/*
 * The player's five play modes with display names; Form1 casts combo indexes to these values, so
 * their order matters.
 */
using System.ComponentModel;

namespace BRARILIA {
	/// <summary>
	/// 播放模式
	/// </summary>
	public enum PLAYMODE {
		[Description("单次播放")]
		SINGLE_PLAY,
		[Description("随机播放")]
		RANDOM_PLAY,
		[Description("顺序循环")]
		SEQUENTIAL_CIRCULATION,
		[Description("单曲循环")]
		SINGLE_CIRCULATION,
		[Description("顺序播放")]
		SEQUENTIAL_PLAY
	}
}
