/*
 * A dated record for a person identified by ID card type and number, tagged by an int type and an
 * optional voucher string.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.QG.Model
{
    public class EntryExitWorker
    {
        [JsonProperty("idCardType")]
        [Required]
        public string IdCardType { set; get; }

        [JsonProperty("idCardNumber")]
        [Required]
        public string IdCardNumber { set; get; }

        [JsonProperty("date")]
        [Required]
        public string Date { set; get; }

        /// <summary>
        /// Defaults to 0 when omitted; [Required] cannot catch that on an int.
        /// </summary>
        [JsonProperty("type")]
        [Required]
        public int Type { set; get; }

        [JsonProperty("voucher")]
        public string Voucher { set; get; }
    }
}
