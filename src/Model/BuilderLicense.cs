/*
 * A project name and licence number pair; ProjectModel holds a required list of these.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.QG.Model
{
    public class BuilderLicense
    {
        [JsonProperty("prjName")]
        [Required]
        public string PrjName { set; get; }

        [JsonProperty("builderLicenseNum")]
        [Required]
        public string BuilderLicenseNum { set; get; }
    }
}
