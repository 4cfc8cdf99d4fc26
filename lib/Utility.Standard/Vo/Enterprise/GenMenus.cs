/*
 * Two-level menu model: each top Menu has its own text, target, URL and tab id plus a list of
 * MenuItems, and each item adds a description and its parent tab id.
 */
namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>The menus the page scripts draw: top menus and their items.</summary>
    public class GenMenus
    {
        public List<Menu> Menus { get; set; }

        public class Menu
        {
            public string En_Text { get; set; }
            public string Text { get; set; }
            public string Target { get; set; }
            public string Function_Url { get; set; }
            public string TabId { get; set; }
            public List<MenuItem> MenuItems { get; set; }
        }

        public class MenuItem
        {
            public string En_Text { get; set; }
            public string Text { get; set; }
            public string TabDesc { get; set; }
            public string Target { get; set; }
            public string Function_Url { get; set; }
            public string TabId { get; set; }
            /// <summary>
            /// The tests expect the owning menu's tab id here, for example 11 for items under the
            /// tab-11 menu.
            /// </summary>
            public string TabParent { get; set; }
        }
    }
}
