/*
 * Adds no members, so its JSON shape is exactly ProjectWorkerModel's.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.QG.Model
{
    public class AddProjectWorkerModel : ProjectWorkerModel
    {
    }
}
