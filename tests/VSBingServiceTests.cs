/*
 * Runs VSBingService end to end over net.tcp. For each test, the constructor hosts the service
 * through Program.OpenHost and opens a channel with the same default binding, and Dispose tears
 * both down. The tests check the assembled query and that requests and click data reach the file
 * at Logger.LogFilePath.
 */
#region Using

using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using CommonFramework;
using Xunit;

#endregion

namespace CommonFramework.Tests
{
    /// <summary>
    /// Opens the service as Program does, on a free loopback port, and calls it over the default
    /// binding.
    /// </summary>
    public class VSBingServiceTests : IDisposable
    {
        /// <summary>
        /// Every query ends with the code-site filter in parentheses, so the expected strings
        /// append this.
        /// </summary>
        private static readonly string Query = "(" + Utility.Constants.CodeSites + ")";

        private readonly ServiceHost host;
        private readonly ChannelFactory<IVSBingContract> factory;
        private readonly IVSBingContract client;

        public VSBingServiceTests()
        {
            // Binding to port 0 lets the operating system pick a free port. Its number is read and
            // the listener released so the host can open on it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string address = "net.tcp://localhost:" + port + "/VSBingService";
            host = Program.OpenHost(address);
            factory = new ChannelFactory<IVSBingContract>(Utility.GetDefaultNetTcpBindingWCF(), new EndpointAddress(address));
            client = factory.CreateChannel();
        }

        public void Dispose()
        {
            // Abort drops the channel factory and host at once instead of waiting for a graceful
            // close.
            factory.Abort();
            host.Abort();
        }

        [Fact]
        public void GetBingQueryLogsTheRequestAndUsesRuntimeDetails()
        {
            // Only runtime data is set, so the query takes both language and project type from it.
            InputDataPacket packet = new InputDataPacket
            {
                RequestId = Guid.NewGuid().ToString(),
                SelectedText = "NullReferenceException",
                RuntimeUserData = new RuntimeInformation { CurrentLanguage = "CSharp", CurrentProjectType = "Console" }
            };
            Assert.Equal("NullReferenceException CSharp AND Console " + Query, client.GetBingQuery(packet));
            // The log is checked for the packet's ToString followed by a newline. The GUID request
            // id keeps this entry distinct from earlier ones in the same file.
            Assert.Contains(packet.ToString() + Environment.NewLine, File.ReadAllText(Logger.LogFilePath));
        }

        [Fact]
        public void GetBingQueryFallsBackToStaticDetails()
        {
            // With no runtime data the runtime details come back empty, so the service falls back
            // to the static language and project type.
            InputDataPacket packet = new InputDataPacket
            {
                SelectedText = "IndexOutOfRangeException",
                StaticUserData = new StaticInformation { MainLanguage = "VB", ProjectType = "Library" }
            };
            Assert.Equal("IndexOutOfRangeException VB AND Library " + Query, client.GetBingQuery(packet));
        }

        [Fact]
        public void PostClickLogWritesTheLogFile()
        {
            // A GUID makes the click text unique, so finding it in the shared log file shows that
            // this call wrote it.
            string clicData = "click " + Guid.NewGuid();
            client.PostClickLog(clicData);
            Assert.Contains(clicData + Environment.NewLine, File.ReadAllText(Logger.LogFilePath));
        }
    }
}
