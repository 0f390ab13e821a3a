/*
 * Holds the upload reply; only img_url is mapped, and other reply fields are dropped.
 */
using System;

namespace barrage.model
{
    public class UploadImageResponse
    {
        private String _img_url;

        public String img_url
        {
            get { return this._img_url; }
            set { this._img_url = value; }
        }
    }
}
