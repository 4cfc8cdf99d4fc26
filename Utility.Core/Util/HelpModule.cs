namespace Utility.Core.Util
{
    /// <summary>
    /// Help modules a Help button can point at. The name is looked up in Xml/HelpVo.xml for its
    /// content ids; None links to the help page itself.
    /// </summary>
    public enum HelpModule
    {
        None,
        AccountsReceivable
    }
}
