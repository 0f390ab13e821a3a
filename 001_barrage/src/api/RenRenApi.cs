/*
 * Holds the shared values used to build each API call: the key and version placed in the signed
 * requests, the base address, and the relative endpoint paths appended to it.
 */
namespace barrage.api
{
	public class RenRenApi
	{
		public RenRenApi()
		{ }
		
		public static int app_id = 0;
		
		public static string api_key = "YOUR_API_KEY";
		
		public static string v = "1.0";
		
		public static int push_type = 7;
		
		/// <summary>
		/// Evaluated at type initialization; when the LIVE_API_URL environment variable is set, it
		/// replaces the default base address, so set it before this class is first used.
		/// </summary>
		public static string ApiUrl = System.Environment.GetEnvironmentVariable("LIVE_API_URL") ?? "http://api.m.renren.com/api";
		
		public static string LoginUrl = "client/login";
		
		public static string LogoutUrl = "client/logout";
		
		public static string CreateLiveRoomUrl = "livevideo/liveRoomCreateLiveRoom";
		
		public static string StopLiveRoomUrl = "livevideo/liveRoomStopLiveRoom";
		
		public static string GetLiveRoomUrl = "livevideo/liveRoomGetRoomCondition";
		
		public static string GetGiftRecordUrl = "gift/getGiftRecordIncById";
		
		public static string GetCommentUrl = "livevideo/getComments";
		
		public static string GetLatestRoomUserUrl = "livevideo/GetLatestRoomUser";

        public static string UploadImageUrl = "photos/uploadImage";
    }
}
