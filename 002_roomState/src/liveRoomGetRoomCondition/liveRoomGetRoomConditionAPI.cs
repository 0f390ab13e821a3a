/*
 * Sends one form-encoded POST to the room-condition endpoint and deserializes the reply into
 * LiveRoomGetRoomConditionResponse. The signed parameters come from
 * LiveRoomGetRoomConditionRequest, and the controller inspects the result.
 */
using System;
using System.Net;
using System.Collections.Generic;
using RestSharp;
using RestSharp.Serialization.Json;

using roomState.utils;
using roomState.model;

namespace roomState.liveRoomGetRoomCondition
{
    class LiveRoomGetRoomConditionAPI
    {
        public static IRestResponse<LiveRoomGetRoomConditionResponse> Execute()
        {
            // Clears the process-wide default proxy, so this and any later WebRequest in the
            // process connect directly.
            System.Net.WebRequest.DefaultWebProxy = null;
            RestClient client = new RestClient(roomState.utils.FenteVanApi.ApiUrl);

            RestRequest request = new RestRequest(roomState.utils.FenteVanApi.GetLiveRoomUrl, Method.POST);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded; charset=UTF-8");

            LiveRoomGetRoomConditionRequest liveRoomGetRoomConditionRequest = new LiveRoomGetRoomConditionRequest();

            SortedList<string, object> posts = liveRoomGetRoomConditionRequest.getPostParams();
            foreach (var pair in posts)
            {
                request.AddParameter(pair.Key, pair.Value.ToString());
            }

            // Registers the JSON deserializer for text/plain, so a JSON body sent with that
            // content type still fills Data.
            client.AddHandler("text/plain", new JsonSerializer());

            // The caller checks StatusCode before using Data.
            return client.Execute<LiveRoomGetRoomConditionResponse>(request);


        }
    }
}
