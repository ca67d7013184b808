/*
 * Class-level attribute holding one read-only string set through its constructor.
 */
using System;

namespace VelraTro.Security.Upstream.QG.Model
{
    /// <summary>
    /// At most one per class, and subclasses inherit it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class MethodAttribute : Attribute
    {
        private readonly string _method;
        public string Method => _method;

        public MethodAttribute(string method)
        {
            _method = method;
        }
    }
}
