/*
 * Project registration record: contractor company, name, category, builder licences, area code and
 * status are required; investment, size, dates, coordinates, contacts and approval numbers are
 * optional.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.QG.Model
{
    public class ProjectModel
    {
        [JsonProperty("contractorCorpCode")]
        [Required]
        public string ContractorCorpCode { set; get; }

        [JsonProperty("contractorCorpName")]
        [Required]
        public string ContractorCorpName { set; get; }

        /// <summary>
        /// Required strings reject null, empty or whitespace text by default, since
        /// AllowEmptyStrings is false.
        /// </summary>
        [JsonProperty("name")]
        [Required]
        public string Name { set; get; }

        [JsonProperty("description")]
        public string Description { set; get; }

        [JsonProperty("category")]
        [Required]
        public string Category { set; get; }

        [JsonProperty("buildCorpName")]
        public string BuildCorpName { set; get; }

        [JsonProperty("buildCorpCode")]
        public string BuildCorpCode { set; get; }

        /// <summary>
        /// [Required] fails only on a null list; an empty list passes, and the BuilderLicense items
        /// inside are not validated unless validation is run on them separately.
        /// </summary>
        [JsonProperty("builderLicenses")]
        [Required]
        public List<BuilderLicense> BuilderLicenses { set; get; }

        [JsonProperty("buildPlanNum")]
        public string BuildPlanNum { set; get; }

        [JsonProperty("prjPlanNum")]
        public string PrjPlanNum { set; get; }

        [JsonProperty("areaCode")]
        [Required]
        public string AreaCode { set; get; }

        /// <summary>
        /// Non-nullable decimals: Invest, BuildingArea and BuildingLength read as 0 when omitted.
        /// </summary>
        [JsonProperty("invest")]
        public decimal Invest { set; get; }

        [JsonProperty("buildingArea")]
        public decimal BuildingArea { set; get; }

        [JsonProperty("buildingLength")]
        public decimal BuildingLength { set; get; }

        /// <summary>
        /// Start and complete dates are free-form strings.
        /// </summary>
        [JsonProperty("startDate")]
        public string StartDate { set; get; }

        [JsonProperty("completeDate")]
        public string CompleteDate { set; get; }

        [JsonProperty("linkMan")]
        public string LinkMan { set; get; }

        [JsonProperty("linkPhone")]
        public string LinkPhone { set; get; }

        [JsonProperty("prjStatus")]
        [Required]
        public string PrjStatus { set; get; }

        /// <summary>
        /// Unlike Attendance, these coordinates are non-nullable, so a project without a location
        /// serializes lat and lng as 0.
        /// </summary>
        [JsonProperty("lat")]
        public decimal Lat { set; get; }

        [JsonProperty("lng")]
        public decimal Lng { set; get; }

        [JsonProperty("address")]
        public string Address { set; get; }

        [JsonProperty("approvalNum")]
        public string ApprovalNum { set; get; }

        [JsonProperty("approvalLevelNum")]
        public string ApprovalLevelNum { set; get; }

        [JsonProperty("prjSize")]
        public string PrjSize { set; get; }

        [JsonProperty("propertyNum")]
        public string PropertyNum { set; get; }

        [JsonProperty("functionNum")]
        public string FunctionNum { set; get; }

        [JsonProperty("nationNum")]
        public string NationNum { set; get; }
    }
}
