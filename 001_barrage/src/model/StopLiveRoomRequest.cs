/*
 * Builds the signed form parameters that stop the current room, named by
 * LoginUserInfo.live_room_id together with the session and user id. Signing works as in
 * CreateLiveRoomRequest: keys are taken in sorted order and each value is cut to 50 characters in
 * the signed string only. That string is signed with the user's secret key, and sig is added last,
 * outside what is signed.
 */
using System;
using System.Collections.Generic;
using roomState.utils;
using barrage.api;

namespace barrage.model
{
    public class StopLiveRoomRequest
    {
        public SortedList<String, Object> getPostParams()
        {
            int paramLength = 50;
            SortedList<String, Object> param = new SortedList<string, object>();
            param.Add("api_key", RenRenApi.api_key);
            param.Add("v", RenRenApi.v);
            param.Add("call_id", DateTime.Now.ToFileTimeUtc() / 1000);
            param.Add("operator_id", LoginUserInfo.user_id);
           param.Add("session_key", LoginUserInfo.session_key);
           // If no room id has been stored, this sends 0.
           param.Add("live_room_id", LoginUserInfo.live_room_id );


            String temp = "";
            String paramkey = "";
            String paramValue = "";
            String sig = "";
            foreach (KeyValuePair<string, object> entry in param)
            {
                paramkey = entry.Key;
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
