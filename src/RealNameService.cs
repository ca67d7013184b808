/*
 * Pushes labour-company and subcontractor records to the QG platform and polls the results of
 * those pushes. PushProjectAsync walks each request's corps and uses either Corp.Upload or a
 * ProjectSubContractor query followed by Update or Add. It hands the serial number from each
 * accepted call to the base class through AsyncQueryExecuteResult. QueryExecuteResultAsync turns a
 * serial number into a PushExecuteResult through AsyncHandleResult.Query. Every call goes through
 * RequestServer and RequestServerAsync, which sign it with the parts GetGeneralContractor unpacks
 * from AuthInfo. Calls are spaced by DoApiLimitAccess using the static interval
 * _limitAccessLessTime.
 */
using VelraTro.CAP;
using VelraTro.Security.Model;
using VelraTro.Security.Model.Enums;
using VelraTro.Security.Model.Labor;
using VelraTro.Security.Upstream.Abstractions;
using VelraTro.Security.Upstream.QG.Common;
using VelraTro.Security.Upstream.QG.Model;
using VelraTro.Security.Upstream.QG.Request;
using VelraTro.Security.Upstream.QG.Response;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace VelraTro.Security.Upstream.QG
{
    [System.ComponentModel.Description("全国建筑工人管理服务信息平台")]
    [Provider(ProviderName)]
    public partial class RealNameService : BaseRealNameService
    {
        /// <summary>
        /// Used both as the provider attribute value and as the key of the named HttpClient that
        /// has the retry policy.
        /// </summary>
        internal const string ProviderName = "QG";

        private readonly IHttpClientFactory _clientFactory;
        private readonly IServiceProvider _service;
        private readonly ILogger _logger;
        private readonly ICapPublisher _capPublisher;
        public override TimeSpan Delay { get; } = TimeSpan.FromSeconds(25);

        /// <summary>
        /// Built lazily by JsonSettings and then reused for every response.
        /// </summary>
        private static JsonSerializerSettings _jsonSettings = null;
        /// <summary>
        /// Minimum number of milliseconds between throttled calls. It is static, so each
        /// PushProjectAsync call overwrites it for every instance, the result queries included.
        /// </summary>
        private static int _limitAccessLessTime = 1500;
        private static readonly object AsyncHandleResultForQueryObjLock = new object();
        /// <summary>
        /// Shared by all result queries and touched only under AsyncHandleResultForQueryObjLock; it
        /// is null until the first query.
        /// </summary>
        private static Stopwatch AsyncHandleResultForQueryStopwatch = null;

        private static JsonSerializerSettings JsonSettings
        {
            get
            {
                if (null == _jsonSettings)
                {
                    _jsonSettings = new JsonSerializerSettings
                    {
                        Formatting = Formatting.None,
                        TypeNameHandling = TypeNameHandling.None,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        DateTimeZoneHandling = DateTimeZoneHandling.Local,
                        NullValueHandling = NullValueHandling.Ignore
                    };
                    // Dates in responses go through JsonDateTimeConverter, so they come back as
                    // local time, and empty or unparseable text becomes SqlDateTime.MinValue.
                    _jsonSettings.Converters.Add(new JsonDateTimeConverter());
                }
                return _jsonSettings;
            }
        }

        public RealNameService(IHttpClientFactory clientFactory, IServiceProvider service, ICapPublisher capPublisher, IHostingEnvironment env, ILoggerFactory loggerFactory)
            : base(capPublisher, env, loggerFactory)
        {
            _clientFactory = clientFactory;
            _service = service;
            _logger = loggerFactory.CreateLogger<RealNameService>();
            _capPublisher = capPublisher;
        }

        #region 8. 劳务用工系统数据上传平台

        /// <summary>
        /// Returns true only when every corp of every request was accepted. The first rejected call
        /// returns false at once: later corps are left unsent while earlier ones stay pushed. A
        /// null or empty request gives false, and a request with no corps counts as success. Each
        /// call blocks on .Result, so the returned task is already completed.
        /// </summary>
        public override Task<bool> PushProjectAsync(IEnumerable<PushProjectRequest> request, AuthInfo auth)
        {
            var newAuth = GetGeneralContractor(auth);
            // Signature doubles as the throttle interval in milliseconds, so "1500" spaces calls
            // 1.5 s apart. Text that is not an integer sets the shared interval to 0, which turns
            // the waiting off.
            int.TryParse(newAuth.Signature, out _limitAccessLessTime);

            if (null != request && request.Any())
            {
                // This stopwatch is local to one push, so its first call waits for nothing and
                // spacing applies only between calls of the same push.
                Stopwatch apiLimitAccessStopwatch = null;
                foreach (var item in request)
                {
                    if (item.Corps != null && item.Corps.Count() > 0)
                    {
                        foreach (var corp in item.Corps)
                        {
                            #region 劳务公司

                            // Corps whose type equals this TeamType value are uploaded as
                            // companies; every other type is handled as a project subcontractor
                            // below.
                            if (corp.CorpType == (long)TeamType.人力资源公司)
                            {
                                var subData = new CorpModel
                                {
                                    CorpCode = corp.CorpCode,
                                    CorpName = corp.CorpName,
                                    CorpType = corp.CorpType.ToString(),

                                    AreaCode = corp.District.ToString(),
                                    Address = corp.Address,
                                    LegalMan = corp.LegalRepresentative,
                                    LegalManIDCardType = "01", // 目前法人只支持身份证
                                    LegalManIDCardNumber = EncriptionHelper.Encrypt(corp.LegalPersonIdCard, newAuth.AppSecret, CipherMode.CBC, PaddingMode.PKCS7),
                                    RegCapital = corp.RegisteredCapital,
                                    EstablishDate = corp.FoundedDate.ToString("yyyy-MM-dd").Value(),
                                    OfficePhone = corp.OfficePhone,
                                    FaxNumber = corp.FaxNumber,
                                    Linkman = corp.LinkMan,
                                    LinkTel = corp.LinkPhone,
                                    Email = corp.Email,
                                    Website = corp.WebSite,
                                    Remark = corp.Notes
                                };

                                DoApiLimitAccess(ref apiLimitAccessStopwatch);
                                // The payload is serialized with default Json.NET settings rather
                                // than JsonSettings, so null properties are sent as null.
                                var result = RequestServerCommon2(new RequestData { Data = JsonConvert.SerializeObject(subData), Method = "Corp.Upload" }, newAuth).Result;
                                // result.Data holds the serial number that AsyncQueryExecuteResult
                                // stores for later polling.
                                if (result.HasVal() && result.IsSuccessful) // 上传成功之后，检查上传结果
                                    AsyncQueryExecuteResult(corp, result, newAuth);
                                else
                                    return Task.FromResult(false);
                            }

                            #endregion

                            #region 劳务分包

                            else
                            {
                                // PageSize 1 is enough, because the query only decides through
                                // TotalCount whether this corp is already on the project
                                // identified by AppKey.
                                var pageData = new QueryBaseModel
                                {
                                    PageIndex = 0,
                                    PageSize = 1,
                                    ProjectCode = newAuth.AppKey,
                                    CorpCode = corp.CorpCode,
                                    CorpName = corp.CorpName
                                };

                                var subData = new ProjectSubContractorModel
                                {
                                    ProjectCode = newAuth.AppKey,
                                    CorpCode = corp.CorpCode,
                                    CorpName = corp.CorpName,
                                    CorpType = corp.CorpType.ToString("000"),
                                    EntryTime = corp.EntryTime.ToString("yyyy-MM-dd HH:mm:ss").Value(),
                                    ExitTime = corp.ExitTime.ToString("yyyy-MM-dd HH:mm:ss").Value(),
                                    PmName = corp.PMName,
                                    PmIDCardType = "01",
                                    PmIDCardNumber = EncriptionHelper.Encrypt(corp.PMIdCard, newAuth.AppSecret, CipherMode.CBC, PaddingMode.PKCS7),
                                    PmPhone = corp.PMPhone,
                                    BankInfos = new List<BankInfo>()
                                };

                                // One wait covers both the query and the Update or Add that
                                // follows it, so those two calls are not spaced from each other.
                                DoApiLimitAccess(ref apiLimitAccessStopwatch);
                                if (subData.HasVal())
                                {
                                    var queryResult = RequestServerCommon2(new RequestData { Data = JsonConvert.SerializeObject(pageData), Method = "ProjectSubContractor.Query" }, newAuth).Result;
                                    // A failed query ends the whole push with false before
                                    // anything is written.
                                    if (queryResult.IsSuccessful)
                                    {
                                        var rd = JsonConvert.DeserializeObject<QueryResponseData<ProjectSubContractorModel>>(queryResult.Data, JsonSettings);
                                        // A null response body or a count of zero falls through to
                                        // Add.
                                        if (rd.HasVal() && rd.TotalCount > 0)
                                        {
                                            var requestUpload = new RequestData { Data = JsonConvert.SerializeObject(subData), Method = "ProjectSubContractor.Update" };
                                            var resultUpload = RequestServerCommon2(requestUpload, newAuth).Result;

                                            if (resultUpload.HasVal() && resultUpload.IsSuccessful) // 上传成功之后，检查上传结果
                                                AsyncQueryExecuteResult(corp, resultUpload, newAuth);
                                            else
                                                return Task.FromResult(false);

                                            // Skips the Add below for a subcontractor that already
                                            // exists.
                                            continue;
                                        }
                                    }
                                    else
                                        return Task.FromResult(false);

                                    var requestAdd = new RequestData { Data = JsonConvert.SerializeObject(subData), Method = "ProjectSubContractor.Add" };
                                    var resultAdd = RequestServerCommon2(requestAdd, newAuth).Result;

                                    if (resultAdd.HasVal() && resultAdd.IsSuccessful) // 上传成功之后，检查上传结果
                                        AsyncQueryExecuteResult(corp, resultAdd, newAuth);
                                    else
                                        return Task.FromResult(false);

                                    continue;
                                }
                            }

                            #endregion 劳务分包
                        }
                    }
                }

                return Task.FromResult(true);
            }

            return Task.FromResult(false);
        }

        /// <summary>
        /// Polls the platform once for the serial number in RequestSerialNo and maps the answer to
        /// a status. The data's status field becomes Code; 20 means Successed, 0 means Initial and
        /// anything else means Fail. When the call fails, returns no data, or has no status field,
        /// Code stays "10" and the status is Fail.
        /// </summary>
        public override Task<PushExecuteResult> QueryExecuteResultAsync(QueryExecuteResultRequest request)
        {
            var result = AsyncHandleResultForQuery(request.RequestResult.RequestSerialNo, request.Auth).Result;
            string outId = string.Empty;
            string addMsg = "";

            result.Code = "10";

            if (result.IsSuccessful && result.Data != null)
            {
                // Only team and salary items yield an outside id; for other types the key stays
                // empty, so ItemOutId is empty.
                string outIdKey = string.Empty;
                if (request.RequestResult.ItemType == SyncItemType.Team)
                {
                    outIdKey = "teamSysno";
                }

                if (request.RequestResult.ItemType == SyncItemType.Salary)
                {
                    outIdKey = "payrollCode";
                }


                // JObject.Parse throws when the data is not a JSON object.
                var jobj = JObject.Parse(result.Data);
                if (jobj != null)
                {
                    int? status = jobj["status"]?.Value<int>();
                    string statusMessage = jobj["result"]?.Value<string>();
                    // The separator is added even when result is missing, so Message then ends
                    // with the separator alone.
                    addMsg = "，" + statusMessage;
                    if (status != null)
                    {
                        result.Code = status.ToString();
                    }
                    if (!string.IsNullOrWhiteSpace(outIdKey) && !string.IsNullOrWhiteSpace(statusMessage) && status != null && status == 20)
                    {
                        // Strips the braces and the key prefix: a Team result of "{teamSysno:123}"
                        // gives ItemOutId "123".
                        outId = statusMessage.Trim('{').Trim('}').Replace(outIdKey + ":", "");
                    }
                }
            }

            return Task.FromResult(new PushExecuteResult
            {
                Id = request.RequestResult.Id,
                SyncLogId = request.RequestResult.SyncLogId,
                ItemId = request.RequestResult.ItemId,
                ItemOutId = outId,
                ItemType = request.RequestResult.ItemType,
                ProviderName = request.RequestResult.ProviderName,
                Code = result.Code,
                Message = result.Message + addMsg,
                IsSuccessful = result.IsSuccessful,
                Status = result.Code == "20" ? ExecuteResultStatus.Successed : (result.Code == "0" ? ExecuteResultStatus.Initial : ExecuteResultStatus.Fail)
            });
        }

        #endregion

        #region 辅助代码

        /// <summary>
        /// Builds a fresh AuthInfo. An OrgOutId packed as three colon-separated parts,
        /// "key:secret:org", fills AppKey, AppSecret and OrgOutId in that order. With any other
        /// number of parts those three stay null, and only EndPoint and Signature are copied.
        /// </summary>
        private AuthInfo GetGeneralContractor(AuthInfo auth)
        {
            var newAuth = new AuthInfo
            {
                EndPoint = auth.EndPoint,
                Signature = auth.Signature
            };

            if (!string.IsNullOrWhiteSpace(auth.OrgOutId))
            {
                var attr = auth.OrgOutId.Split(':');
                if (attr != null && attr.Length == 3)
                {
                    newAuth.AppKey = attr[0];
                    newAuth.AppSecret = attr[1];
                    newAuth.OrgOutId = attr[2];
                }
            }

            return newAuth;
        }

        /// <summary>
        /// Packs the sync item and the serial number from result.Data into a
        /// QueryExecuteResultRequest for the base class; Id and ItemId both take the item's Id.
        /// </summary>
        private void AsyncQueryExecuteResult(ISyncItem item, UpstreamResultMessage result, AuthInfo auth)
        {
            var request = new QueryExecuteResultRequest
            {
                Auth = auth,
                RequestResult = new UpstreamResult
                {
                    Id = item.Id,
                    SyncLogId = item.SyncId,
                    ItemType = item.ItemType,
                    ItemId = item.Id,
                    ProviderName = item.ProviderName,
                    RequestSerialNo = result.Data,
                    IsSuccessful = true
                }
            };

            base.AsyncQueryExecuteResult(request);
        }

        /// <summary>
        /// Downloads a file through the named client, so the retry policy applies, and returns the
        /// whole body as Base64. A non-success status that survives the retries throws
        /// HttpRequestException from EnsureSuccessStatusCode.
        /// </summary>
        public async Task<string> GetFileBase64StringByUrl(string url)
        {
            var result = string.Empty;
            using (var client = _clientFactory.CreateClient(ProviderName))
            {
                using (var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, url))
                {
                    try
                    {
                        using (var httpResponseMessage = await client.SendAsync(httpRequestMessage))
                        {
                            httpResponseMessage.EnsureSuccessStatusCode();
                            var bytes = await httpResponseMessage.Content.ReadAsByteArrayAsync();
                            result = Convert.ToBase64String(bytes);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }

            return result;
        }

        private async Task<UpstreamResultMessage> RequestServerCommon2(RequestData request, AuthInfo auth)
        {
            return await RequestServer(request, auth);
        }

        /// <summary>
        /// Reduces the result to its success flag, dropping the code, message and data.
        /// </summary>
        private async Task<bool> RequestServerCommon(RequestData request, AuthInfo auth)
        {
            var result = await RequestServer(request, auth);
            return result.IsSuccessful;
        }

        private void SetRequestProject(RequestBase request, AuthInfo auth)
        {
            // new Uri needs an absolute address, so a relative or null EndPoint throws here before
            // anything is sent.
            request.EndPointBaseUri = new Uri(auth.EndPoint);
            request.Logger = _logger;
            request.Service = _service;
        }

        /// <summary>
        /// Builds the signed envelope for one API call from the application key, the data, the
        /// method, a fresh nonce and a local timestamp.
        /// </summary>
        private async Task<ResponseResult> RequestServerAsync(RequestData request, AuthInfo auth)
        {
            //获取一个配置好的客户端
            var client = _clientFactory.CreateClient(ProviderName);
            var requestInfo = new RequestInfo
            {
                Appid = auth.AppKey,
                Data = request.Data.Replace("\r","\r\n"),
                Format = "json",
                Method = request.Method,
                Nonce = Guid.NewGuid().ToString("N"),
                Timestamp = DateTime.Now.ToString("yyyyMMddHHmmss"),
                Version = "1.0"
            };
            // Corpsign needs the timestamp, so it is set after the object is built; Sign is built
            // last, from requestInfo with Corpsign already filled in.
            requestInfo.Corpsign = EncriptionHelper.BuildCorpSign(auth.OrgOutId, requestInfo.Timestamp, auth.AppSecret);
            requestInfo.Sign = EncriptionHelper.BuildSHA256Sign(requestInfo, auth.AppSecret);
            SetRequestProject(requestInfo, auth);
            // The response body is read with JsonSettings.
            return await client.ExecuteAsyc<ResponseResult>(requestInfo, JsonSettings);
        }

        /// <summary>
        /// Sends the request and copies the answer; Data holds the text of the answer's data: the
        /// string itself, or the JSON text of an object.
        /// </summary>
        private async Task<UpstreamResultMessage> RequestServer(RequestData request, AuthInfo auth)
        {
            var response = await RequestServerAsync(request, auth);
            return new UpstreamResultMessage
            {
                IsSuccessful = response.IsSuccessful,
                Code = response.Code,
                Message = response.Message,
                Data = response.Data is JToken data ? data.ToString(Formatting.None) : response.Data?.ToString()
            };
        }

        /// <summary>
        /// Takes the static lock so that result queries from all instances run one at a time and
        /// are spaced by the shared stopwatch. The request blocks on .Result because await is not
        /// allowed inside a lock body, so the method returns an already completed task.
        /// </summary>
        private async Task<UpstreamResultMessage> AsyncHandleResultForQuery(string data, AuthInfo auth)
        {
            UpstreamResultMessage result;
            lock (AsyncHandleResultForQueryObjLock)
            {
                var requestData = new RequestData
                {
                    Data = data,
                    Method = "AsyncHandleResult.Query"
                };
                DoApiLimitAccess(ref AsyncHandleResultForQueryStopwatch);
                result = RequestServer(requestData, auth).Result;
            }
            return await Task.FromResult(result);
        }

        /// <summary>
        /// Waits so that calls are at least _limitAccessLessTime apart, measured from the start of
        /// the previous call. With a null stopwatch the first call only creates and starts it. With
        /// 1500 ms and 400 ms elapsed, Thread.Sleep blocks the thread for 1105 ms; at 1500 ms or
        /// more there is no wait.
        /// </summary>
        private void DoApiLimitAccess(ref Stopwatch stopwatch)
        {
            if (stopwatch == null)
            {
                stopwatch = new Stopwatch();
            }
            else
            {
                stopwatch.Stop();
                if (stopwatch.ElapsedMilliseconds < _limitAccessLessTime)
                {
                    Thread.Sleep(_limitAccessLessTime - (int)stopwatch.ElapsedMilliseconds + 5); //间隔1.5s，保险起见加了5ms
                }
                // Reset followed by Start makes the next measurement begin at this call.
                stopwatch.Reset();
            }
            stopwatch.Start();
        }
        #endregion
    }
}
