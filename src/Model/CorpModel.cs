/*
 * Company registration record: only code, name and area code are required, and the remaining
 * identity, legal-representative, capital, date and contact fields are optional strings or
 * decimals.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.QG.Model
{
    public class CorpModel
    {
        /// <summary>
        /// [Required] applies only when DataAnnotations validation runs over the object; Newtonsoft
        /// ignores it, so deserializing JSON without corpCode still succeeds with a null value.
        /// </summary>
        [JsonProperty("corpCode")]
        [Required]
        public string CorpCode { set; get; }

        [JsonProperty("corpName")]
        [Required]
        public string CorpName { set; get; }

        [JsonProperty("corpType")]
        public string CorpType { set; get; }

        [JsonProperty("licenseNum")]
        public string LicenseNum { set; get; }

        [JsonProperty("areaCode")]
        [Required]
        public string AreaCode { set; get; }

        [JsonProperty("address")]
        public string Address { set; get; }

        [JsonProperty("zipCode")]
        public string ZipCode { set; get; }

        [JsonProperty("legalMan")]
        public string LegalMan { set; get; }

        [JsonProperty("legalManDuty")]
        public string LegalManDuty { set; get; }

        [JsonProperty("legaManProTitle")]
        public string LegaManProTitle { set; get; }

        [JsonProperty("legalManIDCardType")]
        public string LegalManIDCardType { set; get; }

        [JsonProperty("legalManIDCardNumber")]
        public string LegalManIDCardNumber { set; get; }

        /// <summary>
        /// Non-nullable decimal: an unset or omitted amount holds 0, which a reader cannot tell
        /// apart from an explicit zero, and it is written as a number rather than null.
        /// </summary>
        [JsonProperty("regCapital")]
        public decimal RegCapital { set; get; }

        /// <summary>
        /// Same 0 default as RegCapital.
        /// </summary>
        [JsonProperty("factRegCapital")]
        public decimal FactRegCapital { set; get; }

        [JsonProperty("capitalCurrencyType")]
        public string CapitalCurrencyType { set; get; }

        /// <summary>
        /// Dates are plain strings; nothing here checks their format.
        /// </summary>
        [JsonProperty("registerDate")]
        public string RegisterDate { set; get; }

        [JsonProperty("establishDate")]
        public string EstablishDate { set; get; }

        [JsonProperty("officePhone")]
        public string OfficePhone { set; get; }

        [JsonProperty("faxNumber")]
        public string FaxNumber { set; get; }

        [JsonProperty("linkman")]
        public string Linkman { set; get; }

        [JsonProperty("linkTel")]
        public string LinkTel { set; get; }

        [JsonProperty("email")]
        public string Email { set; get; }

        [JsonProperty("website")]
        public string Website { set; get; }

        [JsonProperty("remark")]
        public string Remark { set; get; }
    }
}
