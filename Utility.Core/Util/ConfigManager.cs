/*
 * Reads key/value settings from XML files laid out as a root element whose child elements are
 * scopes holding add elements, where each add element's first attribute is the key and its second
 * is the value. getProperty goes through CacheConfigMessage, which loads the base file and an
 * optional environment file named in IAppSettings, merges them with the environment file winning,
 * and keeps the result in ICacheManager under one fixed key. The get...Property wrappers call
 * getPropertyImpl, which re-reads appSettings.ConfigFile on every call without caching. The fee
 * methods read config.xml under FeeConfigFilePath beneath WebRootPath, and getIntValue and
 * getBooleanValue convert those strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace Utility.Core.Util
{
	public class ConfigManager: IConfigManager
	{

		public string FEECALC_CONFIG = "feecalc-config";
		public string SERVICE_TYPES_CONFIG = "supplement-service-type";
		public string DRIVER_CONFIG = "fee-drivers";

		public string CONFIG_IRP_FILE_PATH = "~/Xml/";
		public string CONFIG_IRP_TXT_FILE_PATH = "~/Txt/";

		public string CONFIG_IRP_FILE_NAME = "~/xml/Config.xml";

		public string CONFIG_FILE_NAME = "";

		public string CONFIG_IFTA_FILE_NAME = "~/Ifta/XML/IftaConfig.xml";

		public string CONFIG_IRP_FEE_FILE_PATH = "~/FeeConfig/config.xml";

		public bool TRIM_PROPERTY_VALUES = true;
		public Hashtable configs = new Hashtable();
		private readonly ICacheManager cacheManager;
		private readonly IWebHostEnvironment hostingEnvironment;
		private readonly IAppSettings appSettings;
		public Dictionary<string, string> configFilePaths = new Dictionary<string, string>();

		public string CONFIG_ENT_FILE_NAME = "~/Enterprise/xml/Config.xml";
		private string CONFIG_ENT_FILE_PATH = "~/Xml/";
		/// <summary>
		/// Only this constructor stores the cache, host environment and settings; the other
		/// constructors leave them null, so every file-reading method needs an instance built
		/// through this one.
		/// </summary>
		public ConfigManager(ICacheManager cacheManager, IWebHostEnvironment hostingEnvironment, IAppSettings appSettings) {
			this.cacheManager = cacheManager;
			this.hostingEnvironment = hostingEnvironment;
			this.appSettings = appSettings;
		}
		public string getENTProperty(string scope, string propertyName)
		{
			return this.getPropertyImpl(scope, propertyName, this.CONFIG_ENT_FILE_NAME);
		}
		public enum AppLevel
		{
			Enterprise = 0,
			IRP,
			Permit,
			IFTA,
			OO,
			FTAX = 5
		}

		

		public ConfigManager(AppLevel appLevel,string configFilePath,string configFileName)
		{
			
		}
		
		public ConfigManager(string configFileName)
		{
			
			
		}

		public ConfigManager()
		{
			
			
		}
		public string CONFIG_FULLIRP_FILE_PATH
		{
			get { return CONFIG_IRP_FILE_NAME; }
		}
		public string CONFIG_FULL_ENT_FILE_PATH
		{
			get { return CONFIG_ENT_FILE_PATH; }
		}
		public string CONFIG_FULL_PERMIT_FILE_PATH
		{
			get { return CONFIG_FILE_NAME; }
		}
		/// <summary>
		/// Looks the value up in the merged, cached dictionary, and CacheConfigMessage does not use
		/// the filename passed to it. A missing scope throws KeyNotFoundException from the indexer,
		/// while a missing property in a present scope yields a single space rather than an empty
		/// string.
		/// </summary>
		public string getProperty(string scope, string propertyName) {
			
			Dictionary<string, Dictionary<string, string>> properties = CacheConfigMessage(this.CONFIG_IRP_FILE_NAME);			
			
			Dictionary<string, string> configValues = properties[scope];
			string propertyValue = " ";
			if (configValues.ContainsKey(propertyName)) {
				propertyValue = configValues[propertyName];
			}
			return propertyValue;
		}

		public string getIftaProperty(string scope, string propertyName)
		{
			return this.getPropertyImpl(scope, propertyName, this.CONFIG_IFTA_FILE_NAME);

		}

		public string getPropertyImpl(string scope, string propertyName, string filename)
		{
			string returnValue = "";
			XmlDocument srcDoc = new XmlDocument();
			
			// The filename argument is overwritten here, so getENTProperty, getIftaProperty and
			// getODOWProperty all read appSettings.ConfigFile whatever they pass.
			filename = this.appSettings.ConfigFile;
			
			// "~/xml/Config.xml" becomes ContentRootPath + "/xml/Config.xml", with the platform's separators.
			srcDoc.Load(hostingEnvironment.ContentRootPath + filename.Replace("~", string.Empty).Replace('/', Path.DirectorySeparatorChar));
			string nodeName = propertyName;

			// FirstChild.NextSibling takes the node after the first one, which is the root element
			// when the file starts with an XML declaration; scope is evaluated as an XPath
			// relative to that node, and only the first match is read.
			XmlNodeList node_List = srcDoc.FirstChild.NextSibling.SelectNodes(scope);
			Dictionary<string, string> valueDirectory = new Dictionary<string, string>();

			// An absent scope gives an empty string, as does an absent key inside a present scope.
			if (node_List.Count > 0)
			{
				XmlNodeList nodeValues = node_List[0].SelectNodes("add");

				for (int i = 0; i < nodeValues.Count; i++)
				{
					// Keys and values are taken by attribute position, not by name, so each add
					// element needs at least two attributes; a repeated key makes Dictionary.Add
					// throw ArgumentException.
					valueDirectory.Add(nodeValues[i].Attributes[0].InnerText, nodeValues[i].Attributes[1].InnerText);
				}
				string innerText;
				if ((valueDirectory.TryGetValue(nodeName, out innerText)))
				{
					returnValue = innerText;
				}
			}
			else
			{
				returnValue = "";
			}
			return returnValue;
		}

		/// <summary>
		/// Builds a map from scope name to (key to value) for every element child of the root, and
		/// returns null when the root has no element children.
		/// </summary>
		public Dictionary<string, Dictionary<string, string>> getdictionaryforConfigFileCache(string filename)
		{
			
			Dictionary<string, Dictionary<string, string>> properties = null;
			Dictionary<string, string> directoryLevel2 = null;
			string key = "";
			try
			{
				XmlDocument srcDoc = new XmlDocument();
				srcDoc.Load(hostingEnvironment.ContentRootPath + filename.Replace("~", string.Empty).Replace('/', Path.DirectorySeparatorChar));

				// Only the root's elements are read, so comments in the root are passed over.
				XmlNodeList node_List = srcDoc.FirstChild.NextSibling.SelectNodes("*");

				if (node_List.Count > 0)
				{
					properties = new Dictionary<string, Dictionary<string, string>>();
				}

				for (int i = 0; i < node_List.Count; i++)
				{
					directoryLevel2 = new Dictionary<string, string>();

					XmlNodeList L3NodeValues = node_List[i].SelectNodes("add");

					for (int j = 0; j < L3NodeValues.Count; j++)
					{
						// key records the last key read, so if Add throws on a duplicate, the
						// wrapped message names it, e.g. "[Last Key: host]".
						key = L3NodeValues[j].Attributes[0].InnerText;
						directoryLevel2.Add(L3NodeValues[j].Attributes[0].InnerText, L3NodeValues[j].Attributes[1].InnerText);
					}

					// Two root children with the same element name make this Add throw.
					properties.Add(node_List[i].Name, directoryLevel2);
				}

			}
			catch (Exception e)
			{
				// Any load, parse or layout failure is rethrown with the original exception as
				// InnerException.
				throw new Exception("Exception in ConfigManager.getdictionaryforConfigFileCache() [Last Key: " + key + "]: " + e.Message, e);
			}


			return properties;
		}

		public Dictionary<string, Dictionary<string, string>> CacheConfigMessage(String filename)
		{


			var configFile = this.appSettings.ConfigFile;
			var configFileExt = this.appSettings.ConfigFileForEnv;
			// The cache key does not depend on filename, so whenever GetData returns a non-null
			// dictionary it is served to every caller.
			string cacheKey = CacheKey.CachePattern.ConfigFilePattern + CacheKey.ConfigSuffix;
			
			var cachedData = cacheManager.GetData<Dictionary<string, Dictionary<string, string>>>(cacheKey);
			if (cachedData != null)
			{
				return cachedData;
			}
			// Reached on a cache miss; both files are read from disk and merged before the result
			// is stored.
			var data = getDictionaryForConfigFileAndEnvConfigFileCache(configFile, configFileExt);

			cacheManager.SetData(cacheKey, data);
			return data;
		}

		/// <summary>
		/// Overlays the environment file on the base file: scopes found only in the environment
		/// file are added whole, and in shared scopes its keys overwrite or add to the base
		/// entries. Example: base {db:{host:a, user:x}} with env {db:{host:b, port:1}} gives
		/// {db:{host:b, user:x, port:1}}.
		/// </summary>
		private Dictionary<string, Dictionary<string, string>> getDictionaryForConfigFileAndEnvConfigFileCache(String configFile, string configFileForEnv)
		{
			Dictionary<string, Dictionary<string, string>> configResult =
			  getdictionaryforConfigFileCache(configFile);
			Dictionary<string, Dictionary<string, string>> configEnvResult = new Dictionary<string, Dictionary<string, string>>();
			// When the environment file name matches "" under StringUtil.equalsIgnoreCase, the
			// second file is not read and the overlay stays empty, so the base result is returned
			// as built.
			if (!StringUtil.equalsIgnoreCase(configFileForEnv, ""))
			{
				configEnvResult = getdictionaryforConfigFileCache(configFileForEnv);
			}


			foreach (KeyValuePair<string, Dictionary<string, string>> entry in configEnvResult)
			{
				if (configResult.ContainsKey(entry.Key))
				{
					// The base scope dictionary is modified in place; it belongs to configResult,
					// which this call just built.
					Dictionary<string, string> dic = configResult[entry.Key];
					foreach (KeyValuePair<string, string> entry2 in entry.Value)
					{
						if (dic.ContainsKey(entry2.Key))
						{
							dic[entry2.Key] = entry2.Value;
						}
						else
						{
							dic.Add(entry2.Key, entry2.Value);

						}
					}
				}
				else
				{
					configResult.Add(entry.Key, entry.Value);
				}


			}

			return configResult;
		}

		/// <summary>
		/// Reads one section of the fee file at CONFIG_IRP_FEE_FILE_PATH under WebRootPath into a
		/// key/value dictionary; unlike getPropertyFees, the path comes from the field rather than
		/// appSettings. A missing section leaves node_List[0] null so SelectNodes throws, and
		/// duplicate keys throw from Add.
		/// </summary>
		public Dictionary<string, string> getDictionary(string propertyFileName)
		{
			Dictionary<string, string> returnDictionary = new Dictionary<string, string>();
			try
			{
				XmlDocument srcDoc = new XmlDocument();
				srcDoc.Load(hostingEnvironment.WebRootPath + CONFIG_IRP_FEE_FILE_PATH.Replace("~", string.Empty).Replace('/', Path.DirectorySeparatorChar));
				string nodeName = propertyFileName;

				XmlNodeList node_List = srcDoc.FirstChild.NextSibling.SelectNodes(nodeName);

				XmlNodeList nodeValues = node_List[0].SelectNodes("add");
				for (int i = 0; i < nodeValues.Count; i++)
				{
					returnDictionary.Add(nodeValues[i].Attributes[0].InnerText, nodeValues[i].Attributes[1].InnerText);

				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return returnDictionary;
		}

		public string CONFIG_FULLODOW_FILE_PATH
		{
			get { return CONFIG_IRP_FILE_PATH; }
		}

		public string getODOWProperty(string scope, string propertyName)
		{
			return this.getPropertyImpl(scope, propertyName, this.CONFIG_FILE_NAME);
		}

		public int getIntValue(string propertyFileName, string propertyName)
		{
			// Convert.ToInt32 throws FormatException when the key is absent (empty string) or the
			// value is not an integer; e.g. "12" gives 12 but "12.5" throws.
			int returnValue = System.Convert.ToInt32(getPropertyFees(propertyFileName, propertyName));
			return returnValue;
		}

		/// <summary>
		/// propertyFileName names the section and propertyName the key, and the locals nodeName and
		/// scope carry those roles. An absent key returns an empty string, but an absent section
		/// throws because node_List[0] is null.
		/// </summary>
		public string getPropertyFees(string propertyFileName, string propertyName)
		{
			string returnValue = "";
			try
			{
				XmlDocument srcDoc = new XmlDocument();
				// Fee settings come from FeeConfigFilePath + "config.xml" under WebRootPath, not
				// ContentRootPath. Example: "~/FeeConfig/" becomes "/FeeConfig/config.xml".
				srcDoc.Load(this.hostingEnvironment.WebRootPath + (this.appSettings.FeeConfigFilePath + "config.xml").Replace("~", string.Empty).Replace('/', Path.DirectorySeparatorChar));
				string nodeName = propertyFileName;
				string scope = propertyName;

				XmlNodeList node_List = srcDoc.FirstChild.NextSibling.SelectNodes(nodeName);
				Dictionary<string, string> directory = new Dictionary<string, string>();
				XmlNodeList nodeValues = node_List[0].SelectNodes("add");

				for (int i = 0; i < nodeValues.Count; i++)
				{
					directory.Add(nodeValues[i].Attributes[0].InnerText, nodeValues[i].Attributes[1].InnerText);
				}
				string innerText;
				if (directory.TryGetValue(scope, out innerText))
				{
					returnValue = innerText;
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return returnValue;
		}

		public bool getBooleanValue(string propertyFileName,string propertyName)
		{
			bool returnValue = false;
			string strPropertyValue = getPropertyFees(propertyFileName, propertyName);
			// bool.TryParse accepts "true" or "false" in any letter case; anything else, including
			// the empty string from a missing key, leaves returnValue false.
			bool.TryParse(strPropertyValue,out returnValue);
			return returnValue;
		}
	}
}
