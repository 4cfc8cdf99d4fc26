using Microsoft.Extensions.Caching.Memory;
using Utility.Standard.Interface;

namespace Utility.Standard.Util
{
    /// <summary>ICacheManager over the application's in-memory cache: the values live as long as the application.</summary>
    public class CacheManager : ICacheManager
    {
        private readonly IMemoryCache cache;

        public CacheManager(IMemoryCache cache)
        {
            this.cache = cache;
        }

        public T GetData<T>(string key)
        {
            return cache.Get<T>(key);
        }

        public void SetData(string key, object data)
        {
            cache.Set(key, data);
        }
    }
}
