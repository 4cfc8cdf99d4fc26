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
        /// UtilSettings and IrpSettings set their statics when AddUtilityCoreServices builds them,
        /// because ConfigurePipelineForMvc reads Constants.UtilSettings before it calls this; AppUtil's
        /// constructor sets Constants.AppSettings.
        /// </summary>
        public void InitBasicComponents()
        {
            Constants.AppUtil = serviceProvider.GetRequiredService<IAppUtil>();
        }
    }
}
