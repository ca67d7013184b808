/*
 * Registers the QG real-name provider: a named HttpClient with a Polly retry policy, the provider
 * as a transient BaseRealNameService, and an empty AutoMapper configuration as a singleton. The
 * collection is returned so calls can be chained.
 */
using System;
using System.Linq;
using System.Net;
using VelraTro.AutoMapper;
using VelraTro.Security.Upstream.Abstractions;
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
        /// Polly's transient set already covers network errors, 5xx and 408, so adding this list
        /// means 404 answers are retried too.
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

        /// <summary>
        /// Registers the QG provider with its named HttpClient, which retries transient failures
        /// and the status codes above a few times with a short back-off.
        /// </summary>
        public static IServiceCollection AddQGRealNameService(this IServiceCollection services)
        {
            // The client name matches the one RealNameService passes to CreateClient. After the
            // first try it retries up to three times, waiting 200, 400, then 600 ms.
            services.AddHttpClient(RealNameService.ProviderName)
                .AddPolicyHandler(HttpPolicyExtensions.HandleTransientHttpError()
                    .OrResult(response => httpStatusCodesWorthRetrying.Contains(response.StatusCode))
                    .WaitAndRetryAsync(3, retryAttempt => TimeSpan.FromMilliseconds(200 * retryAttempt)));
            // TryAddEnumerable skips an implementation type that is already registered, so calling
            // this twice adds no duplicate provider.
            services.TryAddEnumerable(ServiceDescriptor.Transient<BaseRealNameService, RealNameService>());
            services.TryAddEnumerable(ServiceDescriptor.Singleton<AutoMapperConfiguration, AutoMapperConfigure>());
            return services;
        }
    }
}
