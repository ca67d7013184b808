/*
 * One attendance record for a person identified by ID card type and number, with date and
 * direction required and image, channel, attend type and coordinates optional.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.QG.Model
{
    public class Attendance
    {
        [JsonProperty("idCardType")]
        [Required]
        public string IdCardType { set; get; }

        [JsonProperty("idCardNumber")]
        [Required]
        public string IdCardNumber { set; get; }

        /// <summary>
        /// Date is a plain string; no format is enforced here.
        /// </summary>
        [JsonProperty("date")]
        [Required]
        public string Date { set; get; }

        [JsonProperty("direction")]
        [Required]
        public string Direction { set; get; }

        [JsonProperty("image")]
        public string Image { set; get; }

        [JsonProperty("channel")]
        public string Channel { set; get; }

        [JsonProperty("attendType")]
        public string AttendType { set; get; }

        /// <summary>
        /// Nullable, so an omitted coordinate stays null instead of reading as 0.
        /// </summary>
        [JsonProperty("lng")]
        public decimal? Lng { set; get; }

        [JsonProperty("lat")]
        public decimal? Lat { set; get; }
    }
}
