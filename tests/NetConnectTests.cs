/*
 * Runs NetConnect and YouDaoTranslate end to end over real HTTP against an in-process
 * YoudaoApiServer. Each test instance starts its own server on a free port and points the
 * process-wide default proxy at it. The failure tests repoint the proxy at a closed or a silent
 * port. Results are read by polling IsGetResult and then ssyResult.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SuiShouYi.Translate;
using SuiShouYi.Translating;
using Xunit;
using YoudaoApi;

namespace SuiShouYi
{
    /// <summary>
    /// The translation service against the Youdao API stand-in, which the code's fixed address
    /// reaches through the default proxy.
    /// </summary>
    public class NetConnectTests : IDisposable
    {
        readonly YoudaoApiServer server = new YoudaoApiServer(0);
        readonly YouDaoTranslate translate = new YouDaoTranslate();
        readonly NetConnect netConnect;

        public NetConnectTests()
        {
            // The invariant culture's resources give the Chinese no-result message these tests
            // expect, as TranslateCompleteTests also checks.
            AppResource.Culture = CultureInfo.InvariantCulture;
            server.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port);
            netConnect = new NetConnect(translate);
        }

        public void Dispose()
        {
            server.Stop();
        }

        string Translate(string text)
        {
            netConnect.StartTranslation(text);
            // The result is not ready yet right after the start, so the reply must arrive
            // asynchronously.
            Assert.False(netConnect.IsGetResult());
            // This waits at most 30 seconds, so a reply that never comes fails the assertion below
            // instead of hanging the run.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!netConnect.IsGetResult() && DateTime.Now < end)
            {
                Thread.Sleep(20);
            }
            Assert.True(netConnect.IsGetResult());
            return translate.ssyResult;
        }

        [Fact]
        public void TranslatesAWordThenATextWithTheSameConnection()
        {
            Assert.Equal("你好\r\nint. 喂；哈罗\r\nn. 表示问候", Translate("hello"));
            // The server splits this into "hello", " & " and "world". It translates both words and
            // keeps the middle token, and gives no explains.
            Assert.Equal("你好 & 世界", Translate("hello & world"));
        }

        [Fact]
        public void UnknownWordAndFailedRequestGiveTheNoResultMessage()
        {
            Assert.Equal("原文输入有误，查无结果", Translate("qwertyuiop"));

            // Starting and then stopping a listener leaves a free port with nothing on it, so the
            // proxied request fails to connect.
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            // The expected message equals the first case's, so it is cleared and the failed
            // request must write it again.
            translate.ssyResult = null;
            Assert.Equal("原文输入有误，查无结果", Translate("hello"));
        }

        [Fact]
        public void ATextSentWhileOneIsPendingIsIgnored()
        {
            // This listener accepts connections but never answers, so the first request stays
            // pending.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port);
            netConnect.StartTranslation("hello");
            netConnect.StartTranslation("world");
            Assert.False(netConnect.IsGetResult());
            silent.Stop();
        }
    }
}
