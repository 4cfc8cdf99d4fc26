using Microsoft.AspNetCore.Mvc.Rendering;
using Serilog;
using Utility.Core.Validation;
using Utility.Standard.Dto.OO;
using Utility.Standard.Messages.Digital.OO;
using Utility.Standard.Resources;
using Microsoft.Extensions.Primitives;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Util;
using Utility.Standard.Messages.Digital;
using Utility.Core.Models.AdminInfo;
using Utility.Core.Module;
using Utility.Core.Util;
using Utility.Core.Models.Registrant;
using Utility.Core.Models.Feature;


namespace Utility.Core.Models.OO.SVC
{
    public class SpecialFieldVM
    {
    }
}
