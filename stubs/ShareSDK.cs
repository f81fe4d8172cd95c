// Stand-in for the ShareSDK sharing service (not rebuilt): keeps the settings it is given, and
// showShareMenu answers the handler with success, or with the failure a test sets.
using System.Collections;
using System.Collections.Generic;

namespace cn.sharesdk.unity3d
{
	public enum PlatformType { WeChat, WeChatMoments, QZone, QQ }
	public enum ContentType { News }
	public enum MenuArrowDirection { Up }
	public enum ResponseState { Success, Fail }

	public delegate void ShareResultEvent(ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end);

	public static class ShareSDK
	{
		/// <summary>When set, the next shares fail with this error.</summary>
		public static Hashtable failure;
		public static readonly Dictionary<PlatformType, Hashtable> configs = new Dictionary<PlatformType, Hashtable>();
		public static string callbackObjectName;

		public static void setCallbackObjectName(string name) { callbackObjectName = name; }
		public static void open(string appKey) { }
		public static void setPlatformConfig(PlatformType type, Hashtable config) { configs[type] = config; }

		public static void showShareMenu(PlatformType[] types, Hashtable content, int x, int y, MenuArrowDirection direction, ShareResultEvent result)
		{
			PlatformType type = types == null ? PlatformType.WeChatMoments : types[0];
			UnityEngine.Debug.Log("ShareSDK share: " + content["content"]);
			if (failure != null) result(ResponseState.Fail, type, null, failure, true);
			else result(ResponseState.Success, type, content, null, true);
		}
	}
}
