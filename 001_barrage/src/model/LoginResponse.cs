/*
 * Carries the login reply as filled by RestSharp's JSON deserializer by property name, with each
 * property a plain get/set over its field. error_code stays null unless the reply carries one.
 * Other absent numbers stay 0, and absent strings stay null.
 */
using System;

namespace barrage.model
{
    public class LoginResponse
    {
        private Int32? _error_code;
        private String _error_msg;
        private String _session_key;
        private String _ticket;
        private System.Int32 _uid;
        private String _secret_key;
        private String _user_name;
        private String _head_url;
        private long _now;
        private String _web_ticket;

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
        /// Same type as LoginUserInfo.session_key, which the room requests post as session_key.
        /// </summary>
        public String session_key
        {
            get { return this._session_key; }
            set { this._session_key = value; }
        }
        public String ticket
        {
            get { return this._ticket; }
            set { this._ticket = value; }
        }
        /// <summary>
        /// An Int32 here, while LoginUserInfo.user_id is a long, so copying uid into it widens
        /// without loss.
        /// </summary>
        public System.Int32 uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }
        /// <summary>
        /// LoginUserInfo.user_secret_key, the key the room requests sign with, is a string of the
        /// same type.
        /// </summary>
        public String secret_key
        {
            get { return this._secret_key; }
            set { this._secret_key = value; }
        }
        public String user_name
        {
            get { return this._user_name; }
            set { this._user_name = value; }
        }
        public String head_url
        {
            get { return this._head_url; }
            set { this._head_url = value; }
        }
        public long now
        {
            get { return this._now; }
            set { this._now = value; }
        }
        public String web_ticket
        {
            get { return this._web_ticket; }
            set { this._web_ticket = value; }
        }
    }
}
