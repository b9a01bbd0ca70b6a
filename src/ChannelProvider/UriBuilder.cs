/*
 * Wraps an address parsed at construction with a separately settable query, which ToString appends
 * after a question mark.
 */
using System;

namespace ElbeRix.Flow.Client.CE2.ChannelProvider
{
    public class UriBuilder
    {
        private Uri _uri;

        public string Query { get; set; }

        public Uri Uri
        {
            get { return _uri; }
        }

        public UriBuilder(string uri)
        {
            this._uri = new Uri(uri);
        }

        public override string ToString()
        {
            var url = Uri.ToString();
            // A null or empty query yields the bare address, with no trailing question mark.
            if (!string.IsNullOrEmpty(this.Query))
                url = string.Format("{0}?{1}", Uri.ToString(), Query);

            return url;
        }
    }
}
