// Plain stand-ins for what the sync host hands in, which is not here: the provider base class,
// the message bus and the AutoMapper configuration base.
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using VelraTro.Security.Model;

namespace VelraTro.Security.Upstream.Abstractions
{
    /// <summary>
    /// Base of a provider that the host picks by its [Provider] name.
    /// </summary>
    public abstract class BaseRealNameService
    {
        private readonly CAP.ICapPublisher _capPublisher;

        protected BaseRealNameService(CAP.ICapPublisher capPublisher, IHostingEnvironment env, ILoggerFactory loggerFactory)
        {
            _capPublisher = capPublisher;
        }

        /// <summary>
        /// How long the host waits before it polls an upload's result.
        /// </summary>
        public abstract TimeSpan Delay { get; }

        public abstract Task<bool> PushProjectAsync(IEnumerable<PushProjectRequest> request, AuthInfo auth);

        public abstract Task<PushExecuteResult> QueryExecuteResultAsync(QueryExecuteResultRequest request);

        /// <summary>
        /// Publishes the request, so that the host polls its result later.
        /// </summary>
        protected void AsyncQueryExecuteResult(QueryExecuteResultRequest request)
        {
            _capPublisher.Publish(request);
        }
    }
}

namespace VelraTro.CAP
{
    /// <summary>
    /// The message bus.
    /// </summary>
    public interface ICapPublisher
    {
        void Publish(object content);
    }

    /// <summary>
    /// Keeps what is published, in order, for the host's subscriber to take.
    /// </summary>
    public class MemoryCapPublisher : ICapPublisher
    {
        public ConcurrentQueue<object> Published { get; } = new ConcurrentQueue<object>();

        public void Publish(object content)
        {
            Published.Enqueue(content);
        }
    }
}

namespace VelraTro.AutoMapper
{
    public abstract class AutoMapperConfiguration
    {
        public abstract void Configure();
    }
}
