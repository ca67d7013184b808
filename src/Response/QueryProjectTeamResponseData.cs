namespace VelraTro.Security.Upstream.QG.Response
{
    using VelraTro.Security.Upstream.QG.Model;
    using Newtonsoft.Json;

    /// <summary>
    /// Query result for a project team; the leader name and phone are read as text.
    /// </summary>
    public class QueryProjectTeamResponseData:AddProjectTeamModel
    {
        /// <summary>
        /// 建筑用工系统劳务班组编码
        /// </summary>
        [JsonProperty("teamSysNo")]
        public int TeamSysNo { get; set; }
        /// <summary>
        /// 班组长姓名
        /// </summary>
        [JsonProperty("teamLeaderName")]
        public string TeamLeaderName { get; set; }
        /// <summary>
        /// 班组长联系电话
        /// </summary>
        [JsonProperty("teamLeaderPhone")]
        public string TeamLeaderPhone { get; set; }
    }
}
