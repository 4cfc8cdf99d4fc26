using GenOutbound.Standard.service;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using Steeltoe.Management.Census.Trace;
using Utility.Core.MVC;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// The services that the MVC hosts register beside ConfigureServicesForMvc.
    /// </summary>
    public static class UtilityCoreServiceExtensions
    {
        /// <summary>
        /// The settings are built here, so Constants.UtilSettings and Constants.IrpSettings are set
        /// before ConfigureServicesForMvc and ConfigurePipelineForMvc read them. Serilog takes its
        /// sinks from the "Serilog" section and the log context that LogEnricherMiddleware fills.
        /// </summary>
        public static IServiceCollection AddUtilityCoreServices(this IServiceCollection services, IConfiguration configuration)
        {
            services.AddSingleton<IUtilSettings>(new UtilSettings(configuration));
            services.AddSingleton<IIrpSettings>(new IrpSettings(configuration));
            services.AddSingleton<IAppSettings>(new AppSettings(configuration));
            services.AddMemoryCache();
            services.AddSingleton<ICacheManager, CacheManager>();
            services.AddSingleton<ReportService>();
            services.AddSingleton<AppUtil>();
            services.AddSingleton<IAppUtil>(sp => sp.GetRequiredService<AppUtil>());
            services.AddSingleton<ITracing, Tracing>();
            services.AddSingleton<IHttpTraceIdentifier, HttpTraceIdentifier>();
            services.AddSingleton<IConfigManager>(sp => new ConfigManager(sp.GetRequiredService<ICacheManager>(), sp.GetRequiredService<IWebHostEnvironment>(), sp.GetRequiredService<IAppSettings>()));
            services.AddSingleton<MvcApplicationInitUtil>();
            services.AddSerilog(logger => logger.ReadFrom.Configuration(configuration).Enrich.FromLogContext());
            return services;
        }
    }
}
