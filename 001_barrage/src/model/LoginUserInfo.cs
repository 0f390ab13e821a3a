/*
 * Process-wide static state for the logged-in user and the current room, read by the request
 * builders when they sign. Every field starts empty or zero except ticket, which starts null, and
 * nothing here resets them.
 */
using System;

namespace barrage.model
{
    public class LoginUserInfo
    {
        public static Boolean isLogin = false;
        public static String session_key = "";
        public static String user_name = "";
        public static String head_url = "";
        public static long user_id = 0;
        public static long live_room_id = 0;
        public static String user_secret_key = "";
        public static String ticket;
        public static String live_room_logo_url = "";
        public static int live_room_logo_width = 0;
        public static int live_room_logo_height = 0;
        public static String jinshan_push_url = "";
        public static String play_url = "";
	public static String lineLiveAuthUrl = "";
    }
}
