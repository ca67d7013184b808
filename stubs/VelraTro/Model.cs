// Stand-in for the maker's shared model library (VelraTro.Security.Model), which is not here:
// only the members that the QG provider uses.
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using VelraTro.Security.Model.Enums;
using VelraTro.Security.Model.Labor;

namespace VelraTro.Security.Model
{
    /// <summary>
    /// The credentials and address of an upstream platform.
    /// </summary>
    public class AuthInfo
    {
        public string EndPoint { set; get; }
        public string Signature { set; get; }
        public string AppKey { set; get; }
        public string AppSecret { set; get; }
        public string OrgOutId { set; get; }
    }

    /// <summary>
    /// An item that the host syncs to an upstream platform.
    /// </summary>
    public interface ISyncItem
    {
        string Id { get; }
        string SyncId { get; }
        SyncItemType ItemType { get; }
        string ProviderName { get; }
    }

    /// <summary>
    /// One project to push, with its companies.
    /// </summary>
    public class PushProjectRequest
    {
        public List<Corp> Corps { set; get; }
    }

    /// <summary>
    /// What an upload answered, kept so that its handling result can be polled.
    /// </summary>
    public class UpstreamResult
    {
        public string Id { set; get; }
        public string SyncLogId { set; get; }
        public SyncItemType ItemType { set; get; }
        public string ItemId { set; get; }
        public string ProviderName { set; get; }
        public string RequestSerialNo { set; get; }
        public bool IsSuccessful { set; get; }
        public string Code { set; get; }
        public string Message { set; get; }
    }

    /// <summary>
    /// Asks a provider how the platform handled an upload.
    /// </summary>
    public class QueryExecuteResultRequest
    {
        public AuthInfo Auth { set; get; }
        public UpstreamResult RequestResult { set; get; }
    }

    /// <summary>
    /// How the platform handled an upload.
    /// </summary>
    public class PushExecuteResult
    {
        public string Id { set; get; }
        public string SyncLogId { set; get; }
        public string ItemId { set; get; }
        public string ItemOutId { set; get; }
        public SyncItemType ItemType { set; get; }
        public string ProviderName { set; get; }
        public string Code { set; get; }
        public string Message { set; get; }
        public bool IsSuccessful { set; get; }
        public ExecuteResultStatus Status { set; get; }
    }

    /// <summary>
    /// Names a provider; the host picks a provider by this name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class ProviderAttribute : Attribute
    {
        public string Name { get; }

        public ProviderAttribute(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// A property marked with it is not sent.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NotParameterAttribute : Attribute
    {
    }

    /// <summary>
    /// The path that a request is posted to, and its content type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class PostRequestAttribute : Attribute
    {
        public string Path { get; }
        public string ContentType { get; }

        public PostRequestAttribute(string path, string contentType)
        {
            Path = path;
            ContentType = contentType;
        }
    }

    /// <summary>
    /// Base of a request; its own properties are not sent.
    /// </summary>
    public class RequestBase
    {
        public virtual Uri EndPointBaseUri { set; get; }
        public ILogger Logger { set; get; }
        public IServiceProvider Service { set; get; }
    }

    /// <summary>
    /// Base of an answer.
    /// </summary>
    public class ResponseBase
    {
        public virtual bool IsSuccessful { get; }
    }
}
