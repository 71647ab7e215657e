/*
 * End-to-end tests start the site with the repository's start script, wait until it answers on
 * port 8080, and then send it real HTTP requests. HostFixture owns the server process and one
 * HttpClient; xUnit creates it once for the WebTests class through IClassFixture and disposes it
 * after the class's tests, so all of them share that server and client. Assertions check only
 * status codes and fragments of the returned text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace myOptionWeb.Tests
{
    /// <summary>
    /// Runs the repository's start command (nginx in front of fastcgi-mono-server4) for the web tests,
    /// and stops it after them.
    /// </summary>
    public class HostFixture : IDisposable
    {
        public const string Site = "http://127.0.0.1:8080/";
        readonly Process host;
        public readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromMinutes(2) };

        public HostFixture()
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            // TrimEnd('/') is needed because GetDirectoryName of a path ending in a slash only
            // drops the slash instead of moving up one folder.
            while (!File.Exists(Path.Combine(root, "start")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            // exec makes the start script replace the bash process, so host.Id is the script's own
            // id and the kill in Dispose reaches it.
            host = Process.Start(new ProcessStartInfo("bash", "-c 'exec ./start >/dev/null 2>&1'") { WorkingDirectory = root, UseShellExecute = false });
            for (int tries = 0; ; tries++)
            {
                // Any response, whatever its status, means the server is up; a refused connection
                // surfaces from .Result as AggregateException. After 120 waits of 500 ms, about a
                // minute, the filter fails and the exception ends the fixture.
                try { Client.GetAsync(Site).Result.Dispose(); return; }
                catch (AggregateException) when (tries < 120) { Thread.Sleep(500); }
            }
        }

        public void Dispose()
        {
            // kill sends the default SIGTERM; the fixture then waits for the host itself to exit.
            Process.Start("kill", host.Id.ToString()).WaitForExit();
            host.WaitForExit();
        }
    }

    /// <summary>
    /// The client list, detail and update jobs, as a browser's requests reach them.
    /// </summary>
    public class WebTests : IClassFixture<HostFixture>
    {
        readonly HttpClient client;

        public WebTests(HostFixture fixture)
        {
            client = fixture.Client;
        }

        async Task<(HttpStatusCode, string)> Post(string path, string json)
        {
            using (var answer = await client.PostAsync(HostFixture.Site + path, new StringContent(json, Encoding.UTF8, "application/json")))
                return (answer.StatusCode, await answer.Content.ReadAsStringAsync());
        }

        [Theory]
        [InlineData("")]
        [InlineData("Client/ClientList")]
        public async Task ClientListShowsEveryClientAndItsScriptsAnswer(string path)
        {
            var page = await client.GetStringAsync(HostFixture.Site + path);

            foreach (var name in new[] { "Klark", "Verlinde", "Faulty", "Pericolta", "Vanity", "Vane", "Frog", "Wisdom", "Well", "Me", "Sole" })
                Assert.Contains("<td>" + name + "</td>", page);
            // Script src values are resolved against the page's own URL, so relative paths are
            // checked from both the root and Client/ClientList, which the Default route maps to
            // the same page.
            var scripts = Regex.Matches(page, "<script src=\"([^\"]+)\"");
            Assert.Equal(7, scripts.Count);
            foreach (Match script in scripts)
                using (var answer = await client.GetAsync(new Uri(new Uri(HostFixture.Site + path), script.Groups[1].Value)))
                    Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
        }

        [Fact]
        public async Task GetClientShowsTheClientsForm()
        {
            var (status, form) = await Post("Client/getClient/3", "");

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Contains("value=\"Basil\"", form);
            Assert.Contains("value=\"Faulty\"", form);
            Assert.Contains("value=\"Towels lane\"", form);
        }

        /// <summary>
        /// Rule failures still answer 200 with their messages, two of them joined by a comma;
        /// '&lt;' followed by a letter, and '&amp;#', are refused with 500, while '&lt;' followed
        /// by a space passes.
        /// </summary>
        [Theory]
        [InlineData("Jonathan", "Frog", "Vet", "Dustin", HttpStatusCode.OK, "value=\"Pericolta\"")]
        [InlineData("Flinty", "Well", "IT", "Brook on water", HttpStatusCode.OK, "value=\"Wisdom\"")]
        [InlineData("Jonathan", "", "", "Dustin", HttpStatusCode.OK, "Name is mandatory,Profession is mandatory")]
        [InlineData("Daltavia", "Me", "Cook", "Clockerly", HttpStatusCode.OK, "A matchNone is returned")]
        [InlineData("Jonathan", "Frog", "Vet", "Nowhere", HttpStatusCode.OK, "Specified argument was out of the range of valid values")]
        [InlineData("<b", "Frog", "Vet", "Dustin", HttpStatusCode.InternalServerError, "Dangerous Input Detected")]
        [InlineData("&#60", "Frog", "Vet", "Dustin", HttpStatusCode.InternalServerError, "Dangerous Input Detected")]
        [InlineData("a < b", "Well", "IT", "Brook on water", HttpStatusCode.OK, "value=\"Clara\"")]
        public async Task UpdateClientGivesTheOutcomeOfItsRules(string prename, string name, string profession, string locality, HttpStatusCode expectedStatus, string expected)
        {
            // The JSON is built by concatenation, so test values must not contain quotes or
            // backslashes.
            var json = "{\"Id\":8,\"Prename\":\"" + prename + "\",\"Name\":\"" + name + "\",\"Profession\":\"" + profession
                + "\",\"DeliveryAddress\":{\"Street\":\"Broadstreet\",\"HouseNo\":\"1823\",\"PostalCode\":\"3000JK\",\"Locality\":\"" + locality + "\"}}";

            var (status, answer) = await Post("Client/UpdateClient", json);

            Assert.Equal(expectedStatus, status);
            Assert.Contains(expected, answer);
        }
    }
}
