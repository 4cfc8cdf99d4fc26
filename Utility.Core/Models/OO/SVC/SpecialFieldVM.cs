/*
 * Declares an empty model with no members, used as the type of SVCVM's SpecialFieldVMSVCDetails
 * property.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Serilog;
using Utility.Standard.Dto.OO;
using Utility.Standard.Resources;
using Microsoft.Extensions.Primitives;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Util;
using Utility.Core.Util;


namespace Utility.Core.Models.OO.SVC
{
    public class SpecialFieldVM
    {
    }
}
