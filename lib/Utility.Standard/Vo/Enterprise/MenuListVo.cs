using Utility.Standard.Dto.Enterprise;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>One menu tab of a role, with the function it opens and its sub-tabs.</summary>
    public class MenuListVo
    {
        public int TabId { get; set; }
        /// <summary>The parent tab, 0 for a top tab.</summary>
        public int TabParent { get; set; }
        public int TabLevel { get; set; }
        public string TabName { get; set; }
        /// <summary>The French name.</summary>
        public string TabNamef { get; set; }
        public string TabDesc { get; set; }
        /// <summary>"Y" when the tab is disabled.</summary>
        public string TabDisabledF { get; set; }
        public FunctionDto FunctionDto { get; set; }
        public List<MenuListVo> MenuList { get; set; } = new List<MenuListVo>();
    }
}
