namespace Utility.Core.MVC.Components.PVPageHeader
{
    /// <summary>
    /// What the page header shows: the page's subject and the function the user is in.
    /// </summary>
    public class PageHeaderModel
    {
        public string PageDetail { get; set; }
        public string EntFun { get; set; }
    }
}
