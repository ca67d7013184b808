/*
 * A company attached to a project, with required project code, company code, name and type,
 * optional entry and exit times, bank accounts, and pm name, ID card and phone.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.QG.Model
{
    public class ProjectSubContractorModel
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

        [JsonProperty("corpType")]
        [Required]
        public string CorpType { set; get; }

        [JsonProperty("entryTime")]
        public string EntryTime { set; get; }

        [JsonProperty("exitTime")]
        public string ExitTime { set; get; }

        /// <summary>
        /// Optional list; when present, each BankInfo carries its own [Required] fields, which are
        /// checked only if validated on their own.
        /// </summary>
        [JsonProperty("bankInfos")]
        public List<BankInfo> BankInfos { set; get; }

        [JsonProperty("pmName")]
        public string PmName { set; get; }

        [JsonProperty("pmIDCardType")]
        public string PmIDCardType { set; get; }

        [JsonProperty("pmIDCardNumber")]
        public string PmIDCardNumber { set; get; }

        [JsonProperty("pmPhone")]
        public string PmPhone { set; get; }
    }
}
