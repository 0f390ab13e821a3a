/*
 * Fetches whatever the given absolute URL points to with a plain GET and returns the untyped
 * response for the caller to read.
 */
using System;
using RestSharp;
using barrage.model;

namespace barrage.api
{
    class GetHeadLogoAPI
    {
        public static IRestResponse Excute(String url)
        {
            System.Net.WebRequest.DefaultWebProxy = null;
            RestClient client = new RestClient(url);
            RestRequest request = new RestRequest("", Method.GET);

            return client.Execute(request);
        }
    }
}
