/*
 * Holds process-wide static login state. mainForm fills isLogin, session_key, user_id,
 * live_room_id and user_secret_key from data.ini, and the request builder reads them to sign each
 * call. Zero ids make the timer close the form.
 */
namespace roomState.model
{
    public class LoginUserInfo
    {
        public static string ticket;
        public static bool isLogin = false;
        public static string session_key = "";
        public static string user_name = "";
        public static string head_url = "";
        public static long user_id = 0;
        public static long live_room_id = 0;
        public static string user_secret_key = "";
        public static string live_room_logo_url = "";
        public static int live_room_logo_width = 0;
        public static int live_room_logo_height = 0;
        public static string jinshan_push_url = "";
        public static string play_url = "";
        public static string lineLiveAuthUrl = "";
    }
}
