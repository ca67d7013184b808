using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Platform;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;
using VelraTro.CAP;
using VelraTro.Security.Model;
using VelraTro.Security.Model.Enums;
using VelraTro.Security.Model.Labor;
using VelraTro.Security.Upstream.Abstractions;
using VelraTro.Security.Upstream.QG;
using VelraTro.Security.Upstream.QG.Common;
using Xunit;

namespace VelraTro.Security.Upstream.QG.Tests
{
    /// <summary>
    /// Each test joins the code as the example does: the registration method, the provider picked
    /// by its name, and the platform stand-in on a free loopback port.
    /// </summary>
    public class RealNameServiceTests : IAsyncLifetime
    {
        private const string AppKey = "P2026001";
        private const string AppSecret = "0123456789abcdef";

        private readonly PlatformStandIn _platform = new PlatformStandIn(AppKey, AppSecret);
        private readonly MemoryCapPublisher _publisher = new MemoryCapPublisher();
        private WebApplication _platformApp;
        private WebApplication _host;
        private BaseRealNameService _provider;
        private AuthInfo _auth;

        public async Task InitializeAsync()
        {
            // Port 0 lets the system pick a free port. EndPoint is therefore read only after
            // StartAsync, when Urls holds the bound address.
            _platformApp = _platform.Build("http://127.0.0.1:0");
            await _platformApp.StartAsync();
            // OrgOutId is built as appkey:secret:org. The wrong-secret case in the second test
            // changes only its middle part.
            _auth = new AuthInfo { EndPoint = _platformApp.Urls.First(), Signature = "0", OrgOutId = $"{AppKey}:{AppSecret}:ORG001" };

            var builder = WebApplication.CreateBuilder();
            builder.Services.AddSingleton<ICapPublisher>(_publisher);
            builder.Services.AddQGRealNameService();
            _host = builder.Build();
            _provider = _host.Services.GetServices<BaseRealNameService>()
                .Single(service => service.GetType().GetCustomAttribute<ProviderAttribute>()?.Name == "QG");
        }

        public async Task DisposeAsync()
        {
            await _platformApp.DisposeAsync();
            await _host.DisposeAsync();
        }

        private static Corp LabourCompany(string name) => new Corp { Id = "1", CorpType = (long)TeamType.人力资源公司, CorpCode = "C1", CorpName = name, District = "110101", LegalPersonIdCard = "110101198001010011" };

        private static Corp SubContractor() => new Corp { Id = "2", CorpType = 2, CorpCode = "C2", CorpName = "分包", District = "110101", PMIdCard = "110101198502020022" };

        private Task<bool> PushAsync(AuthInfo auth, params Corp[] corps)
            => _provider.PushProjectAsync(new[] { new PushProjectRequest { Corps = corps.ToList() } }, auth);

        /// <summary>
        /// Dequeues in publish order and keeps polling until the queue is empty. A second call
        /// therefore sees only messages published after the first.
        /// </summary>
        private async Task<List<PushExecuteResult>> PollPublishedAsync()
        {
            var results = new List<PushExecuteResult>();
            while (_publisher.Published.TryDequeue(out var message))
                results.Add(await _provider.QueryExecuteResultAsync((QueryExecuteResultRequest)message));
            return results;
        }

        [Fact]
        public async Task PushThenPoll_KeepsBothCompanies_AndPushingAgainUpdates()
        {
            Assert.True(await PushAsync(_auth, LabourCompany("劳务"), SubContractor()));
            Assert.True(_platform.Corps.ContainsKey("C1"));
            Assert.True(_platform.SubContractors.ContainsKey(AppKey + "|C2"));
            var results = await PollPublishedAsync();
            Assert.Equal(2, results.Count);
            Assert.All(results, result => Assert.Equal((ExecuteResultStatus.Successed, "20"), (result.Status, result.Code)));

            // Add would fail on a kept subcontractor, so a success here is the Update path.
            Assert.True(await PushAsync(_auth, SubContractor()));
            Assert.Equal(ExecuteResultStatus.Successed, Assert.Single(await PollPublishedAsync()).Status);
        }

        [Fact]
        public async Task Push_FailsOnEmptyListAndWrongSecret_AndPollReportsAFailedHandling()
        {
            // An empty project list gives false.
            Assert.False(await _provider.PushProjectAsync(new List<PushProjectRequest>(), _auth));
            // A wrong secret must also give false.
            Assert.False(await PushAsync(new AuthInfo { EndPoint = _auth.EndPoint, Signature = "0", OrgOutId = $"{AppKey}:fedcba9876543210:ORG001" }, SubContractor()));

            Assert.True(await PushAsync(_auth, LabourCompany("")));
            var result = Assert.Single(await PollPublishedAsync());
            Assert.Equal(ExecuteResultStatus.Fail, result.Status);
            Assert.Contains("corpName is required", result.Message);
        }

        [Fact]
        public async Task GetFileBase64StringByUrl_RetriesANotFound()
        {
            var bytes = new byte[] { 1, 2, 3, 250 };
            var calls = 0;
            await using var files = WebApplication.Create();
            files.Urls.Add("http://127.0.0.1:0");
            // The first request gets 404 and every later one gets the bytes. Calls being 2 below
            // shows exactly one retry after a not-found.
            files.MapGet("/file", () => ++calls == 1 ? Results.NotFound() : Results.Bytes(bytes));
            await files.StartAsync();

            var base64 = await ((RealNameService)_provider).GetFileBase64StringByUrl(files.Urls.First() + "/file");

            Assert.Equal(Convert.ToBase64String(bytes), base64);
            Assert.Equal(2, calls);
        }
    }

    public class EncriptionHelperTests
    {
        [Fact]
        public void DecryptGivesBackWhatEncryptMade_EmptyStaysEmpty_AndAShortKeyThrows()
        {
            // A 32-character key. The round trip below is decrypted with CBC and PKCS7 and must
            // give back the plain text.
            var encrypted = EncriptionHelper.Encrypt("110101198001010011", "0123456789abcdef0123456789abcdef");

            Assert.NotEqual("110101198001010011", encrypted);
            Assert.Equal("110101198001010011", EncriptionHelper.Decrypt(encrypted, "0123456789abcdef0123456789abcdef", CipherMode.CBC, PaddingMode.PKCS7));
            // Empty text gives empty output, checked here with a 16-character key.
            Assert.Equal(string.Empty, EncriptionHelper.Encrypt(string.Empty, "0123456789abcdef"));
            // A five-character key must throw ArgumentException.
            Assert.Throws<ArgumentException>(() => EncriptionHelper.Encrypt("text", "short"));
        }
    }
}
