/*
 * A named file attachment whose content travels as a string in data; both keys are required.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.QG.Model
{
    public class Attachment
    {
        [JsonProperty("name")]
        [Required]
        public string name { set; get; }

        [JsonProperty("data")]
        [Required]
        public string data { set; get; }
    }
}
