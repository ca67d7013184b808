// Stand-in for the maker's shared enums (VelraTro.Security.Model.Enums), which are not here:
// only the members that the QG provider uses.
namespace VelraTro.Security.Model.Enums
{
    public enum SyncItemType
    {
        Corp,
        Team,
        Salary
    }

    public enum ExecuteResultStatus
    {
        Initial,
        Successed,
        Fail
    }

    public enum TeamType
    {
        人力资源公司
    }
}

namespace VelraTro.Security.Model.Enums.GZ
{
    public enum IDCardType
    {
        身份证,
        港澳居民来往内地通行证,
        港澳同胞回乡证,
        台湾居民居住证,
        台湾居民来往大陆通行证,
        中国护照
    }

    public enum AttendWay
    {
        打卡,
        刷脸,
        虹膜识别,
        手动输入
    }
}
