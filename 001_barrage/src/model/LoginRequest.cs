/*
 * Builds the signed form parameters for logging in. The constructor replaces the password with its
 * lowercase MD5 hex, so only the hash is stored, posted and signed.
 */
using System;
using System.Collections.Generic;
using roomState.utils;
using barrage;
using barrage.api;

namespace barrage.model
{
    public class LoginRequest
    {
        private String user { get; set; }
        private String password { get; set; }

        public LoginRequest(String name, String password)
        {
            this.user = name;
            this.password = RRMD5Helper.getMD5(password);
        }

        public SortedList<String,Object> getPostParams()
        {
            SortedList<String, Object> param = new SortedList<string, object>();
            param.Add("api_key", RenRenApi.api_key);
            param.Add("v", RenRenApi.v);
            param.Add("call_id", DateTime.Now.ToFileTimeUtc() / 1000);
            param.Add("user", this.user);
            param.Add("password", this.password);

            // Signed in sorted key order like the other requests, but without the 50-character cut
            // and with an empty string as the key.
            String temp = "";
            foreach (KeyValuePair<string, object> entry in param)
            {
                temp = temp + entry.Key + "=" + entry.Value;
            }
            String sign = RRMD5Helper.getSigMD5(temp, "");
            param.Add("sig", sign);
            return param;
        }
    }
}
