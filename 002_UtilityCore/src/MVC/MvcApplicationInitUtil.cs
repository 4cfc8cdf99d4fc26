using Microsoft.Extensions.DependencyInjection;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace Utility.Core.MVC
{
    /// <summary>
    /// Fills the statics of Constants that the shared code reads in place of injection.
    /// </summary>
    public class MvcApplicationInitUtil
    {
        private readonly IServiceProvider serviceProvider;

        public MvcApplicationInitUtil(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        /// <summary>
        /// The settings statics are set already when AddUtilityCoreServices builds the settings,
        /// because ConfigurePipelineForMvc reads Constants.UtilSettings before it calls this.
        /// </summary>
        public void InitBasicComponents()
        {
            Constants.UtilSettings = serviceProvider.GetRequiredService<IUtilSettings>();
            Constants.IrpSettings = serviceProvider.GetRequiredService<IIrpSettings>();
            Constants.AppSettings = serviceProvider.GetRequiredService<IAppSettings>();
            Constants.AppUtil = serviceProvider.GetRequiredService<IAppUtil>();
        }
    }
}
