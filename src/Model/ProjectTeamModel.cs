/*
 * Shared team fields used by both the add and edit team payloads: a required team name, optional
 * responsible-person details, remark, entry and exit times, and separate attachment lists for
 * entry and exit.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.QG.Model
{
    public class ProjectTeamModel
    {
        /// <summary>
        /// The only [Required] member here; subclasses add their own on top.
        /// </summary>
        [JsonProperty("teamName")]
        [Required]
        public string TeamName { set; get; }

        [JsonProperty("responsiblePersonName")]
        public string ResponsiblePersonName { set; get; }

        [JsonProperty("responsiblePersonPhone")]
        public string ResponsiblePersonPhone { set; get; }

        [JsonProperty("responsiblePersonIDCardType")]
        public string ResponsiblePersonIDCardType { set; get; }

        [JsonProperty("responsiblePersonIDNumber")]
        public string ResponsiblePersonIDNumber { set; get; }

        [JsonProperty("remark")]
        public string Remark { set; get; }

        [JsonProperty("entryTime")]
        public string EntryTime { set; get; }

        [JsonProperty("exitTime")]
        public string ExitTime { set; get; }

        /// <summary>
        /// Both lists may be null when omitted.
        /// </summary>
        [JsonProperty("entryAttachments")]
        public List<Attachment> EntryAttachments { set; get; }

        [JsonProperty("exitAttachments")]
        public List<Attachment> ExitAttachments { set; get; }
    }
}
