/*
 * Worker-update payload: all Worker fields plus the project, company and team the worker belongs
 * to, serialized by Newtonsoft as one flat object.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.QG.Model
{
    public class EditProjectWorkerModel : Worker
    {
        [JsonProperty("projectCode")]
        [Required]
        public string ProjectCode { set; get; }

        [JsonProperty("corpCode")]
        [Required]
        public string CorpCode { set; get; }

        [JsonProperty("corpName")]
        [Required]
        public string CorpName { set; get; }

        /// <summary>
        /// As an int it defaults to 0 when omitted and always passes [Required].
        /// </summary>
        [JsonProperty("teamSysNo")]
        [Required]
        public int TeamSysNo { set; get; }

        [JsonProperty("teamName")]
        [Required]
        public string TeamName { set; get; }
    }
}
