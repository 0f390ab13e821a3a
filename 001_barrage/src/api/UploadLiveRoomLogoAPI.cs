/*
 * Uploads an image file from disk to the image endpoint with signed parameters from
 * UploadImageRequest. It returns the parsed UploadImageResponse, whose img_url holds the address
 * the service reports.
 */
using System;
using System.Collections.Generic;
using RestSharp;
using barrage.model;
using RestSharp.Serialization.Json;

namespace barrage.api
{
    class UploadLiveRoomLogoAPI
    {
        public static IRestResponse<UploadImageResponse> Excute(String path)
        {
            // Unlike the other calls, this one leaves DefaultWebProxy as it is, so the
            // process-wide value already in place applies.
            RestClient client = new RestClient(RenRenApi.ApiUrl);

            RestRequest request = new RestRequest(RenRenApi.UploadImageUrl, Method.POST);
            // The file goes into the multipart form field named data.
            request.AddFile("data", path, null);
            request.AddHeader("Content-Type", "image/png");
            UploadImageRequest uploadImageRequest = new UploadImageRequest();
            SortedList<String, Object> param = uploadImageRequest.getPostParams();
            foreach (KeyValuePair<string, object> entry in param)
            {
                request.AddParameter(entry.Key, entry.Value.ToString());
            }

            client.AddHandler("text/plain", new JsonSerializer());
            return client.Execute<UploadImageResponse>(request);
        }
    }
}
