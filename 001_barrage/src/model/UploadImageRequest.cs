/*
 * Builds the signed parameters for uploading a cover image. The common fields and the session key
 * are sorted by key, and each pair is concatenated as key=value in full, with no length cut, in
 * the order api_key, call_id, session_key, v. That string and user_secret_key go to
 * RRMD5Helper.getSigMD5. The result is then added as sig, outside its own input.
 */
using System;
using System.Collections.Generic;
using barrage.api;
using roomState.utils;

namespace barrage.model
{
    /// <summary>
    /// 开播封面上传接口请求参数
    /// </summary>
    public class UploadImageRequest
    {
        public SortedList<string, object> getPostParams()
        {
            SortedList<string, object> parameters = new SortedList<string, object>();
            //api_key，公共参数，应用申请时所获得的API-Key。
            parameters.Add("api_key", RenRenApi.api_key);
            //v，api版本，目前为"1.0"。
            parameters.Add("v", RenRenApi.v);
            //call_id，请求数据的版本号（时间戳）。
            parameters.Add("call_id", DateTime.Now.ToFileTimeUtc() / 1000);
            //session_key，用户session凭证。所有需要session级验证的请求必须包含此参数。
            parameters.Add("session_key", LoginUserInfo.session_key);
            string temp = "";
            foreach (KeyValuePair<string, object> k in parameters)
            {
                temp += k.Key + "=" + k.Value;
            }
            string sig = RRMD5Helper.getSigMD5(temp, LoginUserInfo.user_secret_key);
            parameters.Add("sig", sig);
            return parameters;
        }
    }
}
