namespace Utility.Core.Util
{
    /// <summary>
    /// The data layer's logger under the name AppUtil uses (it imports no GenUtil namespace).
    /// </summary>
    public class AppLogger : GenUtil.Util.AppLogger
    {
        public AppLogger(Type type) : base(type)
        {
        }
    }
}
