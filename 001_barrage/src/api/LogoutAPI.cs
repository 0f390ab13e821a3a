/*
 * Posts the signed parameters from LogoutRequest to the logout endpoint with the default proxy
 * cleared. The response is discarded, so the caller learns nothing of its outcome.
 */
using System;
using System.Collections.Generic;
using RestSharp;
using barrage.model;

namespace barrage.api
{
    class LogoutAPI
    {
        public static void Excute()
        {
            System.Net.WebRequest.DefaultWebProxy = null;
            RestClient client = new RestClient(RenRenApi.ApiUrl);
            RestRequest request = new RestRequest(RenRenApi.LogoutUrl, Method.POST);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded; charset=UTF-8");

            LogoutRequest info = new LogoutRequest();
            SortedList<String, Object> param = info.getPostParams();
            foreach (KeyValuePair<string, object> entry in param)
            {
                request.AddParameter(entry.Key, entry.Value);
            }
            // No JSON handler is registered, and the result of Execute is not read.
            client.Execute(request);
        }
    }
}
