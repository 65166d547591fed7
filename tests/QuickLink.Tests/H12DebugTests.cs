using System;
using System.Threading;
using DorsaVo.Common.Services;
using Brimeto.QuickLink.Client;
using Xunit;
using Xunit.Abstractions;
namespace QuickLink.Tests
{
    public class H12DebugTests
    {
        private readonly ITestOutputHelper output;
        public H12DebugTests(ITestOutputHelper output) { this.output = output; }
        [Fact]
        public void H12Debug()
        {
            TestCompositionRoot.Ensure();
            var l = CreationFactory.Factory.Get<QuickLinkClientListener>();
            Exception ex = null;
            var t = new Thread(() => { try { ((DorsaVo.Common.Interface.IDorsaVoListener)l).StartListening(); } catch (Exception e) { ex = e; } });
            t.Start();
            Thread.Sleep(3000);
            output.WriteLine("EP " + l.ListenerEndPoint + " EX " + ex);
        }
    }
}
