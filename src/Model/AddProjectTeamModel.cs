/*
 * Team-creation payload: the inherited ProjectTeamModel fields plus the owning project and
 * company, all written by Newtonsoft into one flat JSON object.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.QG.Model
{
    public class AddProjectTeamModel : ProjectTeamModel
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
    }
}
