/*
 * Posts the stop-room request for the room in LoginUserInfo.live_room_id and returns the parsed
 * StopLiveRoomResponse. Like CreateLiveRoomAPI, it clears the default proxy, converts the signed
 * parameters to strings and reads text/plain replies as JSON.
 */
using System;
using System.Collections.Generic;
using RestSharp;
using barrage.model;
using RestSharp.Serialization.Json;

namespace barrage.api
{
    class StopLiveRoomAPI
    {
        public static IRestResponse<StopLiveRoomResponse> Excute()
        {
            System.Net.WebRequest.DefaultWebProxy = null;
            RestClient client = new RestClient(RenRenApi.ApiUrl);

            RestRequest request = new RestRequest(RenRenApi.StopLiveRoomUrl, Method.POST);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded; charset=UTF-8");
            StopLiveRoomRequest stopRequest = new StopLiveRoomRequest();
            SortedList<String, Object> param = stopRequest.getPostParams();
            foreach (KeyValuePair<string, object> entry in param)
            {
                request.AddParameter(entry.Key, entry.Value.ToString());
            }

            // Without this handler Data would not be filled from the text/plain reply.
            client.AddHandler("text/plain", new JsonSerializer());

            return client.Execute<StopLiveRoomResponse>(request);
        }
    }
}
