/*
 * Holds the reply to the create-room call as filled by RestSharp's JSON deserializer, which
 * matches reply fields to these properties by name. Each property is a plain get/set over its own
 * backing field with no checks. Fields absent from the reply keep their defaults: null for strings
 * and for error_code, and zero for the other numbers. A zero therefore cannot be told apart from a
 * missing value.
 */
using System;

namespace barrage.model
{
    public class CreateLiveRoomResponse
    {
        /// <summary>
        /// The backing fields are private; the deserializer and callers go through the public
        /// properties below.
        /// </summary>
        private System.Int32? _error_code;
        private String _error_msg;
        private long _live_room_id;
        private String _activity_id;
        private System.Int32 _player_id;
        private String _ip;
        private String _title;
        private String _cover_img_url;
        private long _start_time;
        private long _end_time;
        private System.Int32 _live_state;
        private System.Int32 _gag_state;
        private String _lbs_json;
        private String _text;
        private String _link;
        private String _name;
        private String _head_url;
        private long _viewer_count;
        private System.Int32 _like_count;
        private System.Int32 _like_total_count;
        private System.Int32 _cover_img_height;
        private System.Int32 _cover_img_width;
        private long _viewer_total_count;
        private String _salt;
        private String _data;
        private String _jinshan_push_url;
        private String _play_url;
        private System.Int32 _channelType;
        private String _lineLiveAuthUrl;
        /// <summary>
        /// Unlike the other numbers, this one is nullable. A reply with no error_code field leaves
        /// it null rather than 0, so a caller can test whether a code was sent, with error_msg
        /// alongside it.
        /// </summary>
        public System.Int32? error_code
        {
            get { return this._error_code; }
            set { this._error_code = value; }
        }
        public String error_msg
        {
            get { return this._error_msg; }
            set { this._error_msg = value; }
        }
        /// <summary>
        /// A long, like LoginUserInfo.live_room_id, which is the value StopLiveRoomRequest sends to
        /// name the room to stop.
        /// </summary>
        public long live_room_id
        {
            get { return this._live_room_id; }
            set { this._live_room_id = value; }
        }
        public String activity_id
        {
            get { return this._activity_id; }
            set { this._activity_id = value; }
        }
        /// <summary>
        /// A plain Int32, so a missing player_id reads as 0.
        /// </summary>
        public System.Int32 player_id
        {
            get { return this._player_id; }
            set { this._player_id = value; }
        }
        public String ip
        {
            get { return this._ip; }
            set { this._ip = value; }
        }
        public String title
        {
            get { return this._title; }
            set { this._title = value; }
        }
        public String cover_img_url
        {
            get { return this._cover_img_url; }
            set { this._cover_img_url = value; }
        }
        public long start_time
        {
            get { return this._start_time; }
            set { this._start_time = value; }
        }
        public long end_time
        {
            get { return this._end_time; }
            set { this._end_time = value; }
        }
        public System.Int32 live_state
        {
            get { return this._live_state; }
            set { this._live_state = value; }
        }
        public System.Int32 gag_state
        {
            get { return this._gag_state; }
            set { this._gag_state = value; }
        }
        /// <summary>
        /// Kept as a raw string; nothing here parses it.
        /// </summary>
        public String lbs_json
        {
            get { return this._lbs_json; }
            set { this._lbs_json = value; }
        }
        public String text
        {
            get { return this._text; }
            set { this._text = value; }
        }
        public String link
        {
            get { return this._link; }
            set { this._link = value; }
        }
        public String name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        public String head_url
        {
            get { return this._head_url; }
            set { this._head_url = value; }
        }
        /// <summary>
        /// viewer_count and viewer_total_count are long, while like_count and like_total_count are
        /// int, which limits the like counts to 2,147,483,647.
        /// </summary>
        public long viewer_count
        {
            get { return this._viewer_count; }
            set { this._viewer_count = value; }
        }
        public System.Int32 like_count
        {
            get { return this._like_count; }
            set { this._like_count = value; }
        }
        public System.Int32 like_total_count
        {
            get { return this._like_total_count; }
            set { this._like_total_count = value; }
        }
        /// <summary>
        /// These match the cover_img_height and cover_img_width that CreateLiveRoomRequest sends
        /// from LoginUserInfo.
        /// </summary>
        public System.Int32 cover_img_height
        {
            get { return this._cover_img_height; }
            set { this._cover_img_height = value; }
        }
        public System.Int32 cover_img_width
        {
            get { return this._cover_img_width; }
            set { this._cover_img_width = value; }
        }
        public long viewer_total_count
        {
            get { return this._viewer_total_count; }
            set { this._viewer_total_count = value; }
        }
        public String salt
        {
            get { return this._salt; }
            set { this._salt = value; }
        }
        public String data
        {
            get { return this._data; }
            set { this._data = value; }
        }
        /// <summary>
        /// jinshan_push_url, play_url and lineLiveAuthUrl have same-named static string fields in
        /// LoginUserInfo, where a caller can keep them after this reply.
        /// </summary>
        public String jinshan_push_url
        {
            get { return this._jinshan_push_url; }
            set { this._jinshan_push_url = value; }
        }
        public String play_url
        {
            get { return this._play_url; }
            set { this._play_url = value; }
        }
        /// <summary>
        /// Unlike the snake_case names around it, this one is camelCase, while
        /// CreateLiveRoomRequest sends channel_type. The deserializer fills it only when a reply
        /// field matches this name under RestSharp's name matching.
        /// </summary>
        public System.Int32 channelType
        {
            get { return this._channelType; }
            set { this._channelType = value; }
        }
        public String lineLiveAuthUrl
        {
            get { return this._lineLiveAuthUrl; }
            set { this._lineLiveAuthUrl = value; }
        }
    }
}
