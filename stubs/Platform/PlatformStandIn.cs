// Stand-in for the national construction-worker platform's open.api, which is not here: it checks
// the signed form fields and keeps companies and subcontractors in memory.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace Platform
{
    public class PlatformStandIn
    {
        /// <summary>
        /// The [Required] fields of the provider's CorpModel and ProjectSubContractorModel.
        /// </summary>
        private static readonly string[] CorpRequired = { "corpCode", "corpName", "areaCode" };
        private static readonly string[] SubContractorRequired = { "projectCode", "corpCode", "corpName", "corpType" };

        private readonly string _appId;
        private readonly string _appSecret;
        private readonly ConcurrentDictionary<string, JsonObject> _handled = new ConcurrentDictionary<string, JsonObject>();

        /// <summary>
        /// Kept companies by corpCode.
        /// </summary>
        public ConcurrentDictionary<string, JsonObject> Corps { get; } = new ConcurrentDictionary<string, JsonObject>();

        /// <summary>
        /// Kept subcontractors by "projectCode|corpCode".
        /// </summary>
        public ConcurrentDictionary<string, JsonObject> SubContractors { get; } = new ConcurrentDictionary<string, JsonObject>();

        public PlatformStandIn(string appId, string appSecret)
        {
            _appId = appId;
            _appSecret = appSecret;
        }

        /// <summary>
        /// The web application that answers POST /open.api on the given URL.
        /// </summary>
        public WebApplication Build(string url)
        {
            var app = WebApplication.Create();
            app.Urls.Add(url);
            app.MapPost("/open.api", async (HttpRequest request) => Results.Text(Answer(await request.ReadFormAsync()).ToJsonString(), "application/json"));
            return app;
        }

        private JsonObject Answer(IFormCollection form)
        {
            if (form["appid"] != _appId)
                return Envelope("1001", "unknown appid", null);

            var text = string.Join("&", form.Keys.Where(key => key != "sign").OrderBy(key => key, StringComparer.Ordinal).Select(key => $"{key}={form[key]}")) + "&appsecret=" + _appSecret;
            if (Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(text.ToLower()))) != form["sign"])
                return Envelope("1002", "sign does not match", null);

            var corpSign = Decrypt(form["corpsign"]);
            if (corpSign == null || string.IsNullOrEmpty(form["timestamp"]) || !corpSign.EndsWith(form["timestamp"].ToString()))
                return Envelope("1003", "corpsign does not match the timestamp", null);

            string data = form["data"];
            try
            {
                switch (form["method"].ToString())
                {
                    case "Corp.Upload":
                        return Upload(data, CorpRequired, corp =>
                        {
                            Corps[corp["corpCode"].ToString()] = corp;
                            return null;
                        });
                    case "ProjectSubContractor.Add":
                        return Upload(data, SubContractorRequired,
                            sub => SubContractors.TryAdd(SubContractorKey(sub), sub) ? null : "the subcontractor is already kept");
                    case "ProjectSubContractor.Update":
                        return Upload(data, SubContractorRequired, sub =>
                        {
                            if (!SubContractors.ContainsKey(SubContractorKey(sub)))
                                return "no such subcontractor is kept";
                            SubContractors[SubContractorKey(sub)] = sub;
                            return null;
                        });
                    case "ProjectSubContractor.Query":
                        return Query(JsonNode.Parse(data).AsObject());
                    case "AsyncHandleResult.Query":
                        return _handled.TryGetValue(data, out var handled)
                            ? Envelope("0", "success", handled.DeepClone())
                            : Envelope("1005", "unknown serial number", null);
                    default:
                        return Envelope("1004", "unknown method", null);
                }
            }
            catch (Exception ex)
            {
                return Envelope("1006", "data is not valid: " + ex.Message, null);
            }
        }

        /// <summary>
        /// Accepts an upload with a serial number, and handles it at once: it fails when a required
        /// field is empty or when keep gives a reason.
        /// </summary>
        private JsonObject Upload(string data, string[] required, Func<JsonObject, string> keep)
        {
            var item = JsonNode.Parse(data).AsObject();
            var empty = required.FirstOrDefault(name => string.IsNullOrWhiteSpace(item[name]?.ToString()));
            var reason = empty != null ? empty + " is required" : keep(item);
            var serialNo = Guid.NewGuid().ToString("N");
            _handled[serialNo] = reason == null
                ? new JsonObject { ["status"] = 20, ["result"] = "kept" }
                : new JsonObject { ["status"] = 30, ["result"] = reason };
            return Envelope("0", "success", serialNo);
        }

        private JsonObject Query(JsonObject query)
        {
            int pageIndex = (int?)query["pageIndex"] ?? 0, pageSize = (int?)query["pageSize"] ?? 10;
            var rows = SubContractors.Values
                .Where(sub => Matches(sub, query, "projectCode") && Matches(sub, query, "corpCode"))
                .ToList();
            return Envelope("0", "success", new JsonObject
            {
                ["totalCount"] = rows.Count,
                ["pageIndex"] = pageIndex,
                ["pageSize"] = pageSize,
                ["rows"] = new JsonArray(rows.Skip(pageIndex * pageSize).Take(pageSize).Select(row => row.DeepClone()).ToArray())
            });
        }

        private static bool Matches(JsonObject item, JsonObject query, string name)
            => string.IsNullOrEmpty(query[name]?.ToString()) || item[name]?.ToString() == query[name].ToString();

        private static string SubContractorKey(JsonObject sub)
            => sub["projectCode"] + "|" + sub["corpCode"];

        private static JsonObject Envelope(string code, string message, JsonNode data)
            => new JsonObject { ["code"] = code, ["message"] = message, ["data"] = data };

        /// <summary>
        /// AES-CBC with PKCS7, the key the secret's UTF-8 bytes and the IV their first 16; null when
        /// the text does not decrypt.
        /// </summary>
        private string Decrypt(string encrypted)
        {
            try
            {
                using var aes = Aes.Create();
                aes.Key = Encoding.UTF8.GetBytes(_appSecret);
                return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(encrypted), aes.Key.Take(16).ToArray()));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
