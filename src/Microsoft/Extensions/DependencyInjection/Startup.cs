using System.Net;
using VelraTro.AutoMapper;
using VelraTro.Security.Upstream.QG;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Polly;
using Polly.Extensions.Http;

namespace Microsoft.Extensions.DependencyInjection
{
    internal class AutoMapperConfigure : AutoMapperConfiguration
    {
        public override void Configure() { }
    }

    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Status codes treated as transient for retries; 404 is included, so a missing resource is
        /// retried as well as gateway and timeout failures.
        /// </summary>
        private static readonly HttpStatusCode[] httpStatusCodesWorthRetrying =
        {
            HttpStatusCode.NotFound, // 404
            HttpStatusCode.RequestTimeout, // 408
            HttpStatusCode.InternalServerError, // 500
            HttpStatusCode.BadGateway, // 502
            HttpStatusCode.ServiceUnavailable, // 503
            HttpStatusCode.GatewayTimeout // 504
        };
    }
}
