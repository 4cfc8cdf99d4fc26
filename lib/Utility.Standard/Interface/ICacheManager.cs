namespace Utility.Standard.Interface
{
    /// <summary>The application's shared cache (menus, merged config files ...).</summary>
    public interface ICacheManager
    {
        /// <summary>The value kept under the key, or default when there is none.</summary>
        T GetData<T>(string key);

        void SetData(string key, object data);
    }
}
