namespace Utility.Core.Util
{
    /// <summary>
    /// How cGridButton draws a grid row's button. "button" is also written as the input's type.
    /// </summary>
    public enum ButtonType
    {
        button,
        LinkButton,
        SelectButton,
        ViewButton,
        EditButton,
        DeleteButton,
        SaveButton,
        DownloadButton
    }
}
