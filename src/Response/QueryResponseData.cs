/*
 * Paged query result: total count, page index and size, and the rows of the requested type.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.QG.Response
{
    public class QueryResponseData<TRowObject>
    {
        [JsonProperty("totalCount")]
        [Required]
        public int TotalCount { set; get; }

        [JsonProperty("pageIndex")]
        [Required]
        public int PageIndex { set; get; }

        [JsonProperty("pageSize")]
        [Required]
        public int PageSize { set; get; }

        /// <summary>
        /// Rows is null if the key is absent; [Required] on the int fields above never fails.
        /// </summary>
        [JsonProperty("rows")]
        [Required]
        public List<TRowObject> Rows { set; get; }
    }
}
