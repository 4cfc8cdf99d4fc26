/*
 * Builds a throwaway content folder holding the XML files a host reads, then starts an in-memory
 * test server wired through the same service and pipeline extension methods the web app uses.
 * Folder writes the env, app, fee and help files under a new temp directory. Start points the
 * content root at that folder and feeds AppSettings, the connection string and Serilog through an
 * in-memory configuration. The controllers at the end are the endpoints that tests request through
 * that pipeline.
 */
using System.Globalization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Xunit;

// The hosts set the statics of Constants, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Startup.Tests
{
    /// <summary>Writes the files a host reads into a fresh folder and starts a host the way the web app starts.</summary>
    public static class TestHost
    {
        public const string StartUrl = "http://127.0.0.1:5080";

        /// <summary>
        /// The body is concatenated as is, not escaped, so callers must pass well-formed XML.
        /// </summary>
        public static string Xml(string body) => "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration>" + body + "</configuration>";

        /// <summary>
        /// The flag becomes the IdentityServerEnabled value. A new GUID folder on each call keeps
        /// hosts from sharing files.
        /// </summary>
        public static string Folder(string flag = "N")
        {
            // The "N" format gives 32 hex digits with no hyphens, which is a safe folder name.
            string dir = Path.Combine(Path.GetTempPath(), "Startup.Tests", Guid.NewGuid().ToString("N"));
            Write(dir, "Config/env.xml", Xml("<config><add key=\"IdentityServerEnabled\" value=\"" + flag + "\"/></config><app><add key=\"B\" value=\"3\"/></app>"));
            // Key B is 2 here and 3 in env.xml, so a test can tell which file wins when both
            // define a key.
            Write(dir, "Xml/Config.xml", Xml("<app><add key=\"A\" value=\"1\"/><add key=\"B\" value=\"2\"/></app>"));
            // The folder matches FeeConfigFilePath "/FeeConfig/" under wwwroot. The values mix a
            // number, an upper-case TRUE and "yes".
            Write(dir, "wwwroot/FeeConfig/config.xml", Xml("<feecalc-config><add key=\"Rate\" value=\"12\"/><add key=\"Prorate\" value=\"TRUE\"/><add key=\"Flag\" value=\"yes\"/></feecalc-config>"));
            // This file has a HelpVo root rather than the Xml() wrapper. It holds one module-level
            // AR entry and several AR function entries.
            Write(dir, "Xml/HelpVo.xml", "<HelpVo><Help Module=\"AR\" Content=\"c0\"/><Help Module=\"AR\" Function=\"PaymentCollection\" Content=\"pay\" ParentContent=\"p\"/>"
                + "<Help Module=\"AR\" Function=\"AAC_RESTRICTED\" Content=\"restricted\"/><Help Module=\"AR\" Function=\"OPEN_BUSINESS_DAY\" Content=\"open\"/>"
                + "<Help Module=\"AR\" Function=\"EOD\" Content=\"eod\"/><Help Module=\"AR\" Function=\"EODV\" Content=\"eodv\"/>"
                + "<Help Module=\"AR\" Function=\"TP\" Content=\"permit\"/><Help Module=\"AR\" Function=\"APR\" Content=\"apr\"/></HelpVo>");
            return dir;
        }

        /// <summary>
        /// Missing parent directories are created first, and an existing file is overwritten.
        /// </summary>
        public static void Write(string dir, string file, string text)
        {
            string path = Path.Combine(dir, file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>Keys and log go to work (default: the content root). SQL Server is not here: session reads fail fast and come back empty.</summary>
        public static IHost Start(string contentRoot, string appType = null, string work = null)
        {
            work ??= contentRoot;
            // Every key gets the "AppSettings:mcs:commonKeys:" prefix, so "ConfigFile" becomes
            // "AppSettings:mcs:commonKeys:ConfigFile". The ~/ paths name files that Folder writes.
            var settings = new Dictionary<string, string>
            {
                ["ConfigFile"] = "~/Xml/Config.xml", ["ConfigFileForEnv"] = "~/Config/env.xml", ["FeeConfigFilePath"] = "/FeeConfig/",
                ["MachineKeyPathEntIRP"] = Path.Combine(work, "keys"), ["StartUrl"] = StartUrl, ["_EntPath"] = "", ["Session_State"] = "Sessions",
                ["PSAuthorizationServerId"] = "https://127.0.0.1:5443/oauth2/default", ["PSClientId"] = "okta-client", ["PSClientSecret"] = "s1", ["PSCallbackPath"] = "/signin-okta",
                ["AZInstance"] = "https://127.0.0.1:5443", ["AZTenantId"] = "tenant", ["AZClientId"] = "az-client", ["AZClientSecret"] = "s2", ["AZCallbackPath"] = "/signin-azure",
            }.ToDictionary(e => "AppSettings:mcs:commonKeys:" + e.Key, e => e.Value);
            // Port 1 on loopback with Connect Timeout=1 (seconds) makes each open fail within
            // about a second.
            settings["ConnectionStrings:MainDatabase"] = "Server=127.0.0.1,1;Connect Timeout=1;User ID=u;Password=p";
            // These are Serilog configuration keys, and index 0 is the first element of the Using
            // and WriteTo arrays.
            settings["Serilog:Using:0"] = "Serilog.Sinks.File";
            settings["Serilog:WriteTo:0:Name"] = "File";
            settings["Serilog:WriteTo:0:Args:path"] = Path.Combine(work, "log.txt");
            // The log file holds only the message and its properties as JSON, so tests can search
            // log.txt for logged values.
            settings["Serilog:WriteTo:0:Args:outputTemplate"] = "{Message:lj} {Properties:j}{NewLine}";

            // UseTestServer opens no socket. Setting the application key to this assembly makes
            // MVC look here for controllers such as ProbeController.
            IHost host = new HostBuilder().ConfigureWebHost(web => web
                .UseTestServer()
                .UseContentRoot(contentRoot)
                .UseSetting(WebHostDefaults.ApplicationKey, typeof(TestHost).Assembly.GetName().Name)
                .ConfigureAppConfiguration(config => config.AddInMemoryCollection(settings))
                .ConfigureServices((context, services) =>
                {
                    // Core services are registered before the MVC services, in the same order the
                    // web app uses.
                    services.AddUtilityCoreServices(context.Configuration);
                    services.ConfigureServicesForMvc(context.Configuration, context.HostingEnvironment);
                })
                .Configure((context, app) => app.ConfigurePipelineForMvc(context.HostingEnvironment, context.Configuration,
                    app.ApplicationServices.GetRequiredService<MvcApplicationInitUtil>(), appType)))
                .Build();
            // The caller owns the started host and must dispose it.
            host.Start();
            return host;
        }
    }

    /// <summary>
    /// Each action echoes displayPage, so a response shows which controller and action a request
    /// reached.
    /// </summary>
    public class HomeController : Controller
    {
        public string Index(string displayPage) => "Home " + displayPage;
    }

    public class LoginController : Controller
    {
        public string ProcessRequest(string displayPage) => "Login " + displayPage;
    }

    public class GeneralPublicController : Controller
    {
        public string ProcessRequest() => "error page";
    }

    /// <summary>
    /// These actions expose model binding, the request culture, TempData across requests, trace ids
    /// and the handling of a thrown exception.
    /// </summary>
    public class ProbeController : Controller
    {
        /// <summary>
        /// The date uses a fixed yyyy-MM-dd pattern, and the culture name is appended so tests can
        /// see which culture the request ran under.
        /// </summary>
        public string Form(string Name, string Other, DateTime When) => Name + "," + Other + "," + When.ToString("yyyy-MM-dd") + "," + CultureInfo.CurrentCulture.Name;

        public string Save()
        {
            TempData["k"] = "v";
            return "saved";
        }

        /// <summary>
        /// Read is called in a later request than Save. It gives "" when the key is missing or not
        /// a string.
        /// </summary>
        public string Read() => TempData["k"] as string ?? "";

        /// <summary>
        /// IHttpTraceIdentifier is resolved per request from the container.
        /// </summary>
        public string Trace([FromServices] IHttpTraceIdentifier ids) => ids.TraceId + "," + ids.SpanId + "," + ids.ParentSpanId;

        /// <summary>
        /// The exception escapes the action so the pipeline's error handling is exercised.
        /// </summary>
        public string Boom() => throw new InvalidOperationException("boom");
    }
}
