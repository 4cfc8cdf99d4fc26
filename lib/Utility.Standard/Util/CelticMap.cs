namespace Utility.Standard.Util
{
    /// <summary>The values kept for a signed-in user by name (e.g. Constants.MAP_MENU, the role's menu list).</summary>
    public class CelticMap : Dictionary<string, object>
    {
        /// <summary>The value kept under the key, null when there is none.</summary>
        public object get(string key)
        {
            return TryGetValue(key, out object value) ? value : null;
        }
    }
}
