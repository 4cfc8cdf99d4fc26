namespace Utility.Core.Util
{
    /// <summary>
    /// Values shared by the controllers and the views.
    /// </summary>
    public class ControllerConstants
    {
        /// <summary>
        /// The page a controller action shows; the default route carries it as its third segment.
        /// </summary>
        public enum DisplayPage
        {
            STATIC_PAGE,
            ENT_GENERAL_PUBLIC_MESSAGE_PAGE,
            IRP_GENERAL_PUBLIC_MESSAGE_PAGE,
            IFTA_GENERAL_PUBLIC_MESSAGE_PAGE,
            Search
        }
    }
}
