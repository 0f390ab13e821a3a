/*
 * Builds the POST parameters for the room-condition call, sorted by key, and appends an MD5
 * signature over those parameters plus the user's secret key.
 */
using System;
using System.Collections.Generic;

using roomState.model;
using roomState.utils;

namespace roomState.liveRoomGetRoomCondition
{
    public class LiveRoomGetRoomConditionRequest
    {
        public SortedList<string, object> getPostParams() 
        { 
            int paraMaxLength = 50;

            //用来生成相应的sig
            string sigStr = "";

            SortedList<string, object> list = new SortedList<string, object>();

            list.Add("api_key", FenteVanApi.api_key);
            list.Add("v", FenteVanApi.v);
            // Dividing file time (100-ns ticks) by 1000 gives a count of 100-microsecond units, so
            // the value differs between calls.
            list.Add("call_id", System.DateTime.Now.ToFileTimeUtc() / 1000);
            list.Add("visitor_id", LoginUserInfo.user_id);
            list.Add("session_key", LoginUserInfo.session_key);
            list.Add("live_room_id", LoginUserInfo.live_room_id);
            list.Add("owner_id", LoginUserInfo.user_id);
            list.Add("pushState", 2);
            //generate the sigStr;
            foreach (var pair in list)
            {
                string value = pair.Value.ToString();
                // Values over 50 characters are cut only for the signing string; the full value is
                // still sent.
                if (value.Length > paraMaxLength)
                {
                    value = value.Substring(0, paraMaxLength);
                }
                // Pairs are joined in key order with no separator, for example
                // "api_key=YOUR_API_KEY" followed later by "v=1.0", so the signature depends on
                // the sort.
                sigStr = sigStr + pair.Key + "=" + value;
            }
            string sig = RRMD5Helper.getSigMD5(sigStr, LoginUserInfo.user_secret_key);

            // sig is added after the loop, so it is not part of its own signed string.
            list.Add("sig", sig);

                return list;
        }
    }
}
