/*
 * Builds the signed form parameters for creating a live room. The title and source state come from
 * the constructor, while the user id, session, secret key and cover image fields are read from the
 * static LoginUserInfo at call time. Every parameter except sig is joined in sorted key order as
 * key=value with no separators. That string is signed with the user's secret key, and the result
 * is added as sig.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using barrage.api;
using roomState.utils;

namespace barrage.model
{
    public class CreateLiveRoomRequest
    {
        public String roomName;
        public int sourceState;

        public CreateLiveRoomRequest(String roomName, int sourceState)
        {
            this.roomName = roomName;
            this.sourceState = sourceState;
        }
        public SortedList<String, Object> getPostParams()
        {
            // Values longer than 50 characters are cut to their first 50 only in the signing
            // string; the posted value stays whole. For example, a 70-character title contributes
            // only its first 50 characters.
            int paramLength = 50;
            SortedList<String, Object> param = new SortedList<string, object>();
            
            param.Add("api_key", RenRenApi.api_key);
            param.Add("v", RenRenApi.v);
            // The file time counts 100-nanosecond ticks, so dividing by 1000 makes call_id change
            // every 0.1 ms.
            param.Add("call_id", DateTime.Now.ToFileTimeUtc() / 1000);
            param.Add("operator_id", LoginUserInfo.user_id);
            param.Add("session_key", LoginUserInfo.session_key);
            param.Add("cover_img_url", LoginUserInfo.live_room_logo_url);
            param.Add("cover_img_height", LoginUserInfo.live_room_logo_height);
            param.Add("cover_img_width", LoginUserInfo.live_room_logo_width);
            param.Add("ip", "127.0.0.1");
            param.Add("title", roomName);
            param.Add("channel_type", 1);//--必须为1,代表pc端
            param.Add("source_tate", sourceState);
            param.Add("client_info", "{\"uniqid\":\"860000000000001\",\"screen\":\"1080*1920\",\"imei\":\"860000000000001\",\"other\":\"46001,\",\"mac\":\"02:00:00:00:00:00\",\"version\":\"9.1.6\",\"os_type\":11,\"terminal_type\":2,\"from\":1101304,\"os\":\"25_7.1.1\",\"imsi\":\"460010000000001\",\"model\":\"vivo+X9\"}");

            String temp = "";
            String paramkey = "";
            String paramValue = "";
            String sig = "";
            foreach (KeyValuePair<string, object> entry in param)
            {
                paramkey = entry.Key;
                // A null value, such as a null roomName, throws NullReferenceException here.
                paramValue = entry.Value.ToString();

                if (paramValue.Length > paramLength)
                {
                    paramValue = paramValue.Substring(0, paramLength);
                }
                temp = temp + paramkey + "=" + paramValue;
            }
            sig = RRMD5Helper.getSigMD5(temp, LoginUserInfo.user_secret_key);
            param.Add("sig", sig);
            return param;
        }
    }
}
