/*
 * Posts the user name and password to the login endpoint and returns the parsed LoginResponse.
 * LoginRequest hashes the password and signs the parameters, and this method copies them into form
 * fields.
 */
using System;
using System.Collections.Generic;
using RestSharp;
using barrage.model;
using RestSharp.Serialization.Json;

namespace barrage.api
{
    class LoginAPI
    {
        public static IRestResponse<LoginResponse> Excute(String name, String password)
        {
        
            System.Net.WebRequest.DefaultWebProxy = null;
            RestClient client = new RestClient(RenRenApi.ApiUrl);
            RestRequest request = new RestRequest(RenRenApi.LoginUrl, Method.POST);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded; charset=UTF-8");

            LoginRequest info = new LoginRequest(name, password);
            SortedList<String, Object> param = info.getPostParams();
            foreach (KeyValuePair<string, object> entry in param)
            {
                // Values are added as objects here; the other API classes call ToString on them
                // first.
                request.AddParameter(entry.Key, entry.Value);
            }

            client.AddHandler("text/plain", new JsonSerializer());
            return client.Execute<LoginResponse>(request);
        }
    }
}
