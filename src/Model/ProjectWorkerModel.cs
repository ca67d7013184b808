/*
 * Defines the JSON payloads exchanged with the upstream service: submission models for project
 * workers, attendance, contracts, entry and exit, and payroll, plus paged query models.
 * Newtonsoft.Json maps each property to a camelCase name through JsonProperty, and [Required]
 * marks fields for DataAnnotations validation. The query models share paging and company/project
 * filters through QueryBaseModel, and UpstreamResultMessage carries the service's error and data
 * strings.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Newtonsoft.Json;

namespace VelraTro.Security.Upstream.QG.Model
{
    /// <summary>
    /// Submits a team's worker list for one project and company; the team is identified by both
    /// TeamSysNo and TeamName.
    /// </summary>
    public class ProjectWorkerModel
    {
        /// <summary>项目编码</summary>
        [JsonProperty(@"projectCode")]
        [Required]
        public string ProjectCode { get; set; }

        /// <summary>企业证件号码</summary>
        [JsonProperty(@"corpCode")]
        [Required]
        public string CorpCode { get; set; }

        /// <summary>企业名称</summary>
        [JsonProperty(@"corpName")]
        [Required]
        public string CorpName { get; set; }

        /// <summary>合作队伍编号</summary>
        [JsonProperty(@"teamSysNo")]
        [Required]
        public int TeamSysNo { get; set; }

        /// <summary>合作队伍名称</summary>
        [JsonProperty(@"teamName")]
        [Required]
        public string TeamName { get; set; }

        /// <summary>劳务人员集合</summary>
        [JsonProperty(@"workerList")]
        [Required]
        public List<Worker> WorkerList { get; set; }
    }

    /// <summary>
    /// Paging plus optional company and project filters shared by the query models; only PageIndex
    /// and PageSize are marked required.
    /// </summary>
    public class QueryBaseModel
    {
        /// <summary>
        /// As non-nullable ints, PageIndex and PageSize deserialize to 0 when absent from the JSON
        /// and still satisfy [Required].
        /// </summary>
        [JsonProperty(@"pageIndex")]
        [Required]
        /// <summary>页码</summary>
        public int PageIndex { get; set; }

        /// <summary>页容量</summary>
        [JsonProperty(@"pageSize")]
        [Required]
        public int PageSize { get; set; }

        /// <summary>企业名称</summary>
        [JsonProperty(@"corpName")]
        public string CorpName { get; set; }

        /// <summary>企业证件号码</summary>
        [JsonProperty(@"corpCode")]
        public string CorpCode { get; set; }

        /// <summary>项目编码</summary>
        [JsonProperty(@"projectCode")]
        public string ProjectCode { get; set; }
    }

    /// <summary>
    /// Filters teams; TeamSysNo is nullable so a query can leave the team unset, unlike the
    /// submission models where it is a required int.
    /// </summary>
    public class QueryProjectTeamModel: QueryBaseModel
    {
        /// <summary>合作队伍编号</summary>
        [JsonProperty(@"teamSysNo")]
        public int? TeamSysNo { get; set; }

        /// <summary>合作队伍名称</summary>
        [JsonProperty(@"teamName")]
        public string TeamName { get; set; }
    }

    /// <summary>
    /// Narrows worker queries by team and by identity document type and number, on top of the base
    /// paging and filters.
    /// </summary>
    public class QueryProjectWorkerModel: QueryBaseModel
    {
        /// <summary>合作队伍编号</summary>
        [JsonProperty(@"teamSysNo")]
        public int? TeamSysNo { get; set; }

        /// <summary>证件类型</summary>
        [JsonProperty(@"idCardType")]
        public string IdCardType { get; set; }

        /// <summary>证件号码</summary>
        [JsonProperty(@"idCardNumber")]
        public string IdCardNumber { get; set; }
    }

    /// <summary>
    /// Extends the shared UpstreamResult with the service's error text and its payload kept as a
    /// raw string; the members are virtual so derived results can override them.
    /// </summary>
    public class UpstreamResultMessage : VelraTro.Security.Model.UpstreamResult
    {
        public virtual string Error { get; set; }
        public virtual string Data { get; set; }
    }

    /// <summary>
    /// Attendance records for one project team; unlike the worker and payroll models, it carries no
    /// company fields.
    /// </summary>
    public class WorkerAttendanceModel
    {
        /// <summary>项目编码</summary>
        [JsonProperty(@"projectCode")]
        [Required]
        public string ProjectCode { get; set; }

        /// <summary>合作队伍编号</summary>
        [JsonProperty(@"teamSysNo")]
        [Required]
        public int TeamSysNo { get; set; }


        /// <summary>数据集合</summary>
        [JsonProperty(@"dataList")]
        [Required]
        public List<Attendance> DataList { get; set; }
    }

    /// <summary>
    /// Contracts for a project, keyed only by project code with no team or company fields.
    /// </summary>
    public class WorkerContractModel
    {
        /// <summary>项目编码</summary>
        [JsonProperty(@"projectCode")]
        [Required]
        public string ProjectCode { get; set; }

        /// <summary>数据集合</summary>
        [JsonProperty(@"contractList")]
        [Required]
        public List<Contract> ContractList { get; set; }
    }

    /// <summary>
    /// Entry and exit records for a team's workers, scoped by project, company and team in the same
    /// way as ProjectWorkerModel.
    /// </summary>
    public class WorkerEntryExitModel
    {
        /// <summary>项目编码</summary>
        [JsonProperty(@"projectCode")]
        [Required]
        public string ProjectCode { get; set; }

        /// <summary>企业证件号码</summary>
        [JsonProperty(@"corpCode")]
        [Required]
        public string CorpCode { get; set; }

        /// <summary>企业名称</summary>
        [JsonProperty(@"corpName")]
        [Required]
        public string CorpName { get; set; }

        /// <summary>合作队伍编号</summary>
        [JsonProperty(@"teamSysNo")]
        [Required]
        public int TeamSysNo { get; set; }

        /// <summary>工人数据集合</summary>
        [JsonProperty(@"workerList")]
        [Required]
        public List<EntryExitWorker> WorkerList { get; set; }
    }

    /// <summary>
    /// One month's payroll for a team; PayMonth is plain text with no format enforced here, and
    /// Attachments is the only collection in these models not marked required.
    /// </summary>
    public class WorkerPayrollModel
    {
        /// <summary>项目编码</summary>
        [JsonProperty(@"projectCode")]
        [Required]
        public string ProjectCode { get; set; }

        /// <summary>企业证件号码</summary>
        [JsonProperty(@"corpCode")]
        [Required]
        public string CorpCode { get; set; }

        /// <summary>企业名称</summary>
        [JsonProperty(@"corpName")]
        [Required]
        public string CorpName { get; set; }

        /// <summary>合作队伍编号</summary>
        [JsonProperty(@"teamSysNo")]
        [Required]
        public int TeamSysNo { get; set; }

        /// <summary>工资所属月份</summary>
        [JsonProperty(@"payMonth")]
        [Required]
        public string PayMonth { get; set; }

        /// <summary>附件</summary>
        [JsonProperty(@"attachments")]
        public List<Attachment> Attachments { get; set; }

        /// <summary>工资数据明细</summary>
        [JsonProperty(@"detailList")]
        [Required]
        public List<Payroll> DetailList { get; set; }
    }
}
