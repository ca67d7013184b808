// Stand-in for the national construction-worker platform's open.api, which is not here.
// Usage: dotnet run --project stubs/Platform -- <url> <appid> <appsecret>
using Platform;

new PlatformStandIn(args[1], args[2]).Build(args[0]).Run();
