// Does the sync host's part, which is not here: it registers the QG provider, picks it by its
// [Provider] name, pushes the projects in the JSON file named on the command line, then polls
// each upload that the provider published.
// Usage: dotnet run --project example -- example/push.json
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using VelraTro.CAP;
using VelraTro.Security.Model;
using VelraTro.Security.Upstream.Abstractions;

var builder = WebApplication.CreateBuilder();
builder.Logging.SetMinimumLevel(LogLevel.Warning);
var publisher = new MemoryCapPublisher();
builder.Services.AddSingleton<ICapPublisher>(publisher);
builder.Services.AddQGRealNameService();
using var host = builder.Build();

var provider = host.Services.GetServices<BaseRealNameService>()
    .Single(service => service.GetType().GetCustomAttribute<ProviderAttribute>()?.Name == "QG");
var input = JsonConvert.DeserializeAnonymousType(File.ReadAllText(args[0]), new { Auth = new AuthInfo(), Projects = new List<PushProjectRequest>() });

Console.WriteLine(await provider.PushProjectAsync(input.Projects, input.Auth));
while (publisher.Published.TryDequeue(out var message))
{
    if (message is QueryExecuteResultRequest request)
        Console.WriteLine(JsonConvert.SerializeObject(await provider.QueryExecuteResultAsync(request), new StringEnumConverter()));
}
