/*
 * Reads configuration values by name. The scoped getters take a scope and a property name, with
 * one getter per area. The rest take a property file name and return a string, int, bool or
 * Dictionary.
 */
using System.Collections.Generic;

namespace Utility.Standard.Interface
{
    public interface IConfigManager
    {
        string getProperty(string scope, string propertyName);
        /// <summary>
        /// Returns an outer key mapped to an inner dictionary of string pairs.
        /// </summary>
        Dictionary<string, Dictionary<string, string>> CacheConfigMessage(string filename);
        string getENTProperty(string scope, string propertyName);
        string getIftaProperty(string scope, string propertyName);
        string getODOWProperty(string scope, string propertyName);
        string getPropertyFees(string propertyFileName, string propertyName);
        int getIntValue(string propertyFileName, string propertyName);
        bool getBooleanValue(string propertyFileName, string propertyName);
        Dictionary<string, string> getDictionary(string propertyFileName);
    }
}
