/*
 * Holds the stop-room reply as filled by RestSharp's JSON deserializer, which matches properties
 * by name, each a plain get/set over its field. It has no error_code or error_msg properties. When
 * absent from the reply, result stays false and the counts stay 0.
 */
using System;


namespace barrage.model
{
    public class StopLiveRoomResponse
    {
        private Boolean _result;
        private long _viewer_total_count;
        private String _title;
        private String _cover_img_url;
        private System.Int32 _like_count;
        private System.Int32 _like_total_count;
        private long _viewer_count;
        private System.Int32 _giftCount;

        public Boolean result
        {
            get { return this._result; }
            set { this._result = value; }
        }
        public long viewer_total_count
        {
            get { return this._viewer_total_count; }
            set { this._viewer_total_count = value; }
        }
        /// <summary>
        /// These properties use the aliases string and int, the same types as the String and Int32
        /// fields behind them.
        /// </summary>
        public string title
        {
            get { return this._title; }
            set { this._title = value; }
        }
        public string cover_img_url
        {
            get { return this._cover_img_url; }
            set { this._cover_img_url = value; }
        }
        public int like_count
        {
            get { return this._like_count; }
            set { this._like_count = value; }
        }
        public int like_total_count
        {
            get { return this._like_total_count; }
            set { this._like_total_count = value; }
        }
        public long viewer_count
        {
            get { return this._viewer_count; }
            set { this._viewer_count = value; }
        }
        /// <summary>
        /// camelCase like CreateLiveRoomResponse.channelType, so it is filled only when a reply
        /// field matches this name.
        /// </summary>
        public int giftCount
        {
            get { return this._giftCount; }
            set { this._giftCount = value; }
        }
    }
}
