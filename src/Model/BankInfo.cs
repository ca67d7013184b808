/*
 * Bank account details: bank code, name and account number are required strings, which [Required]
 * rejects when null, empty or whitespace; the link number may be left out.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.QG.Model
{
    public class BankInfo
    {
        [JsonProperty("bankCode")]
        [Required]
        public string BankCode { set; get; }

        [JsonProperty("bankName")]
        [Required]
        public string BankName { set; get; }

        [JsonProperty("bankNumber")]
        [Required]
        public string BankNumber { set; get; }

        [JsonProperty("bankLinkNumber")]
        public string BankLinkNumber { set; get; }
    }
}
