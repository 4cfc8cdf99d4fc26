/*
 * Starts hosts through TestHost and checks what startup wires up: the authentication schemes and
 * policy chosen by an env flag, hex-encoded protection for cookie tickets, OIDC state and temp
 * data, session and localization options, the default route per application type, unpacking of WAF
 * fields and logging of errors in the request pipeline, sign-in failure redirects, and trace ids.
 * Some tests send requests through the in-memory client to probe endpoints; others take options
 * and event handlers straight from the service provider. Each test starts its own host on a fresh
 * folder, so keys, logs and settings stay separate.
 */
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Claims;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authentication.OpenIdConnect;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Session;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Caching.SqlServer;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Utility.Core.Middleware;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Xunit;

namespace Startup.Tests
{
    public class StartupTests
    {
        /// <summary>
        /// Only an upper-case Y turns on the external schemes; lower-case y counts as off, just
        /// like N.
        /// </summary>
        [Theory, InlineData("N", false), InlineData("Y", true), InlineData("y", false)]
        public async Task W1_ServicesFollowTheEnvFlag(string flag, bool external)
        {
            string dir = TestHost.Folder(flag);
            using IHost host = TestHost.Start(dir);
            IServiceProvider sp = host.Services;
            // The names are compared as a sequence, so Cookies must be registered first.
            var schemes = (await sp.GetRequiredService<IAuthenticationSchemeProvider>().GetAllSchemesAsync()).Select(s => s.Name);
            Assert.Equal(external ? new[] { "Cookies", "Okta", "AzureAd" } : new[] { "Cookies" }, schemes);
            // The IdentityAuthorize policy exists only when the external schemes are on.
            Assert.Equal(external, sp.GetRequiredService<IOptions<AuthorizationOptions>>().Value.GetPolicy("IdentityAuthorize") != null);
            if (external)
            {
                var oidc = sp.GetRequiredService<IOptionsMonitor<OpenIdConnectOptions>>();
                Assert.Equal("https://127.0.0.1:5443/oauth2/default", oidc.Get("Okta").Authority);
                Assert.Equal("https://127.0.0.1:5443/tenant", oidc.Get("AzureAd").Authority);
                // The first external scheme protects OIDC state in hex and round-trips it; the
                // second cannot unprotect that value and returns null, so the two do not share a
                // protector.
                var okta = Assert.IsType<HexSecureDataFormat<string>>(oidc.Get("Okta").StringDataFormat);
                string state = okta.Protect("state");
                Assert.Equal("state", okta.Unprotect(state));
                Assert.Null(oidc.Get("AzureAd").StringDataFormat.Unprotect(state));
            }
            // Temp data goes through the hex cookie provider, and the distributed cache resolves
            // to SqlServerCache.
            Assert.IsType<HexCookieTempDataProvider>(sp.GetRequiredService<ITempDataProvider>());
            Assert.IsType<SqlServerCache>(sp.GetRequiredService<IDistributedCache>());
            Assert.Equal("CMCS.SESSION", sp.GetRequiredService<IOptions<SessionOptions>>().Value.Cookie.Name);
            var localization = sp.GetRequiredService<IOptions<RequestLocalizationOptions>>().Value;
            // The session-based culture provider is the only provider, so no other source sets the
            // culture; the default culture is en-US.
            Assert.IsType<RequestCultureProviderMiddleware>(Assert.Single(localization.RequestCultureProviders));
            Assert.Equal("en-US", localization.DefaultRequestCulture.Culture.Name);

            // The Cookies ticket format writes upper-case hex only and round-trips the name claim.
            var ticketFormat = sp.GetRequiredService<IOptionsMonitor<CookieAuthenticationOptions>>().Get("Cookies").TicketDataFormat;
            string ticket = ticketFormat.Protect(new AuthenticationTicket(new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "u1") }, "test")), "Cookies"));
            Assert.Matches("^[0-9A-F]+$", ticket);
            Assert.Equal("u1", ticketFormat.Unprotect(ticket).Principal.Identity.Name);
            // Data-protection keys are persisted as key-*.xml files under the host folder's keys
            // directory.
            Assert.NotEmpty(Directory.GetFiles(Path.Combine(dir, "keys"), "key-*.xml"));
        }

        /// <summary>
        /// The response body names the controller and the page chosen by the default route: each
        /// type has its own public message page, LIC uses the IFTA page, and no type gives the
        /// static home page.
        /// </summary>
        [Theory]
        [InlineData("ENT", "Login ENT_GENERAL_PUBLIC_MESSAGE_PAGE")]
        [InlineData("IRP", "Login IRP_GENERAL_PUBLIC_MESSAGE_PAGE")]
        [InlineData("IFTA", "Login IFTA_GENERAL_PUBLIC_MESSAGE_PAGE")]
        [InlineData("LIC", "Login IFTA_GENERAL_PUBLIC_MESSAGE_PAGE")]
        [InlineData(null, "Home STATIC_PAGE")]
        public async Task W2_DefaultRouteFollowsAppType(string appType, string page)
        {
            using IHost host = TestHost.Start(TestHost.Folder(), appType);
            Assert.Equal(page, await host.GetTestClient().GetStringAsync("/"));
        }

        [Fact]
        public async Task W2_PipelineUnpacksWafFieldsAndLogsErrorsWithTraceIds()
        {
            string dir = TestHost.Folder();
            using (IHost host = TestHost.Start(dir))
            {
                HttpClient client = host.GetTestClient();
                // __WafPacked carries form text hex-encoded by toWafSafeHex; the pipeline unpacks
                // it into Name and When alongside ordinary fields such as Other.
                var form = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    ["__WafPacked"] = ((AppUtil)Constants.AppUtil).toWafSafeHex("Name=<b>Packed</b>&When=12/31/2024"),
                    ["Other"] = "o",
                });
                // The markup in Name survives unpacking, and the month-first date binds under
                // en-US and is echoed as year-month-day, followed by the culture.
                Assert.Equal("<b>Packed</b>,o,2024-12-31,en-US", await (await client.PostAsync("/Probe/Form/1", form)).Content.ReadAsStringAsync());

                var request = new HttpRequestMessage(HttpMethod.Get, "/Probe/Boom/1");
                request.Headers.Add("X-B3-TraceId", "463ac35c9f6413ad48485a3953bb6124");
                request.Headers.Add("X-B3-SpanId", "a2fb4a1d1a96d312");
                // An exception on the Boom probe yields status 500 with the app's error page as
                // body.
                HttpResponseMessage error = await client.SendAsync(request);
                Assert.Equal(HttpStatusCode.InternalServerError, error.StatusCode);
                Assert.Equal("error page", await error.Content.ReadAsStringAsync());
            }
            // The log is opened after the host is disposed, with read-write sharing so the open
            // does not conflict with any writer still holding the file.
            using var log = new StreamReader(new FileStream(Path.Combine(dir, "log.txt"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            // Exactly one line must start with the unhandled-exception text for this request, and
            // it must carry the B3 trace and span ids as JSON fields.
            string logged = log.ReadToEnd().Split('\n').Single(l => l.StartsWith("Unhandled exception on GET /Probe/Boom/1 "));
            Assert.Contains("\"TraceId\":\"463ac35c9f6413ad48485a3953bb6124\"", logged);
            Assert.Contains("\"SpanId\":\"a2fb4a1d1a96d312\"", logged);
        }

        [Fact]
        public async Task W2_CultureFollowsTheSessionLanguage()
        {
            var session = new DistributedSession(new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions())), "s",
                TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(1), () => true, NullLoggerFactory.Instance, true);
            var context = new DefaultHttpContext();
            context.Features.Set<ISessionFeature>(new SessionFeature { Session = session });
            var provider = new RequestCultureProviderMiddleware();
            // With no session context, and again with language E, the provider returns null, so
            // the default culture applies.
            Assert.Null(await provider.DetermineProviderCultureResult(context));
            session.SetString(WebSessionContext.SessionKey, JsonConvert.SerializeObject(new WebSessionContext { UserLanguagePref = "E" }));
            Assert.Null(await provider.DetermineProviderCultureResult(context));
            session.SetString(WebSessionContext.SessionKey, JsonConvert.SerializeObject(new WebSessionContext { UserLanguagePref = "F" }));
            // Language F maps to fr-FR.
            Assert.Equal("fr-FR", (await provider.DetermineProviderCultureResult(context)).Cultures[0].Value);
        }

        [Fact]
        public async Task W3_FailedSignInsGoToTheLoginUrlWithTheirMessage()
        {
            using IHost host = TestHost.Start(TestHost.Folder("Y"));
            var oidc = host.Services.GetRequiredService<IOptionsMonitor<OpenIdConnectOptions>>();
            // Every failure redirects here, with an optional message query.
            string login = TestHost.StartUrl + "/Login/ProcessRequest/Login";
            AuthenticationScheme scheme(string name) => new AuthenticationScheme(name, null, typeof(OpenIdConnectHandler));
            async Task<string> failed(string name, Exception exception)
            {
                // Builds a failure context for the named scheme, runs that scheme's
                // AuthenticationFailed event, requires the result to be marked handled, and
                // returns the Location header.
                var context = new AuthenticationFailedContext(new DefaultHttpContext(), scheme(name), oidc.Get(name)) { Exception = exception };
                await oidc.Get(name).Events.AuthenticationFailed(context);
                Assert.True(context.Result.Handled);
                return context.Response.Headers.Location;
            }

            // For the first external scheme, the ExternalException's error code picks the message:
            // 403 gives the access-denied text, and 401, 429, 503 and 500 map to codes 16, 18, 19
            // and 15, each formatted with the authentication label.
            Assert.Equal(login + "?message=ENTLGN17 [W] Public Secure Authentication denied access to this account.", await failed("Okta", new ExternalException("x", 403)));
            foreach (var (code, message) in new[] { (401, "ENTLGN16"), (429, "ENTLGN18"), (503, "ENTLGN19"), (500, "ENTLGN15") })
            {
                string text = Constants.UtilSettings.ApplicationMessages(message, AppResources.lblPublicSecureAuthentication).getMessage();
                Assert.Equal(login + "?message=" + text, await failed("Okta", new ExternalException("x", code)));
            }
            // A null exception redirects with an empty message.
            Assert.Equal(login + "?message=", await failed("Okta", null));
            // For the second scheme this error text redirects with no message query at all, while
            // any other text is passed through as the message.
            Assert.Equal(login, await failed("AzureAd", new Exception("AADSTS7000112: app disabled")));
            Assert.Equal(login + "?message=access_denied", await failed("AzureAd", new Exception("access_denied")));
            Assert.Equal(login + "?message=bad token", await failed("AzureAd", new Exception("bad token")));

            // RemoteFailure on the second scheme also marks the result handled and passes the
            // failure text as the message.
            var remote = new RemoteFailureContext(new DefaultHttpContext(), scheme("AzureAd"), oidc.Get("AzureAd"), new Exception("denied"));
            await oidc.Get("AzureAd").Events.RemoteFailure(remote);
            Assert.True(remote.Result.Handled);
            Assert.Equal(login + "?message=denied", remote.Response.Headers.Location);
        }

        [Fact]
        public void W4_HexFormatGivesUpperHexAndTakesHexOrBase64Url()
        {
            // An ephemeral provider gives keys that exist only within this process.
            var format = new HexSecureDataFormat<string>(new Utf8StringSerializer(), new EphemeralDataProtectionProvider().CreateProtector("p"));
            string hex = format.Protect("état");
            Assert.Matches("^[0-9A-F]+$", hex);
            Assert.Equal("état", format.Unprotect(hex));
            // Unprotect also accepts lower-case hex and base64url of the same protected bytes.
            Assert.Equal("état", format.Unprotect(hex.ToLowerInvariant()));
            Assert.Equal("état", format.Unprotect(Base64UrlTextEncoder.Encode(Convert.FromHexString(hex))));
            // A purpose given to Protect must be given again to Unprotect; a different purpose
            // returns null.
            Assert.Equal("x", format.Unprotect(format.Protect("x", "a"), "a"));
            Assert.Null(format.Unprotect(format.Protect("x", "a"), "b"));
            // Truncated, non-hex or empty input returns null rather than throwing.
            Assert.Null(format.Unprotect(hex.Substring(2)));
            Assert.Null(format.Unprotect("not protected!"));
            Assert.Null(format.Unprotect(""));
        }

        [Fact]
        public async Task W5_TempDataTravelsInAHexCookie()
        {
            using IHost host = TestHost.Start(TestHost.Folder());
            HttpClient client = host.GetTestClient();
            const string name = ".AspNetCore.Mvc.CookieTempDataProvider";
            async Task<(string Body, string Cookies)> get(string path, string cookie)
            {
                var request = new HttpRequestMessage(HttpMethod.Get, path);
                if (cookie != null) request.Headers.Add("Cookie", cookie);
                HttpResponseMessage response = await client.SendAsync(request);
                // Set-Cookie values are joined with newlines, or give an empty string when none
                // are sent.
                return (await response.Content.ReadAsStringAsync(), string.Join("\n", response.Headers.TryGetValues("Set-Cookie", out var c) ? c : new string[0]));
            }

            // Only the name=value part before the first semicolon is kept, to send back as the
            // Cookie header.
            string saved = (await get("/Probe/Save/1", null)).Cookies.Split('\n').Single(c => c.StartsWith(name)).Split(';')[0];
            Assert.Matches("^" + name.Replace(".", "\\.") + "=[0-9A-F]+$", saved);
            var read = await get("/Probe/Read/1", saved);
            Assert.Equal("v", read.Body);
            // Reading the temp data clears the cookie by expiring it.
            Assert.Contains(name + "=; expires=Thu, 01 Jan 1970", read.Cookies);
            // A cookie that fails to unprotect reads as empty and is cleared in the same way.
            var spoilt = await get("/Probe/Read/1", name + "=ABCD");
            Assert.Equal("", spoilt.Body);
            Assert.Contains(name + "=; expires=Thu, 01 Jan 1970", spoilt.Cookies);
        }

        [Fact]
        public async Task W6_TraceIdsComeFromB3HeadersElseTheCurrentSpan()
        {
            using IHost host = TestHost.Start(TestHost.Folder());
            HttpClient client = host.GetTestClient();
            var request = new HttpRequestMessage(HttpMethod.Get, "/Probe/Trace/1");
            request.Headers.Add("X-B3-TraceId", "abc");
            request.Headers.Add("X-B3-SpanId", "def");
            request.Headers.Add("X-B3-ParentSpanId", "p1");
            // When B3 headers are present, the probe echoes the trace, span and parent ids exactly
            // as given.
            Assert.Equal("abc,def,p1", await (await client.SendAsync(request)).Content.ReadAsStringAsync());
            // Without B3 headers the ids come from the current span: a non-zero 32-hex-digit trace
            // id, a 16-hex-digit span id and an empty parent.
            string[] ids = (await client.GetStringAsync("/Probe/Trace/1")).Split(',');
            Assert.Matches("^[0-9a-f]{32}$", ids[0]);
            Assert.NotEqual(new string('0', 32), ids[0]);
            Assert.Matches("^[0-9a-f]{16}$", ids[1]);
            Assert.Equal("", ids[2]);
        }
    }
}
