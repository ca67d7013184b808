using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.QG.Response
{
    /// <summary>
    /// 项目上的人员列表
    /// </summary>
    public class QueryProjectWorkerResponseData
    {
        /// <summary>
        /// 项目编码
        /// </summary>
        [JsonProperty("projectCode")]
        [Required]
        public string ProjectCode { get; set; }
        /// <summary>
        /// 施工承包企业编码
        /// </summary>
        [JsonProperty("corpCode")]
        [Required]
        public string CorpCode { get; set; }
        /// <summary>
        /// 施工承包企业名称
        /// </summary>
        [JsonProperty("corpName")]
        [Required]
        public string CorpName { get; set; }
        /// <summary>
        /// 建筑用工系统劳务班组名称
        /// </summary>
        [JsonProperty("teamName")]
        [Required]
        public string TeamName { get; set; }
        /// <summary>
        /// 建筑用工系统劳务班组编码
        /// </summary>
        [JsonProperty("teamSysNo")]
        [Required]
        public int TeamSysNo { get; set; }
        /// <summary>
        /// 工人姓名
        /// </summary>
        [JsonProperty("workerName")]
        [Required]
        public string WorkerName { get; set; }
        /// <summary>
        /// 是否班组长
        /// </summary>
        [JsonProperty("isTeamLeader")]
        [Required]
        public int IsTeamLeader { get; set; }
        /// <summary>
        /// 证件类型
        /// （ 01：身份证
        ///02：港澳居民来往内地通行证
        ///03：港澳同胞回乡证
        ///08：台湾居民居住证
        ///17：台湾居民来往大陆通行证
        ///18：中国护照
        ///99：其他）
        /// </summary>
        [JsonProperty("idCardType")]
        [Required]
        public string IdCardType { get; set; }
        /// <summary>
        /// 证件号码
        /// </summary>
        [JsonProperty("idCardNumber")]
        [Required]
        public string IdCardNumber { get; set; }
        /// <summary>
        /// 工种类型
        /// 传具体工种类型字典标识(参考附：工人工种类型字典)
        /// </summary>
        [JsonProperty("workType")]
        [Required]
        public string WorkType { get; set; }
        /// <summary>
        /// 工作岗位
        /// 01：作业人员
        /// 02：管理人员
        /// </summary>
        [JsonProperty("workRole")]
        [Required]
        public string WorkRole { get; set; }
        /// <summary>
        /// 是否签署合同
        /// 01：签署
        /// 02：未签署
        /// </summary>
        [JsonProperty("hasContract")]
        [Required]
        public string HasContract { get; set; }

    }
}
