/*
 * Registers the web application's services and builds its request pipeline from configuration.
 * ConfigureServicesForMvc must run first. It reads an environment XML file to choose between
 * cookie-only sign-in and cookie sign-in plus two OpenID Connect schemes, and it sets up
 * localization, MVC, caches, session and data protection. It also gives the auth handlers'
 * protected-data formats a HexSecureDataFormat wrapper. ConfigurePipelineForMvc then orders the
 * middleware and maps conventional routes whose defaults depend on the app type, and the two
 * private handlers turn OpenID Connect failures into redirects to the login page with a message.
 */
using CelticEncryption;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authentication.OpenIdConnect;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.CookiePolicy;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Session;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Protocols.OpenIdConnect;
using Serilog;
using System.Data.Common;
using System.Data.SqlClient;
using System.Xml;
using Utility.Core.Middleware;
using Utility.Core.MVC;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    public static class StartupExtensions
    {

        /// <summary>
        /// Besides ConfigFileForEnv, AppSettings:mcs:commonKeys:MachineKeyPathEntIRP must also be
        /// set, since the DirectoryInfo built from it at the end rejects null.
        /// </summary>
        public static void ConfigureServicesForMvc(this IServiceCollection services, Microsoft.Extensions.Configuration.IConfiguration Configuration, IWebHostEnvironment env)
        {

            services.Configure<CookiePolicyOptions>(options =>
            {
                //This should be set to true for GDPR Compliance
                options.CheckConsentNeeded = context => true;
                // With None as the minimum, the policy never raises a cookie's own SameSite
                // setting.
                options.MinimumSameSitePolicy = SameSiteMode.None;

            });
           

            services.Configure<FormOptions>(options =>
            {
                // Raised from ASP.NET Core's default of 1024; reading a form with more than 5000
                // values fails with an InvalidDataException.
                options.ValueCountLimit = 5000;
            });

            services.Configure<CookieTempDataProviderOptions>(options =>
            {
                // Marking the TempData cookie essential lets it be written even when consent is
                // required and has not been given.
                options.Cookie.IsEssential = true;
            });
            // Replaces the default TempData provider; as a singleton, one
            // HexCookieTempDataProvider instance serves every request.
            services.AddSingleton<ITempDataProvider, HexCookieTempDataProvider>();
            // Resource files are looked up under the Resources folder, which the view and
            // data-annotation localization added to MVC below also use.
            services.AddLocalization(options => options.ResourcesPath = "Resources");
            services.Configure<RequestLocalizationOptions>(opts =>
            {
                var supportedCultures = new List<System.Globalization.CultureInfo>
                {
                    new System.Globalization.CultureInfo("en-GB"),
                    new System.Globalization.CultureInfo("en-US"),
                    new System.Globalization.CultureInfo("en"),
                    new System.Globalization.CultureInfo("fr-FR"),
                    new System.Globalization.CultureInfo("fr"),
                };

                opts.DefaultRequestCulture = new RequestCulture("en-US");
                opts.SupportedUICultures = supportedCultures;
                // Remove all providers
                opts.RequestCultureProviders.Clear();
                // With the built-in query-string, cookie and Accept-Language providers cleared,
                // RequestCultureProviderMiddleware is the only source of the culture; when it
                // yields no result, en-US is used.
                opts.RequestCultureProviders.Add(new RequestCultureProviderMiddleware());
            });

            // Stays false unless the environment XML says otherwise, so a missing entry means
            // cookie-only sign-in.
            bool IdentityServerEnabled = false;

            string? xmlpath = Configuration["AppSettings:mcs:commonKeys:ConfigFileForEnv"];
            XmlDocument xml = new XmlDocument();
            // ContentRootPath is joined with no separator, so the setting must start with one. For
            // example, "~/Config/env.xml" becomes "/Config/env.xml" (with the platform's separators)
            // after the "~" is removed. The ConfigFileForEnv setting must exist, or Replace fails
            // on null.
            xml.Load(env.ContentRootPath + xmlpath.Replace("~", string.Empty).Replace('/', Path.DirectorySeparatorChar));
            // FirstChild.NextSibling expects exactly one node, such as the XML declaration, before
            // the root element, so this reaches the root; its direct children named config are
            // scanned for an add element whose key is IdentityServerEnabled.
            XmlNodeList xnl = xml.FirstChild.NextSibling.ChildNodes;
            foreach (XmlNode xn in xnl)
            {
                if (xn.Name == "config")
                {
                    foreach (System.Xml.XmlNode node in xn.ChildNodes)
                    {
                        if (node.Name == "add" && node.Attributes["key"]?.Value == "IdentityServerEnabled")
                        {
                            // Only the exact value "Y" turns it on. The break leaves just the
                            // inner loop, so with several config sections a later matching entry
                            // overrides an earlier one.
                            IdentityServerEnabled = node.Attributes["value"]?.Value == "Y";
                            break;
                        }
                    }
                }
            }


            if (IdentityServerEnabled)
            {
                // Both defaults are the cookie scheme, so an unauthenticated challenge goes to the
                // cookie handler; the two OpenID Connect handlers run only when challenged or
                // signed out by name, or when a request reaches their callback paths.
                services.AddAuthentication(options =>
                {
                    // Default scheme that will handle everything else.
                    // Once a user is authenticated, the OAuth2 token info is stored in cookies.
                    options.DefaultScheme = CookieAuthenticationDefaults.AuthenticationScheme;

                    options.DefaultChallengeScheme = CookieAuthenticationDefaults.AuthenticationScheme;
                })
                .AddCookie()
                .AddOpenIdConnect("Okta", options =>
                {
                    if (Constants.IrpSettings.DeploymentEnvironmentVariable != "PROD")
                    {
                        // Outside PROD, IdentityModel log and exception messages include
                        // personally identifiable details; this is a process-wide static flag, set
                        // whenever these options are built.
                        Microsoft.IdentityModel.Logging.IdentityModelEventSource.ShowPII = true;
                    }

                    Constants.AppUtil.ApplyTLS1Configuration();
                    // This is the id server defined in okta
                    options.Authority = Constants.UtilSettings.PSAuthorizationServerId ?? "";
                    options.ClientId = Constants.UtilSettings.PSClientId;
                    options.ClientSecret = Constants.UtilSettings.PSClientSecret;
                    // Authorization code flow: after the callback the handler redeems the code at
                    // the token endpoint with ClientId and ClientSecret.
                    options.ResponseType = OpenIdConnectResponseType.Code;
                    options.Scope.Add("openid");
                    options.Scope.Add("email");
                    // SaveTokens keeps the returned tokens in the authentication properties, which
                    // end up inside the cookie ticket whose format is set further below.
                    options.SaveTokens = true;
                    options.CallbackPath = new PathString(Constants.UtilSettings.PSCallbackPath ?? "");
                    options.SignedOutCallbackPath = new PathString(Constants.UtilSettings.PSSignedOutCallbackPath ?? "");
                    options.RemoteSignOutPath = new PathString(Constants.UtilSettings.PSRemoteSignOutPath ?? "");
                    // Requests on the callback path that carry no OpenID Connect message are
                    // passed on down the pipeline instead of failing.
                    options.SkipUnrecognizedRequests = true;
                    options.Events.OnAuthenticationFailed = context =>
                    {
                        AuthenticationFailedOkta(context);
                        return Task.CompletedTask;
                    };
                    options.Events.OnRedirectToIdentityProvider = context =>
                    {
                        try
                        {
                            // The "lang" item is present only when the code that issued the
                            // challenge put it into the AuthenticationProperties; it is then sent
                            // to the identity provider as an extra request parameter.
                            if (context.Properties.Items.TryGetValue("lang", out var lang))
                            {
                                // Since this function changes the actual oidc redirect to okta, we should do it from an early hook point here
                                context.ProtocolMessage.SetParameter("lang", lang);
                            }
                        }
                        catch
                        {
                            // Any exception while adding the parameter sets a redirect to the
                            // login page carrying the protocol message's text.
                            context.Response.Redirect(Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/Login/ProcessRequest/Login?message=" + context.ProtocolMessage?.ToString());
                        }
                        return Task.CompletedTask;
                    };
                })
                .AddOpenIdConnect("AzureAd", options =>
                {
                    if (Constants.IrpSettings.DeploymentEnvironmentVariable != "PROD")
                    {
                        Microsoft.IdentityModel.Logging.IdentityModelEventSource.ShowPII = true;
                    }

                    Constants.AppUtil.ApplyTLS1Configuration();
                    // Instance and tenant are joined with one slash, so instance "I" and tenant
                    // "T" give the authority "I/T"; an instance ending in a slash would produce
                    // "I//T".
                    options.Authority = Constants.UtilSettings.AZInstance + "/" + Constants.UtilSettings.AZTenantId;
                    options.ClientId = Constants.UtilSettings.AZClientId;
                    options.ClientSecret = Constants.UtilSettings.AZClientSecret;
                    options.ResponseType = OpenIdConnectResponseType.Code;
                    options.Scope.Add("openid");
                    options.Scope.Add("profile");
                    // Assigned through PathString's implicit conversion from string.
                    options.CallbackPath = Constants.UtilSettings.AZCallbackPath;
                    options.Events.OnAuthenticationFailed = context =>
                    {
                        AuthenticationFailed(context);
                        return Task.CompletedTask;
                    };
                    // Covers errors raised while handling the callback, such as a rejected
                    // correlation cookie; HandleResponse stops the handler from rethrowing, so the
                    // user lands on the login page with the failure message instead of the
                    // exception page.
                    options.Events.OnRemoteFailure = context =>
                    {
                        context.HandleResponse();
                        context.Response.Redirect(Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/Login/ProcessRequest/Login?message=" + context.Failure.Message);
                        return Task.CompletedTask;
                    };

                });

                string[] oidcSchemes = { "Okta", "AzureAd" };
                foreach (var oidcScheme in oidcSchemes)
                {
                    // Each scheme gets its own protector whose purpose chain ends with the scheme
                    // name and "v1", so strings protected for one scheme cannot be unprotected by
                    // the other. The foreach variable is fresh on each iteration, so each lambda
                    // captures its own scheme name.
                    services.AddOptions<OpenIdConnectOptions>(oidcScheme)
               .Configure<IDataProtectionProvider>((options, dataProtection) =>
               {
                   options.StringDataFormat = new HexSecureDataFormat<string>(
                                                            new Utf8StringSerializer(),
                                                            dataProtection.CreateProtector(
                                                                typeof(OpenIdConnectHandler).FullName,
                                                                typeof(string).FullName,
                                                                oidcScheme,
                                                                "v1")
                                                           );
               });
                }


                // The policy exists only in this branch; an authorization that names
                // "IdentityAuthorize" needs IdentityServerEnabled to be on.
                services.AddAuthorization(options =>
                {
                    options.AddPolicy("IdentityAuthorize", p => p.RequireAuthenticatedUser());
                });
            }
            else
            {
                // Cookie-only mode registers no OpenID Connect schemes and no "IdentityAuthorize"
                // policy.
                services.AddAuthentication(CookieAuthenticationDefaults.AuthenticationScheme).AddCookie();
            }

            // Applies in both modes. Changing any purpose string or losing the key ring makes
            // cookies issued earlier unreadable, which signs those users out.
            services.AddOptions<CookieAuthenticationOptions>(CookieAuthenticationDefaults.AuthenticationScheme)
                 .Configure<IDataProtectionProvider>((options, dataProtection) =>
                 {
                     options.TicketDataFormat = new HexSecureDataFormat<AuthenticationTicket>(
                                                              TicketSerializer.Default,
                                                              dataProtection.CreateProtector(
                                                                  "Microsoft.AspNetCore.Authentication.Cookies.CookieAuthenticationMiddleware",
                                                                  CookieAuthenticationDefaults.AuthenticationScheme,
                                                                  "v2")
                                                             );
                 });


            var mvcBuilder = services.AddMvc(options =>
            {
                // Inserted at index 0 so it is asked before the built-in providers for each model
                // it is asked about.
                options.ModelBinderProviders.Insert(0, new DateTimeModelBinderProvider());
                // Needed for UseMvc with route templates in ConfigurePipelineForMvc.
                options.EnableEndpointRouting = false;
            })
                .AddControllersAsServices()
                .AddJsonOptions(options =>
                {
                    // A null naming policy keeps property names exactly as declared instead of
                    // camelCase.
                    options.JsonSerializerOptions.PropertyNamingPolicy = null;
                })
                .AddViewLocalization()
                .AddDataAnnotationsLocalization();

            // AddNewtonsoftJson makes MVC read and write JSON with Newtonsoft.Json;
            // DefaultContractResolver likewise keeps declared property names, so both settings
            // give the same casing.
            services.AddControllers().AddNewtonsoftJson(options =>
            {
                options.SerializerSettings.ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver();
            });

            string redisConnectionString = Configuration["AppSettings:RedisConnectionString"];
            // With a Redis connection string the distributed cache lives in Redis; otherwise it
            // lives in process memory, which is not shared between servers.
            if (StringUtil.isNotEmpty(redisConnectionString))
            {
                services.AddStackExchangeRedisCache(options =>
                {
                    options.Configuration = redisConnectionString;
                });
            }
            else
            {
                services.AddDistributedMemoryCache();
            }

            services.AddDistributedSqlServerCache(options =>
            {
                string connString = Configuration["ConnectionStrings:MainDatabase"];
                SqlConnectionStringBuilder strBldr = new SqlConnectionStringBuilder(connString);
                // The connection keeps the server and credentials of MainDatabase and only
                // switches the catalog; for example, with Initial Catalog=App and Session_State
                // "Sessions", the cache table is dbo.SQLSessions in the Sessions database, and
                // that table must already exist.
                strBldr.InitialCatalog = Constants.UtilSettings.Session_State;//Session_State will contain the database catalog used to save sessions
                options.ConnectionString = strBldr.ConnectionString;
                options.SchemaName = "dbo";
                options.TableName = "SQLSessions";
            });

            services.AddSession(options =>
            {
                options.Cookie.Name = Constants.CacheKey.CachePattern.SessionPattern;
                // The session expires after 60 minutes without a request that uses it; each such
                // request renews the timeout.
                options.IdleTimeout = TimeSpan.FromMinutes(60);
                options.Cookie.SecurePolicy = Constants.UtilSettings.SecureCookies ? CookieSecurePolicy.Always : CookieSecurePolicy.None; // HttpsOnly required by Fortify.  "Always set for sensative information" found in cookie.
                // Essential so the session cookie is written regardless of consent.
                options.Cookie.IsEssential = true;
            });
            services.AddHttpContextAccessor();
            // Keys are kept in the configured folder under the application name "CMCS"; apps
            // sharing that name and folder can unprotect each other's cookies, and removing the
            // folder invalidates existing ones.
            services.AddDataProtection().SetApplicationName("CMCS").PersistKeysToFileSystem(new DirectoryInfo(Configuration["AppSettings:mcs:commonKeys:MachineKeyPathEntIRP"]));

        }

        /// <summary>
        /// Order matters. The exception handler comes first, form unpacking runs before session and
        /// authentication, and MVC comes last. appType picks the default route values, and a null
        /// or unrecognized value keeps Home/Index/STATIC_PAGE.
        /// </summary>
        public static void ConfigurePipelineForMvc(this IApplicationBuilder app, IWebHostEnvironment env, Microsoft.Extensions.Configuration.IConfiguration Configuration, MvcApplicationInitUtil mvcApplicationInitUtil, string appType = null)
        {


            // Registered first so exceptions from any later middleware or controller re-execute
            // the request at this path.
            app.UseExceptionHandler("/GeneralPublic/ProcessRequest/Error");

            // The middleware gets its own options instance built here, so it uses this Secure
            // setting and default values for the other fields rather than the CookiePolicyOptions
            // configured in ConfigureServicesForMvc.
            app.UseMiddleware<CookiePolicyMiddleware>(Options.Create(new CookiePolicyOptions
            {
                Secure = Constants.UtilSettings.SecureCookies ? CookieSecurePolicy.Always : CookieSecurePolicy.None // HttpsOnly required by Fortify.  "Always set for sensative information" found in cookie.
            }), app.ApplicationServices.GetRequiredService<ILoggerFactory>());

            // Reading the form here fills Request.Form before any later middleware or model
            // binding touches it, and unpackWafFields then runs on that request; requests without
            // form content pass straight through.
            app.Use(async (context, next) =>
            {
                // Code moved to session to inspect http context for methods (methods can be either body or form).
                if (context.Request.HasFormContentType)
                {
                    // Waf modification will unpack header field to message body - pulled here since testing with WAF and messageBodies is fruitless.
                    await context.Request.ReadFormAsync();
                    // Header WAF modification will unpack header field to message body - pulled here since testing with WAF and messageBodies is fruitless.
                    Constants.AppUtil.unpackWafFields(context.Request);
                }



                await next.Invoke();
            });
            // Session comes before authentication and MVC so both can use HttpContext.Session,
            // whose data is kept in the distributed cache registered earlier.
            app.UseSession();
            app.UseAuthentication();
            app.UseAuthorization();
            // Culture is chosen after authentication, so the signed-in user is already on the
            // context when RequestCultureProviderMiddleware runs.
            app.UseRequestLocalization();
            app.UseMiddleware<LogEnricherMiddleware>();
            app.UseMiddleware<ErrorLoggingMiddleware>();
            // Runs once while the pipeline is built, not per request.
            mvcApplicationInitUtil.InitBasicComponents();

            string? pathBase = Configuration["AppSettings:PathBase"];
            // UsePathBase affects only middleware added after it: static files and MVC see the
            // path with the base moved into PathBase, while everything above sees the full path.
            if (!string.IsNullOrWhiteSpace(pathBase)) app.UsePathBase(new PathString(pathBase));
            app.UseStaticFiles();
            // Placed after UseStaticFiles, so static files it serves are not logged here; every
            // other request completes with a Debug event, even when an exception occurred.
            app.UseSerilogRequestLogging(options =>
            {
                // Emit debug-level events instead of the defaults
                options.GetLevel = (httpContext, elapsed, ex) => Serilog.Events.LogEventLevel.Debug;
            });

            string defaultControllerName = "Home";
            string defaultActionName = "Index";
            ControllerConstants.DisplayPage displayPage = ControllerConstants.DisplayPage.STATIC_PAGE;
            // Each recognized appType switches the defaults to Login/ProcessRequest and picks a
            // message page; "LIC" shares the IFTA page.
            if (appType != null)
            {
                switch (appType)
                {
                    case "ENT":
                        defaultControllerName = "Login";
                        defaultActionName = "ProcessRequest";
                        displayPage = ControllerConstants.DisplayPage.ENT_GENERAL_PUBLIC_MESSAGE_PAGE;
                        break;
                    case "IRP":
                        defaultControllerName = "Login";
                        defaultActionName = "ProcessRequest";
                        displayPage = ControllerConstants.DisplayPage.IRP_GENERAL_PUBLIC_MESSAGE_PAGE;
                        break;
                    case "IFTA":
                        defaultControllerName = "Login";
                        defaultActionName = "ProcessRequest";
                        displayPage = ControllerConstants.DisplayPage.IFTA_GENERAL_PUBLIC_MESSAGE_PAGE;
                        break;
                    case "LIC":
                        defaultControllerName = "Login";
                        defaultActionName = "ProcessRequest";
                        displayPage = ControllerConstants.DisplayPage.IFTA_GENERAL_PUBLIC_MESSAGE_PAGE;
                        break;
                }
            }

            app.UseMvc(routes =>
            {
                // The enum is concatenated by name, so appType "IRP" gives
                // "{controller=Login}/{action=ProcessRequest}/{displayPage=IRP_GENERAL_PUBLIC_MESSAGE_PAGE}",
                // and an empty path then maps to Login.ProcessRequest with that displayPage.
                routes.MapRoute(
                    name: "default",
                    template: "{controller=" + defaultControllerName + "}/{action=" + defaultActionName + "}/{displayPage=" + displayPage + "}");
                // Routes are tried in order, and the default route already matches any URL of one
                // to three segments, so incoming URLs reach it first and their third segment binds
                // to displayPage.
                routes.MapRoute(
                   name: "nonapplication",
                   template: "{controller}/{action}/{id}"
               );
            });
        }


        /// <summary>
        /// Handles failures of the "AzureAd" scheme; HandleResponse stops the handler's default
        /// error handling, so the redirect set below is the response.
        /// </summary>
        private static void AuthenticationFailed(AuthenticationFailedContext context)
        {
            context.HandleResponse();
            // Messages containing that error code return to the login page with no message, while
            // access_denied and all other failures carry the exception message.
            if (context.Exception != null && context.Exception.Message.Contains("AADSTS7000112"))
            {
                context.Response.Redirect(Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/Login/ProcessRequest/Login");
            }
            else if (context.Exception != null && context.Exception.Message.Contains("access_denied"))
            {
                context.Response.Redirect(Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/Login/ProcessRequest/Login?message=" + context.Exception.Message);
            }
            else
            {
                context.Response.Redirect(Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/Login/ProcessRequest/Login?message=" + context.Exception.Message);
            }
        }

        /// <summary>
        /// Handles failures of the "Okta" scheme by mapping the exception's HResult to an
        /// application message key, filling it with AppResources.lblPublicSecureAuthentication, and
        /// redirecting to the login page with the extracted text.
        /// </summary>
        private static void AuthenticationFailedOkta(AuthenticationFailedContext context)
        {

            context.HandleResponse();
            AppErrors appErrors = new AppErrors();
            if (context.Exception != null)
            {
                // 401, 403, 429 and 503 map to ENTLGN16 through ENTLGN19 in that order; any other
                // HResult uses ENTLGN15.
                switch (context.Exception.HResult)
                {
                    case 401:
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN16", new string[] { AppResources.lblPublicSecureAuthentication }));
                        break;
                    case 403:
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN17", new string[] { AppResources.lblPublicSecureAuthentication }));
                        break;
                    case 429:
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN18", new string[] { AppResources.lblPublicSecureAuthentication }));
                        break;
                    case 503:
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN19", new string[] { AppResources.lblPublicSecureAuthentication }));
                        break;
                    default:
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN15", new string[] { AppResources.lblPublicSecureAuthentication }));
                        break;
                }
                context.Response.Redirect(Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/Login/ProcessRequest/Login?message=" + Constants.AppUtil.extractMessages(appErrors)?.ToString());
            }
            else
            {
                // Reached only when Exception is null, so the message parameter is left empty.
                context.Response.Redirect(Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/Login/ProcessRequest/Login?message=" + context.Exception?.Message);
            }

        }


    }
}
