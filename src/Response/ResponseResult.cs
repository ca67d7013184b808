/*
 * Response envelope whose success depends only on code being 0; data is left as an untyped object
 * for callers to convert.
 */
using Newtonsoft.Json;
using VelraTro.Security.Model;

namespace VelraTro.Security.Upstream.QG.Response
{
    public class ResponseResult : ResponseBase
    {
        [JsonProperty("message")]
        public string Message { set; get; }

        /// <summary>
        /// Defaults to "0", so a reply without a code key counts as successful.
        /// </summary>
        [JsonProperty("code")]
        public string Code { set; get; } = "0";

        [JsonProperty("data")]
        public object Data { set; get; }

        [JsonIgnore]
        public override bool IsSuccessful => Code.ToInt() == 0;
    }
}
