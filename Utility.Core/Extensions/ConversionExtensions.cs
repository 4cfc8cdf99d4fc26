/*
 * Copies lists between view-side types and their VO counterparts one element at a time:
 * select-list items field by field, and comments and vehicles through each element's own
 * conversion method or constructor. The result is always a new list, so adding or removing items
 * in it never changes the source, and an empty source gives an empty result.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Supplement;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace Utility.Core.Extensions
{
    /// <summary>
    /// List conversions between the view models and the VOs the services take. Each keeps the order
    /// and gives null for a null list.
    /// </summary>
    public static class ConversionExtensions
    {
        public static List<SelectListItem> ToSelectListItems(this List<SelectListItemVo> items)
        {
            return items?.Select(i => new SelectListItem { Text = i.Text, Value = i.Value, Selected = i.Selected }).ToList();
        }

        public static List<SelectListItemVo> ToSelectListItemVos(this List<SelectListItem> items)
        {
            return items?.Select(i => new SelectListItemVo { Text = i.Text, Value = i.Value, Selected = i.Selected }).ToList();
        }

        public static List<CommentsModelVo> ToVOs(this List<CommentsModel> comments)
        {
            return comments?.Select(c => c.ToCommentsModelVo()).ToList();
        }

        public static List<DeleteVehicleVo.VehicleListVo> ToVOs(this List<DeleteVehicleVM.VehicleListVM> vehicles)
        {
            return vehicles?.Select(v => v.ToVehicleListVo()).ToList();
        }

        public static List<DeleteVehicleVM.VehicleListVM> ToVMs(this List<DeleteVehicleVo.VehicleListVo> vehicles)
        {
            // The reverse of the vehicle ToVOs above: each view model is built from its VO through
            // the VehicleListVM constructor.
            return vehicles?.Select(v => new DeleteVehicleVM.VehicleListVM(v)).ToList();
        }
    }
}
