/*
 * Checks the configuration manager and help lookups from the shared utility library, using hosts
 * that TestHost builds on throwaway folders. W7 and W8 cover merged XML config, cached and
 * uncached getters, and the fee-calculation section; W9 covers which help page URL and which help
 * contents HelpUtil picks from a session context. The last test starts a host on the real web
 * project's files and fetches a help page through the in-memory client. HelpUtil works through
 * statics, so tests set UtilSettings or Constants.AppUtil before calling it.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Startup.Tests
{
    public class ConfigHelpTests
    {
        /// <summary>
        /// One lazily started host is shared by the help-content cases, which only need its
        /// IAppUtil.
        /// </summary>
        private static readonly Lazy<IHost> helpHost = new Lazy<IHost>(() => TestHost.Start(TestHost.Folder()));

        [Fact]
        public void W7_ConfigMergesTheEnvFileCachesAndMarksMissingKeys()
        {
            // dir is kept so the test can rewrite the base Config.xml after the host has started.
            string dir = TestHost.Folder();
            using IHost host = TestHost.Start(dir);
            IConfigManager config = host.Services.GetRequiredService<IConfigManager>();
            Assert.Equal("1", config.getProperty("app", "A"));
            Assert.Equal("3", config.getProperty("app", "B"));
            Assert.Equal("N", config.getProperty("config", "IdentityServerEnabled"));
            // A missing key in a known section reads as a single space, while an unknown section
            // throws KeyNotFoundException.
            Assert.Equal(" ", config.getProperty("app", "Z"));
            Assert.Throws<KeyNotFoundException>(() => config.getProperty("none", "A"));

            // Rewriting the file after startup shows which getters are cached: getProperty still
            // returns the cached 1, while the ENT and ODOW getters reread the file and see 9.
            TestHost.Write(dir, "Xml/Config.xml", TestHost.Xml("<!-- app --><app><add key=\"A\" value=\"9\"/></app><!-- end -->"));
            Assert.Equal("1", config.getProperty("app", "A"));
            // CacheConfigMessage returns the same cached object whatever argument it is given.
            Assert.Same(config.CacheConfigMessage("x"), config.CacheConfigMessage("y"));
            Assert.Equal("9", config.getENTProperty("app", "A"));
            Assert.Equal("9", config.getODOWProperty("app", "A"));
            // The Ifta and ENT getters return an empty string for a missing key or section, where
            // getProperty throws.
            Assert.Equal("", config.getIftaProperty("app", "B"));
            Assert.Equal("", config.getENTProperty("none", "A"));

            // With an empty ConfigFileForEnv this manager reads only the base file, so it sees the
            // rewritten 9 and its cached message has no config section.
            var baseOnly = new ConfigManager(new CacheManager(new MemoryCache(new MemoryCacheOptions())), host.Services.GetRequiredService<IWebHostEnvironment>(),
                new AppSettings(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
                    { ["AppSettings:ConfigFile"] = "~/Xml/Config.xml", ["AppSettings:ConfigFileForEnv"] = "" }).Build()));
            Assert.Equal("9", baseOnly.getProperty("app", "A"));
            Assert.False(baseOnly.CacheConfigMessage("").ContainsKey("config"));
        }

        [Fact]
        public void W8_FeeConfigReadsASectionUnderTheWebRoot()
        {
            using IHost host = TestHost.Start(TestHost.Folder());
            IConfigManager config = host.Services.GetRequiredService<IConfigManager>();
            Assert.Equal("12", config.getPropertyFees("feecalc-config", "Rate"));
            // The same Rate text reads as a string and as the int 12.
            Assert.Equal(12, config.getIntValue("feecalc-config", "Rate"));
            // TRUE parses as true, while text such as yes reads as false.
            Assert.True(config.getBooleanValue("feecalc-config", "Prorate"));
            Assert.False(config.getBooleanValue("feecalc-config", "Flag"));
            Assert.Equal("", config.getPropertyFees("feecalc-config", "None"));
            // A missing key is an empty string, which getIntValue rejects with FormatException.
            Assert.Throws<FormatException>(() => config.getIntValue("feecalc-config", "None"));
            // getDictionary returns the section's entries exactly as written, and throws for an
            // unknown section.
            Assert.Equal(new Dictionary<string, string> { ["Rate"] = "12", ["Prorate"] = "TRUE", ["Flag"] = "yes" }, config.getDictionary("feecalc-config"));
            Assert.ThrowsAny<Exception>(() => config.getDictionary("none"));
        }

        /// <summary>
        /// Rows give type, internal flag, language and expected path: O/O maps to Permit and FTAX
        /// to FuelTax, external users get the External page, F adds _F, a null type gives the
        /// internal enterprise page even for an external user, an empty type with an external user
        /// gives the external enterprise page, and LIC gives an empty URL.
        /// </summary>
        [Theory]
        [InlineData(null, false, null, "/Help/EnterpriseHelp.htm")]
        [InlineData("", false, "E", "/Help/EnterpriseExternalHelp.htm")]
        [InlineData("ENT", true, "F", "/Help/EnterpriseHelp_F.htm")]
        [InlineData("IRP", true, null, "/Help/IrpHelp.htm")]
        [InlineData("IRP", false, "F", "/Help/IrpExternalHelp_F.htm")]
        [InlineData("O/O", true, null, "/Help/PermitHelp.htm")]
        [InlineData("O/O", false, null, "/Help/PermitExternalHelp.htm")]
        [InlineData("IFTA", true, null, "/Help/IftaHelp.htm")]
        [InlineData("IFTA", false, null, "/Help/IftaExternalHelp.htm")]
        [InlineData("FTAX", true, null, "/Help/FuelTaxHelp.htm")]
        [InlineData("FTAX", false, "F", "/Help/FuelTaxExternalHelp_F.htm")]
        [InlineData("LIC", true, "F", null)]
        public void W9_HelpFilePerApplicationType(string appType, bool isInternal, string language, string page)
        {
            // Building UtilSettings from this configuration sets the start URL that HelpUtil puts
            // in front of every page path.
            new UtilSettings(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string> { ["AppSettings:StartUrl"] = "http://h" }).Build());
            Assert.Equal(page == null ? "" : "http://h" + page, HelpUtil.getHelpFile(new WebSessionContext { ApplicationType = appType, IsInternal = isInternal, UserLanguagePref = language }));
            // A null context yields the internal enterprise page.
            Assert.Equal("http://h/Help/EnterpriseHelp.htm", HelpUtil.getHelpFile(null));
        }

        /// <summary>
        /// Rows map session fields to help ids joined by |: most give c0, a PaymentCollection
        /// action gives pay then p, AAC is restricted only for an IRP trailer fleet, a business-day
        /// update under Manage Office gives open, EOD gives eod or eodv by operation level, and APR
        /// gives permit for O/O and PRMT but apr for IRP.
        /// </summary>
        [Theory]
        [InlineData("ENT", "X", null, false, null, null, null, "c0")]
        [InlineData("ENT", "X", "PaymentCollection", false, null, null, null, "pay|p")]
        [InlineData("IRP", "AAC", null, true, null, null, null, "restricted")]
        [InlineData("IRP", "AAC", null, false, null, null, null, "c0")]
        [InlineData("ENT", "AAC", null, true, null, null, null, "c0")]
        [InlineData("", "UPDATE_BUSINESS_DAY", null, false, "Manage Office", null, null, "open")]
        [InlineData("ENT", "UPDATE_BUSINESS_DAY", null, false, "Other", null, null, "c0")]
        [InlineData("IRP", "EOD", "PaymentCollection", false, null, "Mileage", null, "eod")]
        [InlineData("IRP", "EOD", null, false, null, "Vehicle", null, "eodv")]
        [InlineData("O/O", "APR", null, false, null, null, "TP", "permit")]
        [InlineData("PRMT", "APR", null, false, null, null, "TP", "permit")]
        [InlineData("IRP", "APR", null, false, null, null, "TP", "apr")]
        public void W9_HelpContentFollowsTheFunctionRules(string appType, string function, string action, bool trailerFleet, string header, string level, string permitCd, string contents)
        {
            // HelpUtil reads the static Constants.AppUtil, so it is set from the shared host
            // before each case.
            Constants.AppUtil = helpHost.Value.Services.GetRequiredService<IAppUtil>();
            var context = new WebSessionContext
            {
                ApplicationType = appType, IrpFunction = function, Action = action, IsTrailerFleet = trailerFleet,
                SupplementDescHeader = header, OperationLevel = level, PermitCd = permitCd,
            };
            Assert.Equal(contents, string.Join("|", HelpUtil.getHelpContentByHelpModule(context, "AR")));
            // After the lookup, Action no longer holds PaymentCollection, so the call changes the
            // context it is given.
            Assert.NotEqual("PaymentCollection", context.Action);
        }

        [Fact]
        public async Task ShippedDataFilesStartTheWebAppAndServeItsHelp()
        {
            // Walks up from the test output folder until it finds the solution file, then uses the
            // web project's folder as the root.
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "EntMvc.slnx"))) root = Path.GetDirectoryName(root);
            root = Path.Combine(root, "EntMvc.Core");
            using IHost host = TestHost.Start(root, "ENT", TestHost.Folder());
            var schemes = await host.Services.GetRequiredService<IAuthenticationSchemeProvider>().GetAllSchemesAsync();
            Assert.Equal("Cookies", Assert.Single(schemes).Name);
            IConfigManager config = host.Services.GetRequiredService<IConfigManager>();
            Assert.Equal("N", config.getProperty("config", "IdentityServerEnabled"));
            // The fee-calculation section in the shipped files has no entries.
            Assert.Empty(config.getDictionary(((ConfigManager)config).FEECALC_CONFIG));
            // With an empty session context, the AccountsReceivable module resolves to a single id
            // equal to its own name.
            Assert.Equal(new[] { "AccountsReceivable" }, HelpUtil.getHelpContentByHelpModule(new WebSessionContext(), HelpModule.AccountsReceivable.ToString()));

            HttpClient client = host.GetTestClient();
            // The help URL without the start URL is the path served by the test client, and the
            // page must contain the module's anchor id.
            Assert.Contains("id=\"AccountsReceivable\"", await client.GetStringAsync(HelpUtil.getHelpFile(null).Substring(TestHost.StartUrl.Length)));
            // Every type, internal flag and language must map to a file under wwwroot; the page
            // path is the failure message, so a missing combination is named.
            foreach (string type in new[] { "ENT", "IRP", "O/O", "IFTA", "FTAX" })
                foreach (bool isInternal in new[] { true, false })
                    foreach (string language in new[] { "E", "F" })
                    {
                        string page = HelpUtil.getHelpFile(new WebSessionContext { ApplicationType = type, IsInternal = isInternal, UserLanguagePref = language });
                        Assert.True(File.Exists(Path.Combine(root, "wwwroot" + page.Substring(TestHost.StartUrl.Length))), page);
                    }
        }
    }
}
