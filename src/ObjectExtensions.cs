/*
 * Extension helpers that trim strings for outbound models and turn the model's ID-card and
 * attendance enums into the platform's code strings.
 */
using VelraTro.Security.Model;
using VelraTro.Security.Model.Enums.GZ;
using System;

namespace VelraTro.Security.Upstream.QG
{
    internal static class ObjectExtensions
    {
        /// <summary>
        /// Returns the trimmed text, or null when HasVal reports no value.
        /// </summary>
        public static String Value(this String value)
            => value.HasVal() ? value.Trim() : null;

        /// <summary>
        /// The codes match the list documented on QueryProjectWorkerResponseData.IdCardType; any
        /// unmapped type becomes 99.
        /// </summary>
        public static String ConvertToIdCardType(this IDCardType iDCardType)
        {
            switch (iDCardType)
            {
                case IDCardType.身份证: return "01";
                case IDCardType.港澳居民来往内地通行证: return "02";
                case IDCardType.港澳同胞回乡证: return "03";
                case IDCardType.台湾居民居住证: return "08";
                case IDCardType.台湾居民来往大陆通行证: return "17";
                case IDCardType.中国护照: return "18";
                default: return "99";
            }
        }

        /// <summary>
        /// Any attendance way not listed falls back to 011.
        /// </summary>
        public static String ConvertToAttendType(this AttendWay attendWay)
        {
            switch (attendWay)
            {
                case AttendWay.打卡: return "001";
                case AttendWay.刷脸: return "002";
                case AttendWay.虹膜识别: return "003";
                case AttendWay.手动输入: return "005";
                default: return "011";
            }
        }
    }
}
