/*
 * Contract record linking a person, by ID card type and number, to a company for a period given by
 * start and end date strings, with optional unit, unit price and attachments.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.QG.Model
{
    public class Contract
    {
        [JsonProperty("corpCode")]
        [Required]
        public string CorpCode { set; get; }

        [JsonProperty("corpName")]
        [Required]
        public string CorpName { set; get; }

        [JsonProperty("idCardType")]
        [Required]
        public string IdCardType { set; get; }

        [JsonProperty("idCardNumber")]
        [Required]
        public string IdCardNumber { set; get; }

        /// <summary>
        /// An int never reads as null, so [Required] always passes here and a missing key leaves 0.
        /// </summary>
        [JsonProperty("contractPeriodType")]
        [Required]
        public int ContractPeriodType { set; get; }

        [JsonProperty("startDate")]
        [Required]
        public string StartDate { set; get; }

        [JsonProperty("endDate")]
        [Required]
        public string EndDate { set; get; }

        [JsonProperty("unit")]
        public int? Unit { set; get; }

        [JsonProperty("unitPrice")]
        public decimal? UnitPrice { set; get; }

        /// <summary>
        /// Optional; stays null when the key is absent.
        /// </summary>
        [JsonProperty("attachments")]
        public List<Attachment> Attachments { set; get; }
    }
}
