/*
 * One person's pay record: ID card, optional days and hours, two sets of bank card number, code
 * and name, total and actual amounts, a back-pay flag with optional month, a balance date and a
 * third-party code.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.QG.Model
{
    public class Payroll
    {
        [JsonProperty("idCardType")]
        [Required]
        public string IdCardType { set; get; }

        [JsonProperty("idCardNumber")]
        [Required]
        public string IdCardNumber { set; get; }

        /// <summary>
        /// Nullable, so absent values stay null rather than 0.
        /// </summary>
        [JsonProperty("days")]
        public int? Days { set; get; }

        [JsonProperty("workHours")]
        public decimal? WorkHours { set; get; }

        [JsonProperty("payRollBankCardNumber")]
        [Required]
        public string PayRollBankCardNumber { set; get; }

        [JsonProperty("payRollBankCode")]
        [Required]
        public string PayRollBankCode { set; get; }

        [JsonProperty("payRollBankName")]
        [Required]
        public string PayRollBankName { set; get; }

        [JsonProperty("payBankCardNumber")]
        [Required]
        public string PayBankCardNumber { set; get; }

        [JsonProperty("payBankCode")]
        [Required]
        public string PayBankCode { set; get; }

        [JsonProperty("payBankName")]
        [Required]
        public string PayBankName { set; get; }

        /// <summary>
        /// Decimal amounts are non-nullable, so [Required] passes even when the key is missing and
        /// the value is 0.
        /// </summary>
        [JsonProperty("totalPayAmount")]
        [Required]
        public decimal TotalPayAmount { set; get; }

        [JsonProperty("actualAmount")]
        [Required]
        public decimal ActualAmount { set; get; }

        /// <summary>
        /// Int flag with the same behaviour: absent reads as 0.
        /// </summary>
        [JsonProperty("isBackPay")]
        [Required]
        public int IsBackPay { set; get; }

        /// <summary>
        /// Kept as a string; no date format is enforced here.
        /// </summary>
        [JsonProperty("balanceDate")]
        [Required]
        public string BalanceDate { set; get; }

        [JsonProperty("backPayMonth")]
        public string BackPayMonth { set; get; }

        [JsonProperty("thirdPayRollCode")]
        [Required]
        public string ThirdPayRollCode { set; get; }
    }
}
