/*
 * Sends the create-room POST to the live API and returns RestSharp's typed response. Every form
 * field, including sig, comes from CreateLiveRoomRequest.getPostParams. That method reads the
 * session and cover image values from LoginUserInfo, so they must be set first.
 */
using System;
using System.Collections.Generic;
using RestSharp;
using barrage.model;
using RestSharp.Serialization.Json;

namespace barrage.api
{
    class CreateLiveRoomAPI
    {
        public static IRestResponse<CreateLiveRoomResponse> Excute(String roomName, int sourceState)
        {
            // Sets the process-wide default proxy to none, so this and every later WebRequest in
            // the program goes out directly.
            System.Net.WebRequest.DefaultWebProxy = null;
            RestClient client = new RestClient(RenRenApi.ApiUrl);

            RestRequest request = new RestRequest(RenRenApi.CreateLiveRoomUrl, Method.POST);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            CreateLiveRoomRequest createRoomRequest = new CreateLiveRoomRequest(roomName, sourceState);
            SortedList<String, Object> param = createRoomRequest.getPostParams();
            foreach (KeyValuePair<string, object> entry in param)
            {
                request.AddParameter(entry.Key, entry.Value.ToString());
            }

            // The service's text/plain replies are deserialized into Data only because of this
            // handler.
            client.AddHandler("text/plain", new JsonSerializer());

            return client.Execute<CreateLiveRoomResponse>(request);
        }
    }
}
