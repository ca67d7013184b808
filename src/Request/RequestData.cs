/*
 * Pairs a data string with a method name.
 */
namespace VelraTro.Security.Upstream.QG.Request
{
    public class RequestData
    {
        public string Data { set; get; }
        public string Method { set; get; }
    }
}
