/*
 * Holds the fields of the room-condition JSON reply, which RestSharp's JSON deserializer fills by
 * property name. Keys absent from the reply leave a property at its default of 0. The controller
 * reads only room_state: 0 means still live, 1 means closed, and any other value means closed by
 * an administrator.
 */
namespace roomState.liveRoomGetRoomCondition
{
    public class LiveRoomGetRoomConditionResponse
    {
        public int gag_state { get; set; }
        public int user_version { get;set;}
        public int comment_version { get; set; }
        public int like_version { get; set; }
        /// <summary>
        /// Drives the controller's switch: 0 keeps polling, and 1 or any other value clears
        /// timerRunning.
        /// </summary>
        public int room_state { get; set; }
        public int gag_duration { get; set; }
        public int gift_tokens_amount { get; set; }
        public long gift_newest_record_id { get; set; }
        public int guessingUserVersion { get; set; }
        public int wordVersion { get; set; }
        public int gameVersion { get; set; }
        public int starShineCount { get; set; }
        public int followVersion { get; set; }
        public int lineLiveVersion { get; set; }
        public int blackActivityState { get; set; }
        public int halloweenState { get; set; }
        public long newestHalloweenRecordId { get; set; }
        public int christmasWishState { get; set; }
        public int playerLineVersion { get; set; }
        public int starMoonCount { get; set; }
        public int startTime { get; set; }
        public int endTime { get; set; }
        public int serverTime { get; set; }
        public int linePkState { get; set; }
        public int pkPlayerIdOne { get; set; }
        public int pkPlayerIdTwo { get; set; }
        public int pkPlayerOneStar { get; set; }
        public int pkPlayerTwoStar { get; set; }
                                
    }
}
