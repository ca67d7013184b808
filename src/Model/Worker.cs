/*
 * Full personal record of a worker: identity card and issuing authority, work type and role,
 * team-leader flag, contact, background and health fields, payroll bank details, card issue data
 * and ID card images, plus a validity period.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.QG.Model
{
    public class Worker
    {
        /// <summary>
        /// Newtonsoft ignores these [Required] attributes; they take effect only through
        /// DataAnnotations validation.
        /// </summary>
        [JsonProperty("workerName")]
        [Required]
        public string WorkerName { set; get; }

        /// <summary>
        /// Int flag: always passes [Required] and defaults to 0 when omitted.
        /// </summary>
        [JsonProperty("isTeamLeader")]
        [Required]
        public int IsTeamLeader { set; get; }

        [JsonProperty("idCardType")]
        [Required]
        public string IdCardType { set; get; }

        [JsonProperty("idCardNumber")]
        [Required]
        public string IdCardNumber { set; get; }

        /// <summary>
        /// workType and workRole are required strings, checked for null or blank only, not against
        /// any list of values.
        /// </summary>
        [JsonProperty("workType")]
        [Required]
        public string WorkType { set; get; }

        [JsonProperty("workRole")]
        [Required]
        public string WorkRole { set; get; }

        [JsonProperty("issueCardDate")]
        public string IssueCardDate { set; get; }

        [JsonProperty("issueCardPic")]
        public string IssueCardPic { set; get; }

        [JsonProperty("cardNumber")]
        public string CardNumber { set; get; }

        /// <summary>
        /// Payroll bank details are all optional here, unlike Payroll where the bank fields are
        /// required.
        /// </summary>
        [JsonProperty("payRollBankCardNumber")]
        public string PayRollBankCardNumber { set; get; }

        [JsonProperty("payRollBankName")]
        public string PayRollBankName { set; get; }

        [JsonProperty("bankLinkNumber")]
        public string BankLinkNumber { set; get; }

        [JsonProperty("payRollTopBankCode")]
        public string PayRollTopBankCode { set; get; }

        /// <summary>
        /// Not nullable, so an absent value is 0, while HasBadMedicalHistory below is int? and
        /// stays null.
        /// </summary>
        [JsonProperty("hasBuyInsurance")]
        public int HasBuyInsurance { set; get; }

        [JsonProperty("nation")]
        [Required]
        public string Nation { set; get; }

        [JsonProperty("address")]
        [Required]
        public string Address { set; get; }

        /// <summary>
        /// Image fields hold strings; the code imposes no encoding or size.
        /// </summary>
        [JsonProperty("headImage")]
        [Required]
        public string HeadImage { set; get; }

        [JsonProperty("politicsType")]
        [Required]
        public string PoliticsType { set; get; }

        [JsonProperty("joinedTime")]
        public string JoinedTime { set; get; }

        [JsonProperty("cellPhone")]
        [Required]
        public string CellPhone { set; get; }

        [JsonProperty("cultureLevelType")]
        [Required]
        public string CultureLevelType { set; get; }

        /// <summary>
        /// Serialized under the key "Specialty" with a capital S, unlike the camelCase keys around
        /// it.
        /// </summary>
        [JsonProperty("Specialty")]
        public string Specialty { set; get; }

        [JsonProperty("hasBadMedicalHistory")]
        public int? HasBadMedicalHistory { set; get; }

        [JsonProperty("urgentLinkMan")]
        public string UrgentLinkMan { set; get; }

        [JsonProperty("urgentLinkManPhone")]
        public string UrgentLinkManPhone { set; get; }

        [JsonProperty("workDate")]
        public string WorkDate { set; get; }

        [JsonProperty("maritalStatus")]
        public string MaritalStatus { set; get; }

        /// <summary>
        /// Required like the identity fields above; null or blank text fails validation.
        /// </summary>
        [JsonProperty("grantOrg")]
        [Required]
        public string GrantOrg { set; get; }

        [JsonProperty("positiveIDCardImage")]
        public string PositiveIDCardImage { set; get; }

        [JsonProperty("negativeIDCardImage")]
        public string NegativeIDCardImage { set; get; }

        /// <summary>
        /// Start and expiry dates are optional strings with no format check.
        /// </summary>
        [JsonProperty("startDate")]
        public string StartDate { set; get; }

        [JsonProperty("expiryDate")]
        public string ExpiryDate { set; get; }
    }
}
