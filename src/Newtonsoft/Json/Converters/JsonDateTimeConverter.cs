/*
 * Converts JSON dates for Newtonsoft.Json, reading several input shapes into local time and
 * writing one fixed text format. ReadJson accepts date tokens, Unix timestamps given as integers
 * or digit strings, and free-form date text. It falls back to SqlDateTime.MinValue for empty text,
 * unparseable text and other token types. ToObjectType wraps the result as a DateTimeOffset when
 * the target property asks for one. WriteJson raises values below SqlDateTime.MinValue up to it
 * and writes them as text without an offset.
 */
using System;
using System.Data.SqlTypes;
using System.Globalization;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace Newtonsoft.Json.Converters
{
    internal class JsonDateTimeConverter : DateTimeConverterBase
    {
        /// <summary>
        /// Allows an optional sign followed by digits only, with no spaces, decimals or exponent.
        /// </summary>
        private const String REGEX_NUMERIC = "^[+-]?[0-9]+$";

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            // Both branches give local clock time; ToLocalTime treats a DateTime of Unspecified
            // kind as UTC.
            if (reader.TokenType == JsonToken.Date)
                return ToObjectType(reader.Value is DateTimeOffset offset ? offset.LocalDateTime : ((DateTime) reader.Value).ToLocalTime(), objectType);

            if (reader.TokenType == JsonToken.Integer)
            {
                var unixTime = (long) (reader.Value ?? 0L);
                return ToObjectType(ToDateTime(unixTime), objectType);
            }

            if (reader.TokenType == JsonToken.String)
            {
                //Nullable date properties return this on empty date value
                var text = reader.Value.ToString();
                if (string.IsNullOrWhiteSpace(text))
                    return ToObjectType(SqlDateTime.MinValue.Value, objectType);
                // Digit strings are read as Unix time, like integer tokens; Convert.ToInt64 throws
                // OverflowException for values outside the long range.
                if (IsNumeric(text))
                {
                    var unixTime = Convert.ToInt64(text);
                    return ToObjectType(ToDateTime(unixTime), objectType);
                }
                else
                {
                    var result = SqlDateTime.MinValue.Value;
                    // AssumeLocal marks text without a zone as local, so ToLocalTime leaves it
                    // unchanged; text that carries an offset is converted to local time.
                    if (DateTime.TryParse(text, CultureInfo.CurrentCulture.DateTimeFormat,
                        DateTimeStyles.AssumeLocal, out result))
                        return ToObjectType(result.ToLocalTime(), objectType);
                    // On a failed parse TryParse leaves result at default(DateTime), so unparseable
                    // text returns SqlDateTime.MinValue itself.
                    return ToObjectType(SqlDateTime.MinValue.Value, objectType);
                }
            }

            return ToObjectType(SqlDateTime.MinValue.Value, objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var valStr = string.Empty;

            if (value is DateTime)
            {
                var dt = (DateTime) value;
                if (dt < SqlDateTime.MinValue.Value)
                    dt = SqlDateTime.MinValue.Value;
                // Fractional seconds are dropped: a time of 14:05:09.750 is written as 14:05:09
                // after the date.
                valStr = dt.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else if (value is DateTimeOffset)
            {
                var dt = (DateTimeOffset) value;
                if (dt.DateTime < SqlDateTime.MinValue.Value)
                    dt = SqlDateTime.MinValue.Value;
                valStr = dt.DateTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                throw new Exception("时间格式错误.2");
            }

            writer.WriteValue(valStr);
        }

        private Boolean IsNumeric(String text)
        {
            Regex regex = new Regex(REGEX_NUMERIC);
            return regex.IsMatch(text);
        }

        private DateTime ToDateTime(long unixTime)
        {
            // More than ten characters, a minus sign included, is read as milliseconds: 1600000000
            // (10 digits) is seconds, while 1600000000000 (13 digits) is milliseconds.
            var dt = unixTime.ToString().Length > 10
                ? DateTimeOffset.FromUnixTimeMilliseconds(unixTime)
                : DateTimeOffset.FromUnixTimeSeconds(unixTime);
            return dt.ToLocalTime().DateTime;
        }

        /// <summary>Gives a DateTimeOffset for an offset-typed property, else the DateTime itself.</summary>
        private static object ToObjectType(DateTime value, Type objectType)
        {
            // DateTimeOffset(DateTime) takes its offset from the value's Kind, so local results
            // get the local offset.
            if (objectType == typeof(DateTimeOffset) || objectType == typeof(DateTimeOffset?))
                return new DateTimeOffset(value);
            return value;
        }

    }
}
