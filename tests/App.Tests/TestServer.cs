using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Certificates.Server;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;

namespace App.Tests
{
    /// <summary>
    /// The backend stand-in (stubs/server) hosted in the test on a free loopback port, with its store at hand;
    /// Environment points the phone at it.
    /// </summary>
    public sealed class TestServer : IDisposable
    {
        private readonly WebApplication _app;

        public TestServer()
        {
            _app = Program.CreateApp(new[] { "--urls", "http://127.0.0.1:0" });
            _app.StartAsync().GetAwaiter().GetResult();
            Store = _app.Services.GetRequiredService<Store>();
            Address = _app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First() + "/api/";
        }

        public Store Store { get; }

        public string Address { get; }

        public Dictionary<string, string> Environment => new Dictionary<string, string> { ["CERTIFICATES_API"] = Address };

        public void Dispose() => _app.StopAsync().GetAwaiter().GetResult();
    }

    /// <summary>
    /// The backend stand-in for the app's code that runs in the test process: RestService reads CERTIFICATES_API once.
    /// </summary>
    static class InProcessBackend
    {
        internal static readonly TestServer Server = new TestServer();

        [ModuleInitializer]
        internal static void PointTheAppAtIt() => System.Environment.SetEnvironmentVariable("CERTIFICATES_API", Server.Address);
    }
}
