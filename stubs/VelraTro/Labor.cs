// Stand-in for the maker's labour model (VelraTro.Security.Model.Labor), which is not here:
// only the members that the QG provider reads.
using System;
using VelraTro.Security.Model.Enums;

namespace VelraTro.Security.Model.Labor
{
    /// <summary>
    /// A company of a project.
    /// </summary>
    public class Corp : ISyncItem
    {
        public string Id { set; get; }
        public string SyncId { set; get; }
        public SyncItemType ItemType { set; get; } = SyncItemType.Corp;
        public string ProviderName { set; get; }
        public long CorpType { set; get; }
        public string CorpCode { set; get; }
        public string CorpName { set; get; }
        public string District { set; get; }
        public string Address { set; get; }
        public string LegalRepresentative { set; get; }
        public string LegalPersonIdCard { set; get; }
        public decimal RegisteredCapital { set; get; }
        public DateTime FoundedDate { set; get; }
        public string OfficePhone { set; get; }
        public string FaxNumber { set; get; }
        public string LinkMan { set; get; }
        public string LinkPhone { set; get; }
        public string Email { set; get; }
        public string WebSite { set; get; }
        public string Notes { set; get; }
        public DateTime EntryTime { set; get; }
        public DateTime ExitTime { set; get; }
        public string PMName { set; get; }
        public string PMIdCard { set; get; }
        public string PMPhone { set; get; }
    }
}
