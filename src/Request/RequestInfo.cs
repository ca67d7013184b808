/*
 * Form-encoded POST to /open.api carrying app id, data, method, nonce, timestamp and signature
 * fields.
 */
using VelraTro.Security.Model;
using System;

namespace VelraTro.Security.Upstream.QG.Request
{
    [PostRequest("/open.api", "application/x-www-form-urlencoded")]
    public class RequestInfo : BaseRequest
    {
        public string Appid { set; get; }

        public string Data { set; get; }

        public string Method { set; get; }

        public string Nonce { set; get; }

        public string Timestamp { set; get; }

        public string Sign { set; get; }

        public string Corpsign { set; get; }

        /// <summary>
        /// Initializers give json and 1.0 unless a caller overwrites them.
        /// </summary>
        public string Format { set; get; } = "json";

        public string Version { set; get; } = "1.0";
    }
}
