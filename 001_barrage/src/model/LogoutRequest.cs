/*
 * Builds the signed parameter set for the logout call. The common fields, the session key and
 * push_type go into a SortedList, so the signature string is concatenated in key order: api_key,
 * call_id, push_type, session_key, v. Each value is cut to 50 characters only inside that string.
 * The result, together with user_secret_key, goes to RRMD5Helper.getSigMD5, and its output is
 * added as sig.
 */
using System;
using System.Collections.Generic;
using barrage.api;
using roomState.utils;


namespace barrage.model
{
    /// <summary>
    /// 登出接口请求对象
    /// </summary>
    public class LogoutRequest
    {
        /// <summary>
        ///  创建请求参数，参数必须按请求参数名的字母表顺序插入
        /// </summary>
        /// <returns></returns>
        public SortedList<string, object> getPostParams()
        {
            // The cut applies only to the signed text. For example, a 60-character session_key
            // adds only its first 50 characters to temp, but all 60 are still sent.
            int lengthLimit = 50;
            SortedList<string, object> parameters = new SortedList<string, object>();
            //api_key，公共参数，应用申请时所获得的API-Key。
            parameters.Add("api_key", RenRenApi.api_key);
            //v，api版本，目前为"1.0"。
            parameters.Add("v", RenRenApi.v);
            //call_id，请求数据的版本号（时间戳）。
            parameters.Add("call_id", DateTime.Now.ToFileTimeUtc() / 1000);
            //session_key，用户session凭证。所有需要session级验证的请求必须包含此参数。
            parameters.Add("session_key", LoginUserInfo.session_key);
            parameters.Add("push_type", RenRenApi.push_type);
            //数据签名，详请见数据签名。验证参数时,请在获取到此参数后将其移除。
            string temp = "";
            foreach (KeyValuePair<string, object> k in parameters)
            {
                // ToString is called on each value, so none of the parameters may be null when
                // this loop runs.
                string paramterValue = k.Value.ToString();
                if(paramterValue.Length > lengthLimit)
                {
                    paramterValue = paramterValue.Substring(0, lengthLimit);
                }
                temp += k.Key + "=" + paramterValue;
            }
            string sig = RRMD5Helper.getSigMD5(temp, LoginUserInfo.user_secret_key);
            // sig is added after the loop so that it is not part of its own signed input.
            parameters.Add("sig", sig);
            return parameters;
        }
    }
}
