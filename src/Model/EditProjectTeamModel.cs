/*
 * Team-update payload: the inherited team fields plus an int teamSysNo, which defaults to 0 if
 * omitted.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.QG.Model
{
    public class EditProjectTeamModel : ProjectTeamModel
    {
        [JsonProperty("teamSysNo")]
        [Required]
        public int TeamSysNo { set; get; }
    }
}
