/*
 * Shared request base that overrides the inherited endpoint URI and marks it NotParameter.
 */
using VelraTro.Security.Model;
using System;

namespace VelraTro.Security.Upstream.QG.Request
{
    public class BaseRequest : RequestBase
    {
        [NotParameter]
        public override Uri EndPointBaseUri { set; get; }
    }
}
