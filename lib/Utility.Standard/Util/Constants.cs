using Utility.Standard.Interface;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Fixed values of the applications, and the shared services the host sets once at start
    /// (AppUtil, UtilSettings and IrpSettings set themselves here when they are created).
    /// </summary>
    public class Constants
    {
        public static IAppUtil AppUtil { get; set; }
        public static IAppSettings AppSettings { get; set; }
        public static IUtilSettings UtilSettings { get; set; }
        public static IIrpSettings IrpSettings { get; set; }

        /// <summary>Dates as users type and read them; French users see DateFormatF.</summary>
        public const string DateFormat = "MM/dd/yyyy";
        public const string DateFormatF = "dd/MM/yyyy";
        public const string FullDateFormat = "MM/dd/yyyy HH:mm:ss";

        /// <summary>The zone of the application's clock (a Windows id; .NET maps it to the IANA zone on Linux).</summary>
        public const string TimeZone = "Central Standard Time";

        public const global::CelticEncryption.EncryptionType DefaultEncryptionType = global::CelticEncryption.EncryptionType.AES;

        /// <summary>Characters of generated passwords and registration codes: no look-alikes (0/O, 1/l/I).</summary>
        public const string allowedCharacters = "abcdefghijkmnpqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ23456789";

        public const string Underscore = "_";

        /// <summary>"Y": an IFTA account has a single fleet, numbered 1 (new permit screens start at it).</summary>
        public const string ONE_IFTA_FLEET_ONLY = "Y";

        /// <summary>Key of the role's menu list (List of MenuListVo) in the user's CelticMap.</summary>
        public const string MAP_MENU = "MAP_MENU";

        /// <summary>Canadian addresses carry no postal bar code, so their bar code path is empty.</summary>
        public const string CanadianBarcodePath = "";

        /// <summary>True when the base jurisdiction is a Canadian province: lengths in metres, weights in kg.</summary>
        public static bool IsCanadianJurisdiction => StringUtil.IsCanadianJur(UtilSettings?.BaseJuris);

        /// <summary>The site root that application paths and help files hang off.</summary>
        public static string GiveRootAppPath()
        {
            return UtilSettings?.StartUrl ?? string.Empty;
        }

        /// <summary>The help page that tells users how to allow the site's pop-ups.</summary>
        public static string GetPopUpBlockerHelpFileUrl()
        {
            return GiveRootAppPath() + "/Help/PopUpBlocker.htm";
        }

        /// <summary>Script (for an onclick, no script tag) that opens the URL in the named pop-up window and brings it to the front.</summary>
        public static string GiveJavascriptStringForPopupWithoutScriptTag(string url, string windowName)
        {
            return "var popupWindow = window.open('" + System.Web.HttpUtility.JavaScriptStringEncode(url) + "', '" + System.Web.HttpUtility.JavaScriptStringEncode(windowName)
                 + "', 'width=900,height=650,resizable=yes,scrollbars=yes'); if (popupWindow) { popupWindow.focus(); }";
        }

        /// <summary>Help pages under the site root (GiveRootAppPath), internal and external per application.</summary>
        public class Urls
        {
            public const string HELP_FILE_ENTERPRISE = "/Help/EnterpriseHelp.htm";
            public const string HELP_FILE_EXTERNAL_ENTERPRISE = "/Help/EnterpriseExternalHelp.htm";
            public const string HELP_FILE_IRP = "/Help/IrpHelp.htm";
            public const string HELP_FILE_EXTERNAL_IRP = "/Help/IrpExternalHelp.htm";
            public const string HELP_FILE_PRMT = "/Help/PermitHelp.htm";
            public const string HELP_FILE_EXTERNAL_PRMT = "/Help/PermitExternalHelp.htm";
            public const string HELP_FILE_IFTA = "/Help/IftaHelp.htm";
            public const string HELP_FILE_EXTERNAL_IFTA = "/Help/IftaExternalHelp.htm";
            public const string HELP_FILE_FTAX = "/Help/FuelTaxHelp.htm";
            public const string HELP_FILE_EXTERNAL_FTAX = "/Help/FuelTaxExternalHelp.htm";
        }

        /// <summary>Suffix of an IRP function done for a restricted (trailer or intrastate) fleet.</summary>
        public class CMV_FLEET_TYPES
        {
            public const string RESTRICTED = "_RESTRICTED";
        }

        /// <summary>The level an error correction works at (SessionContext.OperationLevel).</summary>
        public class ErrorCorrectionModule
        {
            public const string Mileage = "Mileage";
            public const string Vehicle = "Vehicle";
        }

        public class LanguagePreferences
        {
            public const string ENGLISH = "E";
            public const string FRENCH = "F";
        }

        public class Colours
        {
            public const string Color1 = "1";
            public const string Color2 = "2";
        }

        public class ZipCodeMinLength
        {
            public const int minUSZip = 5;
        }

        public class OO
        {
            public class PermitCategoryFr
            {
                public const string ANNUAL = "ANNUEL";
            }
        }

        public class CacheKey
        {
            public class CachePattern
            {
                public const string MenuPattern = "MENU";
                public const string SessionPattern = "CMCS.SESSION";
                public const string ConfigFilePattern = "CONFIG";
            }
            public const string SideBarSuffix = "_SIDEBAR";
            public const string HeaderRightSuffix = "_HEADERRIGHT";
            public const string EntSuffix = "_ENT";
            public const string IrpSuffix = "_IRP";
            public const string IftaSuffix = "_IFTA";
            public const string FuelTaxSuffix = "_FTAX";
            public const string PermitSuffix = "_PERMIT";
            public const string AuditSuffix = "_AUDIT";
            public const string LicenseSuffix = "_LIC";
            public const string ConfigSuffix = "_FILE";
        }

        /// <summary>Codes of the message catalogue (Resources/ApplicationMessages.xml).</summary>
        public class ErrorMessages
        {
            public const string GEN1001 = "GEN1001";
            public const string GEN1083 = "GEN1083";
            public const string GEN1125 = "GEN1125";
            public const string GEN1224 = "GEN1224";
            public const string GEN1225 = "GEN1225";
            public const string GEN1226 = "GEN1226";
            public const string GEN1231 = "GEN1231";
            public const string GEN1302 = "GEN1302";
            public const string GEN1313 = "GEN1313";
            public const string GEN1339 = "GEN1339";
            public const string GEN1341 = "GEN1341";
            public const string GEN6011 = "GEN6011";
            public const string IRPPAY02 = "IRPPAY02";
            public const string EXTSRVC003 = "EXTSRVC003";
        }
    }
}
