/*
 * Collects the application's shared helper routines behind IAppUtil: select-list builders over
 * code-table DTOs, filters and HTML formatters for AppErrors, field validators, phone,
 * postal-code, date and length conversions, PDF extraction, merging and protection with
 * iTextSharp, XML and JSON serialization, menu building and WAF form unpacking. The constructor
 * publishes the instance and app settings through static Constants fields, so code without
 * injection reaches them. Most methods depend only on their arguments and utilSettings.
 * CompareModelsForHighlightFields and getApplicationPreferencesJsonString keep results in instance
 * fields, so callers of one shared instance share that state.
 */
namespace Utility.Core.Util
{
    #region using
    using CelticEncryption;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using Microsoft.AspNetCore.Http;
    using Microsoft.Extensions.Primitives;
    using Microsoft.AspNetCore.Hosting;
    using Newtonsoft.Json.Linq;
    using NPOI.OpenXml4Net.OPC;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Net;
    using System.Net.Security;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System.ServiceModel.Security;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Text.Unicode;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using Utility.Standard;
    using Utility.Standard.Dto.Enterprise;
    using Utility.Standard.Dto.IRP;
    using Utility.Standard.Dto.OO;
    using Utility.Standard.Interface;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;
    using Utility.Standard.Vo;
    using Utility.Standard.Vo.Enterprise;
    using Utility.Standard.Vo.IRP;
    using Utility.Standard.Vo.Report;
    using System.Data.Common;
    using System.Linq.Expressions;
    using GenOutbound.Standard.service;
    using Microsoft.AspNetCore.Authorization;
    #endregion

    /// <summary>
    /// Validators here build a fresh AppErrors on each call, and it stays empty when the input
    /// passes. Callers can therefore merge several results with addAppErrors and check the size
    /// once at the end.
    /// </summary>
    public class AppUtil : IAppUtil
    {
        #region Class Variables
        /// <summary>
        /// Source of message text (ApplicationMessages and ErrorMessages), year limits, the base
        /// jurisdiction, role lists and feature flags read throughout the class.
        /// </summary>
        private readonly IUtilSettings utilSettings;
        /// <summary>
        /// Supplies ContentRootPath, the base that getPhysicalPath and getServerMapPathForAsync
        /// prepend to app-relative paths.
        /// </summary>
        private readonly IWebHostEnvironment hostingEnvironment;
        #endregion

        #region Private Variables
        /// <summary>
        /// Gives access to the current request for getUrlScheme, getQueryStringValue and
        /// getFormPostValue. The two lookup methods return null when there is no current
        /// HttpContext.
        /// </summary>
        private readonly IHttpContextAccessor httpContextAccessor;
        /// <summary>
        /// Read only for PasswordEncryptionPhase, which chooses between the encryption library and
        /// plain Base64 in the two password methods.
        /// </summary>
        private readonly IIrpSettings irpSettings;
        /// <summary>
        /// Report generation, printing, barcode images and single-call PDF merging are handed to
        /// this service. AppUtil only builds the request objects and passes back the results.
        /// </summary>
        private readonly ReportService _ReportService;
        /// <summary>
        /// Used only by getDataForMenuSearch, which reads per-role, per-language menu lists from
        /// it.
        /// </summary>
        private readonly ICacheManager _CacheManager;

        /// <summary>
        /// Fixed size of the page-number box, in the document's units. GetPageAlignment subtracts
        /// it from the page size and margins.
        /// </summary>
        public class PageNumberSize
        {
            public float Height { get; set; }
            public float Width { get; set; }
        }
        #endregion

        #region Fields
        private static AppLogger logger = new AppLogger(typeof(AppUtil));
        /// <summary>
        /// Replaced by a new list on every CompareModelsForHighlightFields call and returned from
        /// it. A list returned earlier is left as it was when the next call assigns a fresh one.
        /// </summary>
        List<string> highlightedProperties = new List<string>();
        /// <summary>
        /// Cached JSON from getApplicationPreferencesJsonString, rebuilt only when the language
        /// changes. It is null until the first build.
        /// </summary>
        private string applicationPreferenceJsonString = null;
        /// <summary>
        /// Watermark date format for the preferences JSON, reset on every
        /// getApplicationPreferencesJsonString call from the caller's language.
        /// </summary>
        private string CurrentDateFormat = string.Empty;
        /// <summary>
        /// The last non-blank language passed to getApplicationPreferencesJsonString. It is
        /// compared with the next caller's language to decide whether the cached JSON is rebuilt.
        /// </summary>
        private string CurrentLanguage = string.Empty;
        #endregion

        #region Properties
        #endregion

        #region Constructors
        /// <summary>
        /// Each construction overwrites the two statics, so whichever instance was built last is
        /// the one that static callers see. GetWSHttpBinding reads its timeouts through
        /// Constants.AppSettings and so depends on this having run.
        /// </summary>
        public AppUtil(IUtilSettings utilSettings, IWebHostEnvironment hostingEnvironment, IHttpContextAccessor httpContextAccessor, IIrpSettings irpSettings, IAppSettings appSettings, ReportService reportService, ICacheManager cacheManager)
        {
            this.utilSettings = utilSettings;
            this.hostingEnvironment = hostingEnvironment;
            this.httpContextAccessor = httpContextAccessor;
            this.irpSettings = irpSettings;
            this._ReportService = reportService;
            Constants.AppUtil = this;
            Constants.AppSettings = appSettings;
            _CacheManager = cacheManager;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Matches the user type exactly and case-sensitively. "I" gets the internal setting, "E",
        /// "D" and "W" get the external one, and any other value, null included, gets an empty
        /// string.
        /// </summary>
        public string getAuthenticationbyUserType(string UserType)
        {
            string authenticationType = null;
            if (UserType == "I")
            {
                authenticationType = utilSettings.AuthenticationForInternalUser;
            }
            else if (UserType == "E" || UserType == "D" || UserType == "W")
            {
                authenticationType = utilSettings.AuthenticationForExternalUser;
            }
            else
            {
                authenticationType = string.Empty;
            }
            return authenticationType;
        }
        /// <summary>
        /// Prepares drop down list items using list of permit types.                      
        /// </summary>
        /// <param name="permitTypeDtos">Sets the list of permit types that has to be turned into a list for use in a drop down</param>
        /// <param name="showEmptyItem">A boolean value to determine whether an empty element needs to be added to the list.</param>
        /// <returns>the list of permit types turned into a list for use in a drop down.</returns>
        public List<SelectListItemVo> fillDropdownPermitTypeList(List<CdPermitTypesDto> permitTypeDtos, bool showEmptyItem, SessionContext context)
        {
            // With showEmptyItem a blank entry comes first. After it comes one entry per DTO in
            // input order, valued by the trimmed PermitCd.
            List<SelectListItemVo> selectListItemVos = new List<SelectListItemVo>();
            if (showEmptyItem)
            {
                selectListItemVos.Add(new SelectListItemVo
                {
                    Text = "",
                    Value = "",
                });
            }
            foreach (CdPermitTypesDto item in permitTypeDtos)
            {
                // The text is the category from getPermitCategory, a spaced dash and the trimmed
                // name, using the French name when the preference equals FRENCH. In English, a
                // code containing TM gives "TERM - " followed by PermitName.
                selectListItemVos.Add(new SelectListItemVo
                {
                    Text = context.UserLanguagePref.Equals(Constants.LanguagePreferences.FRENCH) ? getPermitCategory(item.PermitCd.Trim(), context) + " - " + item.PermitNameFr.Trim() : getPermitCategory(item.PermitCd.Trim(), context) + " - " + item.PermitName.Trim(),
                    Value = item.PermitCd.Trim()
                });
            }
            return selectListItemVos;
        }

        /// <summary>
        /// Prepares highlight properties list comparing two models.                      
        /// </summary>
        /// <param name="oldMdlAccountDetail">Old object.</param>
        /// <param name="newMdlAccountDetail">New object.</param>
        /// <returns>the list of strings.</returns>
        public List<string> CompareModelsForHighlightFields<T>(T oldMdlAccountDetail, T newMdlAccountDetail)
        {
            // Property names come from the old model's runtime type and are read from both models,
            // so the new model must have the same properties.
            highlightedProperties = new List<string>();
            var oldModel = oldMdlAccountDetail;
            var newModel = newMdlAccountDetail;
            PropertyInfo[] accountDetailPropertyInfo = oldModel.GetType().GetProperties();
            foreach (var prop in accountDetailPropertyInfo)
            {
                object oldVal = prop.GetValue(oldModel, null);
                object newVal = prop.GetValue(newModel, null);
                // Each null becomes an empty string before Equals is called. So null against ""
                // counts as unchanged, null against a boxed 0 counts as changed, and "A" against
                // "A " counts as changed because neither value is trimmed.
                if (!(oldVal ?? string.Empty.Trim()).Equals(newVal ?? string.Empty.Trim()))
                {
                    highlightedProperties.Add(prop.Name);
                }
            }
            return highlightedProperties;
        }

        public string getPermitCategory(string permitCd, SessionContext context)
        {
            return getPermitCategory(permitCd, context.UserLanguagePref);
        }

        /// <summary>
        /// Tests the substrings in a fixed order and the first hit wins, so a code containing both
        /// GV and TM gets the GV category. The preference goes through trimToEmpty, so a null
        /// preference takes the non-French text. A code matching none of the nine substrings gives
        /// an empty string.
        /// </summary>
        public string getPermitCategory(string permitCd, string userLanguagePreference)
        {
            var stringCategory = string.Empty;
            string userLanguagePref = userLanguagePreference;

            if (permitCd.Contains("GV"))
            {
                stringCategory = StringUtil.trimToEmpty(userLanguagePref) == Constants.LanguagePreferences.FRENCH ? "GROSS VEHICLE WEIGHT" : "GVW";
            }
            else if (permitCd.Contains("TM"))
            {
                stringCategory = StringUtil.trimToEmpty(userLanguagePref) == Constants.LanguagePreferences.FRENCH ? "TERM PERMIT" : "TERM";
            }
            else if (permitCd.Contains("BT"))
            {
                stringCategory = StringUtil.trimToEmpty(userLanguagePref) == Constants.LanguagePreferences.FRENCH ? "BOOK TERM PERMIT" : "TERM BOOK";
            }
            else if (permitCd.Contains("VW"))
            {
                stringCategory = StringUtil.trimToEmpty(userLanguagePref) == Constants.LanguagePreferences.FRENCH ? "VEHICLE WEIGHT ANALYSIS" : "VWA";
            }
            else if (permitCd.Contains("CC"))
            {
                stringCategory = StringUtil.trimToEmpty(userLanguagePref) == Constants.LanguagePreferences.FRENCH ? "CUSTOM COMBINE" : "CUSTOM COMBINE";
            }
            else if (permitCd.Contains("ST"))
            {
                stringCategory = StringUtil.trimToEmpty(userLanguagePref) == Constants.LanguagePreferences.FRENCH ? "SINGLE" : "SINGLE";
            }
            else if (permitCd.Contains("BS"))
            {
                stringCategory = StringUtil.trimToEmpty(userLanguagePref) == Constants.LanguagePreferences.FRENCH ? "BOOK SINGLE" : "TRIP BOOK";
            }
            else if (permitCd.Contains("WR"))
            {
                stringCategory = StringUtil.trimToEmpty(userLanguagePref) == Constants.LanguagePreferences.FRENCH ? "WESTERN REGIONAL PERMIT" : "WESTERN REGIONAL";
            }
            else if (permitCd.Contains("AN"))
            {
                stringCategory = StringUtil.trimToEmpty(userLanguagePref) == Constants.LanguagePreferences.FRENCH ? Constants.OO.PermitCategoryFr.ANNUAL : "ANNUAL";
            }
            return stringCategory;
        }

        /// <summary>
        /// Description : Retruns list of SelectListItem with Code Table Lookup data. The data should be codetable data with Id and Description  fields. 
        /// </summary>
        /// <param name="cdTableData"> Dictionary cdTableData with TABLE_ID, TABLE_DESCRIPTION columns.</param>
        /// <param name="addEmptyEntry">True appends an empty entry. False does not append an empty entry. </param>
        /// <param name="selectedValue">The value which matches with the Id property of cdTableData and will be set as selected.</param>
        /// <returns>List of Selectlistitems</returns>
        public List<SelectListItemVo> getSelectListItemsWithCode(Dictionary<string, string> cdTableData, bool addEmptyEntry, string selectedValue = "")
        {
            // Text is key, spaced dash, value. Only the entry whose key equals selectedValue
            // exactly is marked selected. For example, {"A": "Active"} gives the text "A - Active"
            // with the value "A".
            List<SelectListItemVo> listItem = new List<SelectListItemVo>();
            if (addEmptyEntry)
            {
                listItem.Add(new SelectListItemVo { Text = "", Value = "" });
            }
            foreach (var item in cdTableData)
            {
                SelectListItemVo selectListItemVo = new SelectListItemVo();
                selectListItemVo.Text = item.Key + " - " + item.Value;
                selectListItemVo.Value = item.Key;
                if (selectedValue == item.Key)
                {
                    selectListItemVo.Selected = true;
                }
                else
                {
                    selectListItemVo.Selected = false;
                }
                listItem.Add(selectListItemVo);
            }
            return listItem;
        }

        /// <summary>
        /// Description : Retruns list of SelectListItem with Code Table Lookup data. The data should be codetable data with Id and Description  fields. 
        /// </summary>
        /// <param name="cdTableData"> List of string.</param>
        /// <param name="addEmptyEntry">True appends an empty entry. False does not append an empty entry. </param>
        /// <param name="selectedValue">The value which matches with the Id property of cdTableData and will be set as selected.</param>
        /// <returns>List of Selectlistitems</returns>
        public List<SelectListItemVo> getSelectListItemsWithOutCode(List<string> listOfString, bool addEmptyEntry, string selectedValue = "")
        {
            // Each string serves as both text and value, and an item equal to selectedValue is
            // marked selected. The blank entry, when requested, always comes first.
            List<SelectListItemVo> listItem = new List<SelectListItemVo>();
            if (addEmptyEntry)
            {
                listItem.Add(new SelectListItemVo { Text = "", Value = "" });
            }
            foreach (var item in listOfString)
            {
                SelectListItemVo selectListItemVo = new SelectListItemVo();
                selectListItemVo.Text = item;
                selectListItemVo.Value = item;
                if (selectedValue == item)
                {
                    selectListItemVo.Selected = true;
                }
                else
                {
                    selectListItemVo.Selected = false;
                }
                listItem.Add(selectListItemVo);
            }
            return listItem;
        }

        /// <summary>
        /// Description : Retruns list of SelectListItem with Code Table Lookup data. The data should be codetable data with Id and Description  fields. 
        /// </summary>
        /// <param name="cdTableData"> Dictionary cdTableData with TABLE_ID, TABLE_DESCRIPTION columns.</param>
        /// <param name="addEmptyEntry">True appends an empty entry. False does not append an empty entry. </param>
        /// <param name="selectedValue">The value which matches with the Id property of cdTableData and will be set as selected.</param>
        /// <returns>List of Selectlistitems</returns>
        public List<SelectListItemVo> getSelectListItemsWithOutCode(Dictionary<string, string> cdTableData, bool addEmptyEntry, string selectedValue = "")
        {
            // Text is the description and the value is the trimmed key, but selection compares the
            // untrimmed key. A key "AB " is therefore valued "AB" yet selected only when
            // selectedValue is "AB ".
            List<SelectListItemVo> listItem = new List<SelectListItemVo>();
            if (addEmptyEntry)
            {
                listItem.Add(new SelectListItemVo { Text = "", Value = "" });
            }
            foreach (var item in cdTableData)
            {
                SelectListItemVo selectListItemVo = new SelectListItemVo();
                selectListItemVo.Text = item.Value;
                selectListItemVo.Value = item.Key.Trim();
                if (selectedValue == item.Key)
                {
                    selectListItemVo.Selected = true;
                }
                else
                {
                    selectListItemVo.Selected = false;
                }
                listItem.Add(selectListItemVo);
            }
            return listItem;
        }

        /// <summary>
        /// Description : Retruns list of SelectListItem with Code Table Lookup data. The data should be codetable data with Id and Description  fields. 
        /// </summary>
        /// <param name="listItem"> list of ListItemVo.</param>
        /// <param name="addEmptyEntry">True appends an empty entry. False does not append an empty entry. </param>
        /// <param name="selectedValue">The value which matches with the Id property of cdTableData and will be set as selected.</param>
        /// <returns>List of Selectlistitems</returns>
        public List<SelectListItemVo> getSelectListItemsWithOutCode(List<ListItemVo> listItem, bool addEmptyEntry, string selectedValue = "")
        {
            // Only each item's Value is used: as the text, and trimmed as the value. Selection
            // compares the untrimmed Value with selectedValue.
            List<SelectListItemVo> listItems = new List<SelectListItemVo>();
            if (addEmptyEntry)
            {
                listItems.Add(new SelectListItemVo { Text = "", Value = "" });
            }
            foreach (var item in listItem)
            {
                SelectListItemVo selectListItemVo = new SelectListItemVo();
                selectListItemVo.Text = item.Value;
                selectListItemVo.Value = item.Value.Trim();
                if (selectedValue == item.Value)
                {
                    selectListItemVo.Selected = true;
                }
                else
                {
                    selectListItemVo.Selected = false;
                }
                listItems.Add(selectListItemVo);
            }
            return listItems;
        }

        /// <summary>
        /// Description : Retruns list of SelectListItem with jurisdiction data.
        ///               Attach jurisdiction name with jurisdiction code. e.g. OH - Ohio.
        /// </summary>
        /// <param name="cdJurDtos"> jurisdiction dto list.</param>
        /// <param name="addEmptyEntry">True appends an empty entry. False does not append an empty entry. </param>
        /// <param name="selectedValue">The value which matches with the Id property of cdJurDtos and will be set as selected.</param>
        /// <returns>List of Selectlistitems</returns>
        public List<SelectListItemVo> getJurisdictionSelectListItemsWithCode(CdJurDto[] jurisdictionDtos, bool addEmptyEntry, string EmptyEntryText = "")
        {
            // Entries read "code - name" with the code as the value, and none is selected.
            // EmptyEntryText labels the blank entry that addEmptyEntry puts first.
            List<SelectListItemVo> listItems = new List<SelectListItemVo>();
            if (addEmptyEntry)
            {
                listItems.Add(new SelectListItemVo { Text = EmptyEntryText, Value = "" });
            }
            for (int i = 0; i < jurisdictionDtos.Length; i++)
            {
                CdJurDto cdjurDto = jurisdictionDtos[i];
                SelectListItemVo selectListItemVo = new SelectListItemVo();
                selectListItemVo.Text = cdjurDto.Jur + " - " + cdjurDto.JurName;
                selectListItemVo.Value = cdjurDto.Jur;
                selectListItemVo.Selected = false;
                listItems.Add(selectListItemVo);
            }
            return listItems;
        }

        /// <summary>
        /// Description : Retruns list of SelectListItem with jurisdiction data.jurisdiction code e.g. OH, MN.
        /// </summary>
        /// <param name="cdJurDtos"> jurisdiction dto list.</param>
        /// <param name="addEmptyEntry">True appends an empty entry. False does not append an empty entry. </param>
        /// <param name="selectedValue">The value which matches with the Id property of cdJurDtos and will be set as selected.</param>
        /// <returns>List of Selectlistitems</returns>
        public List<SelectListItemVo> getJurisdictionSelectListItemsWithOutCode(CdJurDto[] jurisdictionDtos, bool addEmptyEntry, string EmptyEntryText = "")
        {
            // Builds exactly the same list as getJurisdictionSelectListItemsWithCode, with the
            // code still included in the text.
            List<SelectListItemVo> listItems = new List<SelectListItemVo>();
            if (addEmptyEntry)
            {
                listItems.Add(new SelectListItemVo { Text = EmptyEntryText, Value = "" });
            }
            for (int i = 0; i < jurisdictionDtos.Length; i++)
            {
                CdJurDto cdjurDto = jurisdictionDtos[i];
                SelectListItemVo selectListItemVo = new SelectListItemVo();
                selectListItemVo.Text = cdjurDto.Jur + " - " + cdjurDto.JurName;
                selectListItemVo.Value = cdjurDto.Jur;
                selectListItemVo.Selected = false;
                listItems.Add(selectListItemVo);
            }
            return listItems;
        }

        /// <summary>
        /// PermitType goes through Convert.ToString for both the text and the value. The text uses
        /// the English name, PermitNameE.
        /// </summary>
        public List<SelectListItemVo> getPermitTypeSelectListItemsWithCode(CdPmtTypeDto[] cdPermitTypesDtos, bool addEmptyEntry, string EmptyEntryText = "")
        {
            List<SelectListItemVo> listItems = new List<SelectListItemVo>();
            if (addEmptyEntry)
            {
                listItems.Add(new SelectListItemVo { Text = EmptyEntryText, Value = "" });
            }
            for (int i = 0; i < cdPermitTypesDtos.Length; i++)
            {
                CdPmtTypeDto cdPermitTypeDto = cdPermitTypesDtos[i];
                SelectListItemVo selectListItemVo = new SelectListItemVo();
                selectListItemVo.Text = string.Format("{0} - {1}", Convert.ToString(cdPermitTypeDto.PermitType), cdPermitTypeDto.PermitNameE);
                selectListItemVo.Value = Convert.ToString(cdPermitTypeDto.PermitType);
                selectListItemVo.Selected = false;
                listItems.Add(selectListItemVo);
            }
            return listItems;
        }

        /// <summary>
        /// The town name serves as both text and value, so two townships sharing a name give two
        /// identical entries.
        /// </summary>
        public List<SelectListItemVo> getAddrTownSelectListItems(TownshipDto[] townshipDtoDtos, bool addEmptyEntry, string EmptyEntryText = "") {
            List<SelectListItemVo> listItems = new List<SelectListItemVo>();
            if (addEmptyEntry)
            {
                listItems.Add(new SelectListItemVo { Text = EmptyEntryText, Value = "" });
            }
            for (int i = 0; i < townshipDtoDtos.Length; i++)
            {
                TownshipDto townshipDto = townshipDtoDtos[i];
                SelectListItemVo selectListItemVo = new SelectListItemVo();
                selectListItemVo.Text = townshipDto.AddrTownName; ;
                selectListItemVo.Value = townshipDto.AddrTownName;
                selectListItemVo.Selected = false;
                listItems.Add(selectListItemVo);
            }
            return listItems;
        }

        /// <summary>
        /// The text is "id - name" and the value is the id as a string, so entries stay distinct
        /// even when names repeat.
        /// </summary>
        public List<SelectListItemVo> getTownshipSelectListItems(TownshipDto[] townshipDtoDtos, bool addEmptyEntry, string EmptyEntryText = "")
        {
            List<SelectListItemVo> listItems = new List<SelectListItemVo>();
            if (addEmptyEntry)
            {
                listItems.Add(new SelectListItemVo { Text = EmptyEntryText, Value = "" });
            }
            for (int i = 0; i < townshipDtoDtos.Length; i++)
            {
                TownshipDto townshipDto = townshipDtoDtos[i];
                SelectListItemVo selectListItemVo = new SelectListItemVo();
                selectListItemVo.Text = string.Format("{0} - {1}", Convert.ToString(townshipDto.TownshipId), townshipDto.TownshipName);
                selectListItemVo.Value = Convert.ToString(townshipDto.TownshipId);
                selectListItemVo.Selected = false;
                listItems.Add(selectListItemVo);
            }
            return listItems;
        }

        /// <summary>
        /// Order is the blank entry, then the all-office entry valued "O", then the locations. The
        /// all-office entry appears only when requested and when more than one location exists, so
        /// three locations with both flags set give five items.
        /// </summary>
        public List<SelectListItemVo> getLocationSelectListItemsWithCode(List<CdLocationDto> cdLocationDtos, bool addEmptyEntry,bool isAddAllOffice=false, string EmptyEntryText = "")
        {
            List<SelectListItemVo> listItems = new List<SelectListItemVo>();
            if (addEmptyEntry)
            {
                listItems.Add(new SelectListItemVo { Text = EmptyEntryText, Value = "" });
            }
            if (isAddAllOffice && cdLocationDtos.Count > 1)
            {
                listItems.Add(new SelectListItemVo { Text = AppResources.txtAllOffice, Value = "O" });
            }
            foreach (var cdLocationDto in cdLocationDtos)
            {
                SelectListItemVo selectListItemVo = new SelectListItemVo();
                selectListItemVo.Text = cdLocationDto.LocId + " - " + cdLocationDto.LocName;
                selectListItemVo.Value = cdLocationDto.LocId;
                selectListItemVo.Selected = false;
                listItems.Add(selectListItemVo);
            }
            return listItems;
        }

        /// <summary>
        /// Description : Retruns list of SelectListItem with Code Table Lookup data. The data should be codetable data with Id and Description  fields. 
        /// </summary>
        /// <param name="cdTableData"> Dictionary cdTableData with TABLE_ID, TABLE_DESCRIPTION columns.</param>
        /// <param name="addEmptyEntry">True appends an empty entry. False does not append an empty entry. </param>
        /// <param name="selectedValue">The value which matches with the Id property of cdTableData and will be set as selected.</param>
        /// <returns>List of Selectlistitems</returns>
        public List<SelectListItemVo> getCountySelectListItemsWithCode(List<CdCountyDto> cdCountyDtos, bool addEmptyEntry, string EmptyEntryText = "")
        {
            // The text shows HutCntyCd but the value is FipsCntyCd, so the posted value is a
            // different code from the one the user reads.
            List<SelectListItemVo> listItems = new List<SelectListItemVo>();
            if (addEmptyEntry)
            {
                listItems.Add(new SelectListItemVo { Text = EmptyEntryText, Value = "" });
            }
            foreach (var cdCountyDto in cdCountyDtos)
            {
                SelectListItemVo selectListItemVo = new SelectListItemVo();
                selectListItemVo.Text = cdCountyDto.HutCntyCd + " - " + cdCountyDto.CntyName;
                selectListItemVo.Value = cdCountyDto.FipsCntyCd.ToString();
                selectListItemVo.Selected = false;
                listItems.Add(selectListItemVo);
            }
            return listItems;
        }

        /// <summary>
        /// Description : Segregates Error from the input AppErrors mcsErrors.
        /// </summary>
        /// <param name="mcsErrors">AppErrors representing both messages and errors.</param>
        /// <returns>AppErrors containing only errors.Return <code>[c]null[/c]</code> if there are no errors in the input</returns>
        public AppErrors extractErrors(AppErrors mcsErrors)
        {
            // Keeps entries flagged as errors and not overridable. Null input, an empty collection
            // and a result with no entries all give null. Given an error, an overridable error and
            // a plain warning: this method returns the first, extractOverridableErrors the second,
            // extractMessages and extractMessagesNonOverridable the third, and
            // extractMessagesExceptOverridable the first and third.
            AppErrors retAppErrors = new AppErrors();
            AppError[] appErrors = null;
            if (null != mcsErrors)
            {
                if (mcsErrors.size() > 0)
                {
                    appErrors = mcsErrors.getIrpError();
                    for (int i = 0; i < appErrors.Length; i++)
                    {
                        if (appErrors[i].isError() && !appErrors[i].getisOverridable())
                        {
                            retAppErrors.addAppError(appErrors[i]);
                        }
                    }
                    // The result holds the same AppError objects as the input, not copies, and an
                    // empty result is turned into null so callers test for null only.
                    if (retAppErrors.size() == 0)
                    {
                        return null;
                    }
                    return retAppErrors;
                }
            }
            return null;
        }

        /// <summary>
        /// Description : Segregates Error from the input AppErrors mcsErrors.
        /// </summary>
        /// <param name="mcsErrors">AppErrors representing both messages and errors.</param>
        /// <returns>AppErrors containing only errors.Return <code>[c]null[/c]</code> if there are no errors in the input</returns>
        public AppErrors extractOverridableErrors(AppErrors mcsErrors)
        {
            // Keeps every overridable entry, whether or not it is flagged as an error, and returns
            // null when there are none.
            AppErrors retAppErrors = new AppErrors();
            AppError[] appErrors = null;
            if (null != mcsErrors)
            {
                if (mcsErrors.size() > 0)
                {
                    appErrors = mcsErrors.getIrpError();
                    for (int i = 0; i < appErrors.Length; i++)
                    {
                        if (appErrors[i].getisOverridable())
                        {
                            retAppErrors.addAppError(appErrors[i]);
                        }
                    }
                    if (retAppErrors.size() == 0)
                    {
                        return null;
                    }
                    return retAppErrors;
                }
            }
            return null;
        }

        /// <summary>
        /// Description : Segregates Message from the input AppErrors mcsErrors.
        /// </summary>
        /// <param name="mcsErrors">AppErrors representing both messages and errors.</param>
        /// <returns>AppErrors containing only messages.Return <code>[c]null[/c]</code> if there are no messages in the input</returns>
        public AppErrors extractMessages(AppErrors mcsErrors)
        {
            // Keeps every entry not flagged as an error, overridable warnings included.
            AppErrors retAppErrors = new AppErrors();
            AppError[] appErrors = null;
            if (null != mcsErrors)
            {
                if (mcsErrors.size() > 0)
                {
                    appErrors = mcsErrors.getIrpError();
                    for (int i = 0; i < appErrors.Length; i++)
                    {
                        if (!appErrors[i].isError())
                        {
                            retAppErrors.addAppError(appErrors[i]);
                        }
                    }
                    if (retAppErrors.size() == 0)
                    {
                        return null;
                    }
                    return retAppErrors;
                }
            }
            return null;
        }

        /// <summary>
        /// Description : Extracts both non overridable error and warning from the input AppErrors mcsErrors.
        /// </summary>
        /// <param name="mcsErrors">AppErrors representing both messages and errors.</param>
        /// <returns>AppErrors containing only non overridable messages.Return <code>[c]null[/c]</code> if there are no messages in the input</returns>
        public AppErrors extractMessagesNonOverridable(AppErrors mcsErrors)
        {
            // Keeps entries that are neither errors nor overridable; the same null rules as
            // extractErrors apply.
            AppErrors retAppErrors = new AppErrors();
            AppError[] appErrors = null;
            if (null != mcsErrors)
            {
                if (mcsErrors.size() > 0)
                {
                    appErrors = mcsErrors.getIrpError();
                    for (int i = 0; i < appErrors.Length; i++)
                    {
                        if (!appErrors[i].isError() && !appErrors[i].getisOverridable())
                        {
                            retAppErrors.addAppError(appErrors[i]);
                        }
                    }
                    if (retAppErrors.size() > 0)
                    {
                        return retAppErrors;
                    }
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Description : Extracts both errors and messages except overridable from the input AppErrors mcsErrors.
        /// </summary>
        /// <param name="mcsErrors">AppErrors representing both messages and errors.</param>
        /// <returns>AppErrors containing only errors and messages except overridable.Return <code>[c]null[/c]</code> if there are no messages in the input</returns>
        public AppErrors extractMessagesExceptOverridable(AppErrors mcsErrors)
        {
            // Keeps every non-overridable entry, errors and warnings alike.
            AppErrors retAppErrors = new AppErrors();
            AppError[] appErrors = null;
            if (null != mcsErrors)
            {
                if (mcsErrors.size() > 0)
                {
                    appErrors = mcsErrors.getIrpError();
                    for (int i = 0; i < appErrors.Length; i++)
                    {
                        if (!appErrors[i].getisOverridable())
                        {
                            retAppErrors.addAppError(appErrors[i]);
                        }
                    }
                    if (retAppErrors.size() > 0)
                    {
                        return retAppErrors;
                    }
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Description : Segregates Error from the input AppErrors mcsErrors.
        /// </summary>
        /// <param name="mcsErrors">AppErrors representing both messages and errors.</param>
        /// <returns>string containing only errors and info.Return empty  string if there are no errors in the input</returns>
        public string extractString(AppErrors mcsErrors)
        {
            // Wraps each message in an <li>. Errors and info go in unchanged, and anything else
            // has "[E]" rewritten to "[W]", so a warning "[E] Check VIN" becomes "<li>[W] Check
            // VIN</li>". Null input or a null entry array gives an empty string.
            string retString = "";
            if (null != mcsErrors)
            {
                AppError[] appErrors = mcsErrors.getIrpError();
                if (appErrors != null)
                {
                    foreach (AppError appError in mcsErrors.getIrpError())
                    {
                        if (appError.isError() || appError.IsInfo)
                        {
                            retString = retString + "<li>" + appError.getMessage() + "</li>";
                        }
                        else
                        {
                            retString = retString + "<li>" + appError.getMessage().Replace("[E]", "[W]") + "</li>";
                        }

                    }
                }

            }
            return retString;
        }

        /// <summary>
        /// Description : Extracts both non overridable error and warning from the input AppErrors mcsErrors.
        /// </summary>
        /// <param name="mcsErrors">AppErrors representing both messages and errors.</param>
        /// <returns>string containing only non overridable messages.Return <code>[c]ull[/c]</code> if there are no messages in the input</returns>
        public string extractStringWithComma(AppErrors mcsErrors)
        {
            // Joins every message with a bare comma and no filtering, so messages A and B give
            // "A,B". isFirst becomes true once the first message has been written.
            bool isFirst = false;
            string retString = "";
            if (null != mcsErrors)
            {
                AppError[] appErrors = mcsErrors.getIrpError();
                if (appErrors != null)
                {
                    foreach (AppError appError in mcsErrors.getIrpError())
                    {
                        if (isFirst)
                        {
                            retString = retString + "," + appError.getMessage();
                        }
                        else
                        {
                            isFirst = true;
                            retString = retString + appError.getMessage();
                        }
                    }
                }
            }
            return retString;
        }

        /// <summary>
        /// Description : Extracts both non overridable error and warning from the input AppErrors mcsErrors.
        /// </summary>
        /// <param name="mcsErrors">AppErrors representing both messages and errors.</param>
        /// <returns>string containing only non overridable messages.Return <code>[c]ull[/c]</code> if there are no messages in the input</returns>
        public string extractStringNonOverridable(AppErrors mcsErrors)
        {
            // Formats like extractString but skips overridable entries. Warnings after the first
            // written entry gain a space after "<li>".
            bool isFirst = false;
            string retString = "";
            if (null != mcsErrors)
            {
                AppError[] appErrors = mcsErrors.getIrpError();
                if (appErrors != null)
                {
                    foreach (AppError appError in mcsErrors.getIrpError())
                    {
                        if (!appError.getisOverridable())
                        {
                            if (isFirst)
                            {
                                if (appError.isError() || appError.IsInfo)
                                {
                                    retString = retString + "<li>" + appError.getMessage() + "</li>";
                                }
                                else
                                {
                                    retString = retString + "<li> " + appError.getMessage().Replace("[E]", "[W]") + "</li>";
                                }
                            }
                            else
                            {
                                isFirst = true;
                                if (appError.isError() || appError.IsInfo)
                                {
                                    retString = retString + "<li>" + appError.getMessage() + "</li>";
                                }
                                else
                                {
                                    retString = retString + "<li>" + appError.getMessage().Replace("[E]", "[W]") + "</li>";
                                }
                            }
                        }
                    }
                }
            }
            return retString;
        }

        /// <summary>
        /// Doubles every single quote so the text can sit inside a single-quoted literal; for
        /// example, it's becomes it''s.
        /// </summary>
        public string getFormattedString(string inputString)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < inputString.Length; i++)
            {
                if (inputString[i].ToString() == "'")
                {
                    sb.Append("'");
                    sb.Append(inputString[i]);
                }
                else
                {
                    sb.Append(inputString[i]);
                }
            }
            return sb.ToString();

        }

        /// <summary>
        /// Checks run in order and only the first failure is reported: blank gives GEN1226,
        /// non-numeric gives GEN1224, outside 1900 to 2100 gives GEN1125, and outside the
        /// configured MinYear to MaxYear gives GEN1225 with both limits. A numeric "1899" stops at
        /// GEN1125 and never reaches the configured range.
        /// </summary>
        public AppErrors ValidateYear(string year, string yearField)
        {
            AppErrors appErrors = new AppErrors();
            if (StringUtil.isBlank(year))
            {
                appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1226, new string[] { yearField }));
            }
            else if (!StringUtil.IsNumber(year))
            {
                appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1224, new string[] { yearField }));
            }
            else if (Convert.ToInt32(year) > 2100 || Convert.ToInt32(year) < 1900)
            {
                appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1125, new string[] { yearField }));
            }
            else
            {
                int tempYear = Convert.ToInt32(year);
                // MinYear and MaxYear are stored as text and converted on each call, so both
                // settings must hold whole numbers.
                if (tempYear > Convert.ToInt32(utilSettings.MaxYear) || tempYear < Convert.ToInt32(utilSettings.MinYear))
                {
                    appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1225, new string[] { yearField, utilSettings.MinYear, utilSettings.MaxYear }));
                }
            }
            return appErrors;
        }

        public AppErrors ValidateYear(string year)
        {
            return ValidateYear(year, "Year");
        }

        /// <summary>
        /// These messages are built with string.Format over ErrorMessages text, not
        /// ApplicationMessages. The placeholders take the field name and, for the range message, 1
        /// and 999999999, so "0" fails that range.
        /// </summary>
        public AppErrors Validate9DigitNumber(string text, string field)
        {
            AppErrors appErrors = new AppErrors();
            if (StringUtil.isBlank(text))
            {
                appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1226), field));
            }
            else if (!StringUtil.IsNumber(text))
            {
                appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1224), field));
            }
            else
            {
                int number = Convert.ToInt32(text);
                if (number < 1 || number > 999999999)
                {
                    appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1225), field, 1, 999999999));
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Only presence and numeric form are checked; there is no range test.
        /// </summary>
        public AppErrors ValidateNumeric(string text, string field)
        {
            AppErrors appErrors = new AppErrors();
            if (StringUtil.isBlank(text))
            {
                appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1226), field));
            }
            else if (!StringUtil.IsNumber(text))
            {
                appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1224), field));
            }
            return appErrors;
        }

        /// <summary>
        /// The inverse of ValidateNumeric: text that IsNumber accepts fails with GEN1224, so a
        /// purely numeric value is rejected as a name-like field.
        /// </summary>
        public AppErrors ValidateString(string text, string field)
        {
            AppErrors appErrors = new AppErrors();
            if (StringUtil.isBlank(text))
            {
                appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1226), field));
            }
            else if (StringUtil.IsNumber(text))
            {
                appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1224), field));
            }
            return appErrors;
        }

        /// <summary>
        /// The range checks run only when both lengths are positive and integralRange exceeds
        /// fractionalRange. integralRange counts all digits, so 5 and 2 give a maximum of 999.99.
        /// With minValue zero only the maximum is enforced, with GEN1313; any other minValue
        /// enforces both ends with GEN1225.
        /// </summary>
        public AppErrors ValidateDecimal(string text, string field, int integralRange, int fractionalRange, string UserLanguagePref, decimal minValue = 0)
        {
            AppErrors appErrors = new AppErrors();
            if (StringUtil.isBlank(text))
            {
                appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1226), field));
            }
            else if (!StringUtil.IsNumber(text))
            {
                appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1224), field));
            }
            else
            {
                if (integralRange > 0 && fractionalRange > 0 && ((integralRange - fractionalRange) > 0))
                {
                    var maxdecimalValue = getMaxDecimalValue(integralRange, fractionalRange, UserLanguagePref);
                    if (minValue == decimal.Zero)
                    {
                        if (Convert.ToDecimal(text) > maxdecimalValue)
                        {
                            appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1313), field, maxdecimalValue));

                        }
                    }
                    else
                    {
                        if (Convert.ToDecimal(text) < minValue || Convert.ToDecimal(text) > maxdecimalValue)
                        {
                            appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1225), field, minValue, maxdecimalValue));

                        }
                    }
                }
            }
            return appErrors;
        }

        /// <summary>
        /// The same checks with the minimum given as an int. Here the minimum comes before the
        /// language argument, the reverse of the decimal overload.
        /// </summary>
        public AppErrors ValidateDecimal(string text, string field, int integralRange, int fractionalRange, int minValue, string UserLanguagePref)
        {
            AppErrors appErrors = new AppErrors();
            appErrors.addAppErrors(ValidateDecimal(text, field, integralRange, fractionalRange, UserLanguagePref, Convert.ToDecimal(minValue)));
            return appErrors;
        }

        /// <summary>
        /// Builds the largest value as text, such as "999" and "99" for 5 and 2, joined by "." for
        /// English and by "," otherwise. Convert.ToDecimal parses with the current thread culture,
        /// so the chosen separator must match that culture.
        /// </summary>
        private decimal getMaxDecimalValue(int integralRange, int fractionalRange, string UserLanguagePref)
        {
            StringBuilder sb = new StringBuilder();
            string intPartStr = sb.Append('9', (integralRange - fractionalRange)).ToString();
            sb.Clear();
            string frctPartStr = sb.Append('9', fractionalRange).ToString();
            sb.Clear();
            decimal maxdecimalValue;
            if (StringUtil.equalsIgnoreCase(UserLanguagePref, Constants.LanguagePreferences.ENGLISH))
            {
                maxdecimalValue = Convert.ToDecimal(intPartStr + "." + frctPartStr);
            }
            else
            {
                maxdecimalValue = Convert.ToDecimal(intPartStr + "," + frctPartStr);
            }
            return maxdecimalValue;
        }

        /// <summary>
        /// Blank gives GEN1226. Any character that isAlphanumericSpace rejects gives GEN1302.
        /// </summary>
        public AppErrors ValidateAlphaNumericSpace(string value, string valueField)
        {
            AppErrors appErrors = new AppErrors();
            if (StringUtil.isBlank(value))
            {
                appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1226), valueField));
            }
            else if (!StringUtil.isAlphanumericSpace(value))
            {
                appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1302), valueField));
            }
            return appErrors;
        }

        /// <summary>
        /// Description : Traveses the hirarchical XML tree identified by the XmlDocument fromXmlDocument and gets the first Node with name node.
        /// </summary>
        /// <param name="fromXmlNode">The base node from which traversing starts.
        ///                                The traverse includes all the child nodes of all hierachy levels.</param>
        /// <param name="node">The name of the node which is identified in all the levels of fromXmlNode.</param>
        /// <returns>XmlNode of the matching node or <code>[c]null[/c]</code></returns>
        public XmlNode findXmlNode(XmlNode fromXmlNode, string node)
        {
            // Searches depth first: each child is tested, then its whole subtree, before the next
            // sibling is tried, so the first match in document order is returned. The starting
            // node itself is never tested.
            foreach (XmlNode childNode in fromXmlNode.ChildNodes)
            {
                if (childNode.Name.Equals(node))
                {
                    return childNode;
                }
                if (childNode.HasChildNodes)
                {
                    XmlNode tempNode = findXmlNode(childNode, node);
                    if (tempNode != null)
                    {
                        return tempNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Description : Traveses the hirarchical XML tree identified by the XmlDocument fromXmlDocument and gets all Nodes with name node 
        ///               and attributeName and attributevalue.
        /// </summary>
        /// <param name="fromXmlNode">The base node from which traversing starts.
        ///                                The traverse includes all the child nodes of all hierachy levels.</param>
        /// <param name="node">The name of the node which is identified in all the levels of fromXmlNode.</param>
        /// <param name="attribute">The name of the attribute of the nodes identified as node.</param>
        /// <param name="value">The value to which the attributeName value should match.</param>
        /// <returns>XmlNode of the matching node or <code>[c]null[/c]</code></returns>
        public XmlNode findXmlNode(XmlNode fromXmlNode, string node, string attribute, string value)
        {
            // A node with the right name but a missing or different attribute value is not
            // returned, yet its children are still searched.
            foreach (XmlNode childNode in fromXmlNode.ChildNodes)
            {
                if (childNode.Name.Equals(node))
                {
                    if (childNode.Attributes.GetNamedItem(attribute) != null && childNode.Attributes.GetNamedItem(attribute).Value == value)
                    {
                        return childNode;
                    }

                }
                if (childNode.HasChildNodes)
                {
                    XmlNode tempNode = findXmlNode(childNode, node, attribute, value);
                    if (tempNode != null)
                    {
                        return tempNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Description : Traveses the hirarchical XML tree and gets the first Node with name node whose inner text matches childNode.
        /// </summary>
        /// <param name="fromXmlNode">The base node from which traversing starts.</param>
        /// <param name="node">The name of the node which is identified in all the levels of fromXmlNode.</param>
        /// <param name="childNode">The inner text the node should have.</param>
        /// <returns>XmlNode of the matching node or <code>[c]null[/c]</code></returns>
        public XmlNode findXmlNode(XmlNode fromXmlNode, string node, string childNode)
        {
            // InnerText joins all descendant text, so for an element with children the comparison
            // is against their combined text.
            foreach (XmlNode childXmlNode in fromXmlNode.ChildNodes)
            {
                if (childXmlNode.Name == node && childXmlNode.InnerText == childNode)
                {
                    return childXmlNode;
                }
                if (childXmlNode.HasChildNodes)
                {
                    XmlNode tempNode = findXmlNode(childXmlNode, node, childNode);
                    if (tempNode != null)
                    {
                        return tempNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Description : Builds the report file name for the userId.
        /// </summary>        
        /// <param name="filename">The report file name.</param>
        /// <param name="suffix">The file suffix.</param>
        /// <param name="userId">The user id.</param>
        /// <returns>the report file name</returns>
        public string getReportFileName(string filename, string suffix, string userId)
        {
            // A userId containing @ keeps only the part before it, upper-cased. "report.pdf" with
            // suffix ".pdf" and user "abc" gives "report_ABC.pdf", and "report" gives the same
            // name. A blank userId only appends the suffix when it is missing, so "report" becomes
            // "report.pdf".
            if (StringUtil.isBlank(userId))
            {
                userId = "";
            }
            StringBuilder reportFile = new StringBuilder(filename);
            var tempUserId = userId.Split('@');
            if (StringUtil.isNotBlank(userId))
            {
                if (filename.EndsWith(suffix))
                    reportFile.Replace(suffix, "_" + tempUserId[0].ToUpper() + suffix);
                else
                    reportFile.Append("_").Append(tempUserId[0].ToUpper());
            }
            if (!filename.EndsWith(suffix))
                reportFile.Append(suffix);
            return reportFile.ToString();
        }

        /// <summary>
        /// Trims the input, then splits anything longer than six characters into 3, 3 and the rest,
        /// so "1234567890" becomes "123-456-7890". Six characters or fewer come back trimmed but
        /// otherwise unchanged, and blank input becomes empty.
        /// </summary>
        public string convertPhoneNo(string phoneNo)
        {
            if (StringUtil.isBlank(phoneNo))
            {
                phoneNo = "";
            }
            else
            {
                phoneNo = phoneNo.Trim();
                if (phoneNo.Length > 6)
                {
                    phoneNo = phoneNo.Substring(0, 3) + "-" + phoneNo.Substring(3, 3) + "-" + phoneNo.Substring(6, phoneNo.Length - 6);
                }
            }
            return phoneNo;
        }

        /// <summary>
        /// Formats "1234567890" as "(123) 456-7890" without trimming first. Numeric text whose
        /// value is zero, of whatever length, becomes empty.
        /// </summary>
        public string convertPhoneNo2(string phoneNo)
        {
            if (StringUtil.isBlank(phoneNo) || (StringUtil.isNumeric(phoneNo) && Convert.ToInt64(phoneNo) == 000000))
            {
                phoneNo = "";
            }
            else if (phoneNo.Length > 6)
            {
                phoneNo = "(" + phoneNo.Substring(0, 3) + ") " + phoneNo.Substring(3, 3) + "-" + phoneNo.Substring(6, phoneNo.Length - 6);
            }
            return phoneNo;
        }

        /// <summary>
        /// Undoes both phone formats by stripping parentheses, spaces and dashes.
        /// </summary>
        public string convertPhoneNoForDatabase(string phoneNo)
        {
            return phoneNo.Replace("(", "").Replace(")", "").Replace(" ", "").Replace("-", "");
        }

        /// <summary>
        /// Spaces are removed first. Three characters or fewer return as they are. Canadian
        /// jurisdictions get a space after the third character, so "A1A1A1" becomes "A1A 1A1".
        /// Everything else keeps the first five characters and puts a dash before the rest, so
        /// "123456789" becomes "12345-6789". Null or blank input comes back unchanged.
        /// </summary>
        public string convertZipCode(string zipCode, string Jur)
        {
            if (zipCode == null || zipCode.Trim().Equals(string.Empty))
            {
                return zipCode;
            }
            zipCode = zipCode.Replace(" ", "");

            if (zipCode.Trim().Length <= 3)
            {
                return zipCode.Trim();
            }
            else if (Jur != null && getCountryCode(Jur.Trim()).Equals("CA"))
            {
                return zipCode.Trim().Substring(0, 3) + " " + zipCode.Trim().Substring(3);
            }
            else
            {
                if (zipCode.Trim().Length < 5)
                {
                    return zipCode.Trim();
                }
                return zipCode.Trim().Substring(0, 5) + (zipCode.Trim().Length > 5 ? "-" + zipCode.Trim().Substring(5) : "").Trim();
            }
        }

        /// <summary>
        /// Reverses convertZipCode by dropping dashes and spaces.
        /// </summary>
        public string convertZipCodeForDatabase(string zipCode)
        {
            return zipCode.Replace("-", "").Replace(" ", "");

        }

        /// <summary>
        /// This method is for convert jurisdiction code to Country code
        /// For example AK,IN,CN,NS to US and CN to CA
        /// 
        /// Encapsulates the movement of jurisdiction to country code
        /// </summary>
        /// <param name="juris">will be jurisdiction code</param>
        /// <returns></returns>
        public string getCountryCode(string juris)
        {
            // Trims first. Blank or null gives an empty string, a Canadian code gives "CA", MX
            // gives "MX", and every other code, unknown ones included, gives "US".
            if (juris != null)
            {
                juris = juris.Trim();
            }
            else
            {
                juris = string.Empty;
            }
            if (juris.Trim() == string.Empty)
            {
                return string.Empty;
            }
            if (StringUtil.IsCanadianJur(juris))
            {
                return "CA";
            }
            else if (StringUtil.equalsIgnoreCaseOr(juris, "MX"))
            {
                return "MX";
            }
            return "US";
        }

        /// <summary>
        /// Null and unrecognised types fall to the default, so only "E", "F" and "P" produce
        /// something other than "D-PDF".
        /// </summary>
        public String getDeliveryTypeDesc(String deliveryType)
        {
            String delDesc = "";
            switch (deliveryType)
            {
                case "D": delDesc = "D-PDF";
                    break;
                case "E": delDesc = "E-Email";
                    break;
                case "F": delDesc = "F-Fax";
                    break;
                case "P": delDesc = "P-Print";
                    break;
                default: delDesc = "D-PDF";
                    break;
            }
            return delDesc;
        }

        public int getNoOfDaysForMonth(short month, short year)
        {

            return getNoOfDaysForMonth(Convert.ToInt32(month), Convert.ToInt32(year));
        }

        /// <summary>
        /// DateTime.DaysInMonth takes the year first, so the arguments are swapped in the call.
        /// February of a leap year gives 29, and a month outside 1 to 12 throws.
        /// </summary>
        public int getNoOfDaysForMonth(int month, int year)
        {
            return DateTime.DaysInMonth(year, month);
        }

        /// <summary>
        /// Month names always come from en-US, whatever the user's language. 1 gives "January", 13
        /// gives an empty string, and anything outside 1 to 13 throws.
        /// </summary>
        public string getMonthDesc(int month)
        {

            CultureInfo culture = new CultureInfo("en-US");
            return culture.DateTimeFormat.GetMonthName(month);
        }

        /// <summary>
        /// Keeps the directories whose creation time equals the latest one and returns the first of
        /// them. An empty array throws.
        /// </summary>
        public DirectoryInfo getLatestDirectory(DirectoryInfo[] dirList)
        {
            var creationTimeMax = from d in dirList where d.CreationTime == dirList.Max(b => b.CreationTime) select d;
            return creationTimeMax.ToArray()[0];
        }

        /// <summary>
        /// Looks only one level below each immediate child, comparing names case-sensitively, and
        /// returns the children that hold the named directory. With root/a/x and root/b/y,
        /// subDirName "x" returns a.
        /// </summary>
        public List<DirectoryInfo> getAllDirectoriesContainingParticularSubDirectory(DirectoryInfo dirInfo, string subDirName)
        {
            DirectoryInfo[] tempDirInfo = dirInfo.GetDirectories();
            var tempFolderPath = from e in tempDirInfo.SelectMany(d => d.GetDirectories(), (d, o) => new { d, o }) where (e.o.Name == subDirName) select e.d;
            return tempFolderPath.ToList();
        }

        /// <summary>
        /// Returns the immediate child with exactly this name. When none matches, indexing the
        /// empty result throws.
        /// </summary>
        public DirectoryInfo getDirectoryByName(DirectoryInfo dirInfo, string subDirName)
        {
            DirectoryInfo[] tempDirInfo = dirInfo.GetDirectories();
            var tempFolderPath = from d in tempDirInfo where (d.Name == subDirName) select d;
            return tempFolderPath.ToArray()[0];
        }

        /// <summary>
        /// Sends the file as an attachment with a generic binary content type, named after
        /// downloadFileName or, when that is blank, after the file's own name. The call waits for
        /// the send to finish before returning.
        /// </summary>
        public void fileOpenSaveCancelDisplay(HttpResponse Response, string filepath, string downloadFileName)
        {
            Microsoft.Net.Http.Headers.ContentDispositionHeaderValue contentDisposition = new Microsoft.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
            contentDisposition.SetHttpFileName(StringUtil.isBlank(downloadFileName) ? Path.GetFileName(filepath) : downloadFileName);
            Response.ContentType = "application/octet-stream";
            Response.Headers["Content-Disposition"] = contentDisposition.ToString();
            Response.SendFileAsync(filepath).GetAwaiter().GetResult();
        }

        public void fileOpenSaveCancelDisplay(HttpResponse Response, string filepath)
        {
            fileOpenSaveCancelDisplay(Response, filepath, string.Empty);
        }

        /// <summary>
        /// Strips "~" and turns "/" into the platform separator, so "~/XML/a.xml" becomes the
        /// content root plus "\XML\a.xml" on Windows. getPhysicalPath keeps the forward slashes
        /// instead.
        /// </summary>
        public string getServerMapPathForAsync(string fileName)
        {
            return hostingEnvironment.ContentRootPath + fileName.Replace("~", string.Empty).Replace('/', Path.DirectorySeparatorChar);
        }


        /// <summary>
        /// Create a deep clone of the given objec. No casting is necessary.
        /// <para>Note: Only properties so far</para>
        /// </summary>
        /// <param name="mainObject"></param>
        /// <returns></returns>
        public object MakeClone(object mainObject)
        {
            // Copies each public property's value as it stands onto a new instance of the same
            // type, so reference-typed properties end up shared between the original and the
            // clone. The type needs a public parameterless constructor and a setter on every
            // public property.
            if (mainObject == null)
            {
                return null;
            }

            Object clone = Activator.CreateInstance(mainObject.GetType());

            foreach (PropertyInfo property in mainObject.GetType().GetProperties())
            {
                property.SetValue(clone, property.GetValue(mainObject, null), null);
            }

            return clone;
        }

        /// <summary>
        /// Create a deep clone from the given source object to the Type mentioned in the destType parameter. The method calls
        /// the by-default parameter-less constructor of the Type
        /// </summary>
        /// <param name="mainObject"></param>
        /// <param name="destType">The type to which to convert the source object</param>
        /// <returns></returns>
        public object MakeClone(object mainObject, Type destType)
        {
            // Creates destType and copies only the properties whose names also exist on the
            // source, leaving the rest at their defaults. A name match with an incompatible type
            // makes SetValue throw.
            if (mainObject == null)
            {
                return null;
            }

            object clone = Activator.CreateInstance(destType);

            PropertyInfo[] srcProperties = mainObject.GetType().GetProperties();
            PropertyInfo[] destProperties = destType.GetProperties();

            for (int i = 0; i < destProperties.Length; i++)
            {
                PropertyInfo property = destProperties[i];
                if (srcProperties.Any(a => a.Name == property.Name))
                    property.SetValue(clone, srcProperties.First(a => a.Name == property.Name).GetValue(mainObject, null), null);
            }
            return clone;
        }

        /// <summary>
        /// Gives GEN1226 with the field name when the value is blank, and an empty result
        /// otherwise.
        /// </summary>
        public AppErrors ValidateForRequiredField(string fieldName, string fieldValue)
        {
            AppErrors appErrors = new AppErrors();
            if (StringUtil.isBlank(fieldValue))
            {
                appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1226, new string[] { fieldName }));
            }
            return appErrors;
        }

        /// <summary>
        /// All three parts blank gives GEN1226. Otherwise the trimmed parts must be 3, 3 and 4
        /// characters long and numeric, so "123", "45", "6789" gives GEN1231.
        /// </summary>
        public AppErrors ValidatePhoneNbr(string phNbrField, string phNbr1, string phNbr2, string phNbr3)
        {
            AppErrors appErrors = new AppErrors();
            if (phNbr1.Trim() == "" && phNbr2.Trim() == "" && phNbr3.Trim() == "")
            {
                appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1226, new string[] { phNbrField }));
            }
            else if ((phNbr1.Trim().Length != 3) || (phNbr2.Trim().Length != 3) || (phNbr3.Trim().Length != 4))
            {
                appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1231, new string[] { phNbrField }));
            }
            else if (!StringUtil.isNumeric(phNbr1.Trim()) || !StringUtil.isNumeric(phNbr2.Trim()) || !StringUtil.isNumeric(phNbr3.Trim()))
            {
                appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1231, new string[] { phNbrField }));
            }
            return appErrors;
        }

        /// <summary>
        /// The same rules as ValidatePhoneNbr, except that all-blank input uses message GEN01.
        /// </summary>
        public AppErrors ValidateFaxNbr(string faxNbrField, string faxNbr1, string faxNbr2, string faxNbr3)
        {
            AppErrors appErrors = new AppErrors();
            if (faxNbr1.Trim() == "" && faxNbr2.Trim() == "" && faxNbr3.Trim() == "")
            {
                appErrors.addAppError(utilSettings.ApplicationMessages("GEN01", new string[] { faxNbrField }));
            }
            else if ((faxNbr1.Trim().Length != 3) || (faxNbr2.Trim().Length != 3) || (faxNbr3.Trim().Length != 4))
            {
                appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1231, new string[] { faxNbrField }));
            }
            else if (!StringUtil.isNumeric(faxNbr1.Trim()) || !StringUtil.isNumeric(faxNbr2.Trim()) || !StringUtil.isNumeric(faxNbr3.Trim()))
            {
                appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1231, new string[] { faxNbrField }));
            }
            return appErrors;
        }
        /// <summary>
        /// Dashes are removed before checking, so "123-456-7890" is checked as ten digits. Empty
        /// text gives GEN01, and any other length or a non-numeric value gives GEN1231.
        /// </summary>
        public AppErrors ValidateFaxNbr(string faxNbrField, string faxNbr)
        {
            AppErrors appErrors = new AppErrors();
            if (faxNbr.Contains("-"))
            {
                faxNbr = faxNbr.Replace("-", "");
            }
            if (StringUtil.isEmptyTrim(faxNbr))
            {
                appErrors.addAppError(utilSettings.ApplicationMessages("GEN01", new string[] { faxNbrField }));
            }
            else if (!(faxNbr.Trim().Length.Equals(10)))
            {
                appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1231, new string[] { faxNbrField }));
            }
            else
                if (!StringUtil.isNumeric(faxNbr))
            {
                appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1231, new string[] { faxNbrField }));
            }
            return appErrors;
        }

        /// <summary>
        /// Adds one message per blank value, naming the dictionary key. An empty ApplicationType
        /// counts as IRP, which uses GEN1226; any other type uses GEN2003.
        /// </summary>
        public AppErrors ValidateForRequiredFields(IDictionary<string, string> fields, string ApplicationType)
        {
            AppErrors appErrors = new AppErrors();

            ApplicationType = StringUtil.isNotEmpty(ApplicationType) ? ApplicationType : "IRP";

            if (fields.Count > 0)
            {
                foreach (KeyValuePair<string, string> item in fields)
                {
                    if (StringUtil.isBlank(item.Value))
                    {
                        appErrors.addAppError(utilSettings.ApplicationMessages(StringUtil.equalsIgnoreCase(ApplicationType, "IRP") ? Constants.ErrorMessages.GEN1226 : "GEN2003", new string[] { item.Key }));
                    }
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Description: Validates the fields for non zero.
        /// </summary>
        /// <param name="fields">The fields.</param>
        /// <param name="ApplicationType">Type of the application.</param>
        /// <returns></returns>
        public AppErrors ValidateForNonZeroFields(IDictionary<string, string> fields, string ApplicationType)
        {
            // A value that parses to zero, such as "0" or "000", gives one message per field, and
            // blank values are skipped. Text that is not a number makes Convert.ToInt32 throw
            // FormatException, so only digits belong here.
            AppErrors appErrors = new AppErrors();

            ApplicationType = StringUtil.isNotEmpty(ApplicationType) ? ApplicationType : "IRP";

            if (fields.Count > 0)
            {
                foreach (KeyValuePair<string, string> item in fields)
                {
                    if (StringUtil.isNotBlank(item.Value.Trim()) && Convert.ToInt32(item.Value.Trim()) == 0)
                    {
                        appErrors.addAppError(utilSettings.ApplicationMessages(StringUtil.equalsIgnoreCase(ApplicationType, "IRP") ? Constants.ErrorMessages.GEN1339 : "ENTCLT104", new string[] { item.Key }));
                    }
                }
            }

            return appErrors;
        }

        /// <summary>
        /// Reports a single message only when every field is blank. An empty array also counts as
        /// all blank, since All is true when there are no elements.
        /// </summary>
        public AppErrors ValidateForRequiredAtleastOneField(string[] fields, string ApplicationType)
        {
            AppErrors appErrors = new AppErrors();
            ApplicationType = StringUtil.isNotEmpty(ApplicationType) ? ApplicationType : "IRP";

            if (fields.All(a => StringUtil.isBlank(a)))
            {
                appErrors.addAppError(utilSettings.ApplicationMessages(StringUtil.equalsIgnoreCase(ApplicationType, "IRP") ? Constants.ErrorMessages.GEN1001 : "ENTPAY67"));
            }
            return appErrors;
        }

        /// <summary>
        /// With field names, the message is GEN35 listing them joined by ", ". Without names it
        /// falls back to the per-application message.
        /// </summary>
        public AppErrors ValidateForRequiredAtleastOneField(string[] fields, string[] fieldsName, string ApplicationType)
        {
            AppErrors appErrors = new AppErrors();
            ApplicationType = StringUtil.isNotEmpty(ApplicationType) ? ApplicationType : "IRP";

            if (fields.All(a => StringUtil.isBlank(a)))
            {
                if (fieldsName == null || fieldsName.Length == 0)
                {
                    appErrors.addAppError(utilSettings.ApplicationMessages(StringUtil.equalsIgnoreCase(ApplicationType, "IRP") ? Constants.ErrorMessages.GEN1001 : "GEN2005"));
                }
                else
                {
                    appErrors.addAppError(utilSettings.ApplicationMessages("GEN35", new string[] { StringUtil.join(fieldsName, ", ") }));
                }
            }
            return appErrors;
        }


        /// <summary>
        /// Inches above 11 fail, so "12" gives IRPWGTGRP22; blank gives GEN1226.
        /// </summary>
        public AppErrors ValidateFeetInch(string fieldName, string inch)
        {
            AppErrors appErrors = new AppErrors();
            if (inch.Trim() == "")
            {
                appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1226, new string[] { fieldName }));
            }
            else if (StringUtil.ConvertToInt(inch.Trim()) > 11)
            {
                appErrors.addAppError(utilSettings.ApplicationMessages("IRPWGTGRP22", new string[] { fieldName }));
            }
            return appErrors;
        }

        public AppErrors ValidateEmailId(string fieldName, string emailid)
        {
            AppErrors appErrors = new AppErrors();
            try
            {
                if (emailid != "" || emailid.Trim() != "")
                {
                    CallWithTimeout(ValidateForFourSeconds, 4000, emailid);//Called function to validate the instance in given time.	
                }
            }
            catch
            {
                // Any exception from the check, whether a failed match or a timeout, ends up as
                // one IRPPAY02 message for the field.
                appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY02, new string[] { fieldName }));
            }


            return appErrors;
        }

        /// <summary>
        /// Runs the action on the thread pool and waits up to the given milliseconds. An exception
        /// inside the action comes back wrapped by Wait. When the wait expires, TimeoutException is
        /// thrown while the task carries on in the background.
        /// </summary>
        private void CallWithTimeout(Action<string> action, int timeoutMilliseconds, string emailId)
        {
            Thread threadToKill = null;
            Action wrappedAction = () =>
            {
                threadToKill = Thread.CurrentThread;
                action(emailId);
            };
            if (!Task.Run(wrappedAction).Wait(timeoutMilliseconds))
            {
                throw new TimeoutException();
            }
        }

        /// <summary>
        /// Reports failure by throwing, which is how CallWithTimeout carries the result back. The
        /// pattern wants a local part starting with a letter or digit, one or more dot-ended domain
        /// labels, and a final label of 2 to 9 letters.
        /// </summary>
        private void ValidateForFourSeconds(string emailId)
        {
            bool isValid = Regex.IsMatch(emailId, @"^([0-9a-zA-Z]([-\.\'\w]*[0-9a-zA-Z_])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$");

            if (!isValid)
            {
                throw new Exception("Regex does not match.");
            }
        }

        /// <summary>
        /// Stops at the first failure: blank gives GEN01, a wrong format gives GEN02 with the
        /// upper-cased date format, and a failed isDateInRange gives GEN05 showing the first day of
        /// MinYear and the last day of MaxYear.
        /// </summary>
        public AppErrors ValidateDate(string dateField, string date)
        {
            AppErrors appErrors = new AppErrors();
            if (StringUtil.isBlank(date))
            {
                appErrors.addAppError(utilSettings.ApplicationMessages("GEN01", new string[] { dateField }));
            }
            else if (!StringUtil.isDateInFormat(date))
            {
                appErrors.addAppError(utilSettings.ApplicationMessages("GEN02", new string[] { dateField, Constants.DateFormat.ToUpper() }));
            }
            else if (!isDateInRange(date))
            {
                string minDate = StringUtil.DateToString(new DateTime(StringUtil.ConvertToInt(utilSettings.MinYear), 1, 1));
                string maxDate = StringUtil.DateToString(new DateTime(StringUtil.ConvertToInt(utilSettings.MaxYear), 12, 31));
                appErrors.addAppError(utilSettings.ApplicationMessages("GEN05", new string[] { dateField, minDate, maxDate }));
            }

            return appErrors;
        }

        /// <summary>
        /// Only the year range is checked, since a DateTime already has a valid form.
        /// </summary>
        public AppErrors ValidateDate(string dateField, DateTime date)
        {
            AppErrors appErrors = new AppErrors();

            if (!isDateInRange(date))
            {
                string minDate = StringUtil.DateToString(new DateTime(StringUtil.ConvertToInt(utilSettings.MinYear), 1, 1));
                string maxDate = StringUtil.DateToString(new DateTime(StringUtil.ConvertToInt(utilSettings.MaxYear), 12, 31));
                appErrors.addAppError(utilSettings.ApplicationMessages("GEN05", new string[] { dateField, minDate, maxDate }));
            }

            return appErrors;
        }

        public AppErrors ValidateDateTime(string dateField, string date)
        {
            AppErrors appErrors = new AppErrors();
            if (StringUtil.isBlank(date.Trim()))
            {
                appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1226, new string[] { dateField }));
            }
            else if (!StringUtil.isValidDateTime(date))
            {
                appErrors.addAppError(utilSettings.ApplicationMessages("ENTUSER06", new string[] { dateField }));
            }
            else if (StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(date)) != date)
            {
                // Text that parses but does not equal DateTimeToString of its own parsed value
                // fails here. Only the exact canonical layout, leading zeros included, is
                // accepted.
                appErrors.addAppError(utilSettings.ApplicationMessages("ENTUSER06", new string[] { dateField }));
            }
            else if (!isDateInRange(date))
            {
                appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1225, new string[] { dateField, utilSettings.MinYear, utilSettings.MaxYear }));
            }
            return appErrors;
        }

        /// <summary>
        /// Runs the same three checks as the message-returning overload, reporting only pass or
        /// fail.
        /// </summary>
        public bool ValidateDate(string date)
        {
            bool result = true;
            if (StringUtil.isBlank(date.Trim()))
            {
                result = false;
            }
            else if (!StringUtil.isDateInFormat(date))
            {
                result = false;
            }
            else if (!isDateInRange(date))
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// P needs a printer value, F a fax and E an email; any other type returns an empty result.
        /// </summary>
        public AppErrors validateElectronicDelivery(string delType, string delVal)
        {
            AppErrors appError = new AppErrors();
            if (StringUtil.equalsIgnoreCase(delType, "P"))
            {
                appError.addAppErrors(ValidateForRequiredField("Printer", delVal));
            }
            else if (StringUtil.equalsIgnoreCase(delType, "F"))
            {
                appError.addAppErrors(ValidateForRequiredField("Fax", delVal));
                string[] faxo = { "", "", "" };
                // Appending "--" guarantees at least three parts. "1234567890" splits into itself
                // and two empties and so fails the length check, while "123-456-7890" gives 123,
                // 456 and 7890 followed by two ignored empties.
                faxo = (delVal + "--").Split('-');
                appError.addAppErrors(ValidateFaxNbr("Fax", faxo[0], faxo[1], faxo[2]));
            }
            else if (StringUtil.equalsIgnoreCase(delType, "E"))
            {
                appError.addAppErrors(ValidateForRequiredField("E-mail", delVal));
                appError.addAppErrors(ValidateEmailId("E-mail", delVal));
            }
            else
            {

            }
            return appError;
        }

        /// <summary>
        /// Serialises with the runtime type of obj rather than T and decodes the bytes as UTF-8. A
        /// null obj throws at GetType.
        /// </summary>
        public string SerializeObject<T>(T obj)
        {
            XmlSerializer xmlSer = new XmlSerializer(obj.GetType());

            StringBuilder xmlString = new StringBuilder();
            MemoryStream memorystream = new MemoryStream();
            xmlSer.Serialize(memorystream, obj);
            byte[] charData = memorystream.ToArray();
            xmlString.Append(System.Text.Encoding.UTF8.GetString(charData));
            memorystream.Close();
            return xmlString.ToString();
        }

        /// <summary>
        /// obj only supplies the type and is replaced by the result. The text is loaded into an
        /// XmlDocument first, so malformed XML throws there.
        /// </summary>
        public T DeSerializeObject<T>(string xmlstring, T obj)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(xmlstring);
            XmlSerializer xmlSerializer = new XmlSerializer(obj.GetType());
            byte[] charData = System.Text.Encoding.UTF8.GetBytes(xDoc.InnerXml);
            MemoryStream memorystream = new MemoryStream(charData);
            obj = (T)xmlSerializer.Deserialize(memorystream);
            return obj;
        }
        /// <summary>
        /// Uses the static type T, unlike the XML version, and DataContractJsonSerializer's rules,
        /// so T must be a data contract or a serialisable type.
        /// </summary>
        public string JsonSerializeObject<T>(T t)
        {
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            MemoryStream ms = new MemoryStream();
            ser.WriteObject(ms, t);
            string jsonString = Encoding.UTF8.GetString(ms.ToArray());
            ms.Close();
            return jsonString;
        }
        public T JsonDeSerializeObject<T>(string jsonString)
        {
            DataContractJsonSerializer ds = new DataContractJsonSerializer(typeof(T));
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
            T table = (T)ds.ReadObject(ms);
            return table;
        }

        public String getUrlScheme()
        {
            return httpContextAccessor.HttpContext.Request.Scheme + "://";
        }

        /// <summary>
        /// The method is to validate the zipcode
        /// </summary>
        /// <param name="jurCode">The value can be null or AK,NS,etc</param>
        /// <param name="zipCode">The 5 or more digits is considered</param>
        /// <returns></returns>
        public AppErrors validateZipCode(string jurCode, string zipCode, string address)
        {
            // Nothing is checked unless both the jurisdiction and the code are non-blank. Canadian
            // codes, with spaces removed, must be six characters alternating letter and digit, so
            // "A1A 1A1" passes. US codes must reach minUSZip characters and be numeric, and each
            // US failure adds its own message. Codes of other countries pass unchecked.
            AppErrors appErrors = new AppErrors();
            if (jurCode != null && jurCode.Trim() != string.Empty && zipCode != null && zipCode.Trim() != string.Empty)
            {

                if (getCountryCode(jurCode).Equals("CA"))
                {
                    string temp = zipCode.Replace(" ", "");

                    if (temp.Length != 6)
                    {
                        appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1341, new string[] { address.Trim() }));
                    }
                    else
                    {
                        if (StringUtil.isAlpha(temp.Substring(0, 1)) && StringUtil.isNumeric(temp.Substring(1, 1)) && StringUtil.isAlpha(temp.Substring(2, 1)) &&
                             StringUtil.isNumeric(temp.Substring(3, 1)) && StringUtil.isAlpha(temp.Substring(4, 1)) && StringUtil.isNumeric(temp.Substring(5, 1)))
                        {

                        }
                        else
                        {
                            appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1341, new string[] { address.Trim() }));
                        }
                    }
                }
                if (getCountryCode(jurCode).Equals("US"))
                {
                    if (zipCode.Trim().Length < Constants.ZipCodeMinLength.minUSZip)
                    {
                        appErrors.addAppError(utilSettings.ApplicationMessages("ENTCLT77", new string[] { address.Trim() }));
                    }
                    if (!StringUtil.isNumeric(zipCode.Trim()))
                    {
                        appErrors.addAppError(utilSettings.ApplicationMessages("ENTCLT79", new string[] { address.Trim() }));
                    }
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Builds a new two-entry dictionary on every read, so callers may change the returned copy
        /// freely.
        /// </summary>
        public Dictionary<string, string> Country
        {
            get
            {
                Dictionary<string, string> ds = new Dictionary<string, string>();
                ds.Add("US", "USA");
                ds.Add("CA", "CANADA");
                return ds;
            }

        }

        /// <summary>
        /// Reads CorrSQLs.xml from the XML folder under the content root and deserialises it from
        /// its root element. A missing file makes Load throw.
        /// </summary>
        public CorrSQLs DeserializeXML()
        {
            string filepath = getPhysicalPath(@"~/XML/CorrSQLs.xml");
            CorrSQLs corrSQLs = new CorrSQLs();
            XmlDocument doc = new XmlDocument();
            doc.Load(filepath);
            XmlNodeReader reader = new XmlNodeReader(doc.DocumentElement);
            XmlSerializer ser = new XmlSerializer(corrSQLs.GetType());
            object obj = ser.Deserialize(reader);
            return (CorrSQLs)obj;
        }

        /// <summary>
        /// Appends the path, minus "~", to the content root without changing slashes. An exception,
        /// such as on a null path, is logged and an empty string is returned.
        /// </summary>
        public string getPhysicalPath(string virtualPath)
        {
            string retVal = "";
            try
            {
                retVal = hostingEnvironment.ContentRootPath + virtualPath.Replace("~", string.Empty);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AppUtil.getPhysicalPath(). Exception: " + e, e);
            }
            return retVal;
        }

        /// <summary>
        /// Gives one PERMITBILL05 for empty text or for any length other than ten; the characters
        /// themselves are not checked.
        /// </summary>
        public AppErrors faxValidate(string fax)
        {
            AppErrors retErrors = new AppErrors();
            if (fax.Length == 0)
            {
                retErrors.addAppError(utilSettings.ApplicationMessages("PERMITBILL05"));
            }
            else
            {
                if (fax.Length != 10)
                {
                    retErrors.addAppError(utilSettings.ApplicationMessages("PERMITBILL05"));
                }
            }
            return retErrors;
        }

        /// <summary>
        /// Converts the server's local time into the Central zone that getTimeZoneInfo resolves.
        /// </summary>
        public DateTime getCanadianTime()
        {
            TimeZoneInfo cstZone = getTimeZoneInfo("Central Standard Time");
            DateTime cstTime = TimeZoneInfo.ConvertTime(DateTime.Now, cstZone);
            return cstTime;
        }

        public DateTime getGeorgiaTime()
        {
            TimeZoneInfo estZone = getTimeZoneInfo("Eastern Standard Time");
            DateTime estTime = TimeZoneInfo.ConvertTime(DateTime.Now, estZone);
            return estTime;
        }

        /// <summary>
        /// Method to Retrun TimeZoneInfo object for Provided zoneid.
        /// It handles exception
        /// </summary>
        /// <param name="zoneId">Zone Id value that need to handle. (e.g. "Central Standard Time","Eastern Standard Time",
        /// "Mountain Standard Time","HST")</param>
        /// <returns></returns>
        public static TimeZoneInfo getTimeZoneInfo(string zoneId)
        {
            // Looks the zone up by ID. When the lookup fails, only "Central Standard Time" is
            // rebuilt, as a fixed UTC-6 zone without daylight rules; any other missing ID gives
            // null.
            TimeZoneInfo TimeZoneInfo = null;
            try
            {
                TimeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(zoneId);
            }
            catch (Exception) // If custom timeZone is not found in Local System time Zone list, it will be created
            {
                if (StringUtil.equalsIgnoreCase(zoneId, "Central Standard Time"))
                {
                    TimeZoneInfo = TimeZoneInfo.CreateCustomTimeZone(zoneId, new TimeSpan(-6, 0, 0), zoneId, zoneId);
                }
            }
            return TimeZoneInfo;
        }

        /// <summary>
        /// To Create Random string
        /// </summary>
        /// <returns></returns>
        public string getRandomPassword()
        {
            // Builds eight characters, each drawn independently from Constants.allowedCharacters
            // with RandomNumberGenerator.GetInt32, so characters may repeat.
            logger.debug("Entering AppUtil.getRandomPassword()");

            string allowedChars = Constants.allowedCharacters;

            string result = "";

            while (result.Length != 8)
            {
                result = result + allowedChars[RandomNumberGenerator.GetInt32(allowedChars.Length)];
            }
            logger.debug("Exiting AppUtil.getRandomPassword()");
            return result;


        }

        /// <summary>
        /// To Salt Registration code
        /// </summary>
        /// <returns>regcoce</returns>
        public string saltingRegCode()
        {
            // Returns the eight-character code from getRandomPassword joined by SaltedPassword to
            // a fresh salt: 8 + 1 + 24 = 33 characters.
            logger.debug("Entering AppUtil.saltingRegCode()");

            string regCode = string.Empty;
            string saltedRegCode = string.Empty;

            try
            {
                regCode = getRandomPassword();
                saltedRegCode = SaltedPassword(regCode);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AppUtil.saltingRegCode():" + e);
                throw new Exception("Exception in AppUtil.saltingRegCode():" + e.Message, e);
            }

            logger.debug("Entering AppUtil.saltingRegCode()");

            return saltedRegCode;

        }

        /// <summary>
        /// To Saltify Registration Code
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public string SaltedPassword(string password)
        {

            // Joins the password, a colon and GenerateSalt's value. Base64 contains no colon, so
            // splitting on the last colon recovers both parts.
            logger.debug("Entering AppUtil.Salted passoword()");
            try
            {

                string salt = GenerateSalt();

                string saltedPassword = password + ":" + salt;
                logger.debug("Salted Password generated.");
                return saltedPassword;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AppUtil.SaltedPassword():" + e);
                throw new Exception("Exception in AppUtil.SaltedPassword():" + e.Message, e);
            }
        }

        /// <summary>
        /// 16 random bytes become 24 Base64 characters, the last two being "=" padding.
        /// </summary>
        public string GenerateSalt()
        {
            try
            {
                byte[] saltBytes = new byte[16];
                using (RandomNumberGenerator cryptRNG = RandomNumberGenerator.Create())
                {
                    cryptRNG.GetBytes(saltBytes);
                }
                return Convert.ToBase64String(saltBytes);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AppUtil.GenerateSalt():" + e);
                throw new Exception("Exception in AppUtil.GenerateSalt():" + e.Message, e);
            }
        }

        /// <summary>
        /// Retrun DateTime as per the configured TimeZone
        /// </summary>
        /// <returns>System.DateTime</returns>
        public DateTime getTimeAccordingToTimeZone()
        {
            // The same conversion as getCanadianTime, but for the zone named by
            // Constants.TimeZone.
            TimeZoneInfo cstZone = getTimeZoneInfo(Constants.TimeZone);
            DateTime cstTime = TimeZoneInfo.ConvertTime(DateTime.Now, cstZone);
            return cstTime;
        }

        /// <summary>
        /// This function extracts the pages to the give the input file to the output file
        /// </summary>
        /// <param name="inputFile">The input file has to be given</param>
        /// <param name="outputFile">The file path where I need to extract the pages</param>
        /// <param name="start">Start Page number of the Pdf File</param>
        /// <param name="end">End Page number of the pdf file</param>
        public void ExtractPages(String inputFile, String outputFile, int start, int end)
        {
            // Copies pages start to end into a new file. An end before start or past the last page
            // becomes the last page, so 2 to 99 on a five-page file copies pages 2 to 5. The start
            // value itself is not adjusted.
            iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(inputFile);
            int pages = reader.NumberOfPages;
            if (end < start || end > pages)
            {
                end = pages;
            }
            Document document = new Document(reader.GetPageSizeWithRotation(1));
            using (FileStream fs = new FileStream(outputFile, FileMode.Create))
            {
                PdfWriter writer = PdfWriter.GetInstance(document, fs);
                document.Open();
                PdfContentByte cb = writer.DirectContent;
                for (int i = start; i <= end; i++)
                {
                    // Each page takes its own rotated size, set before NewPage so that the size
                    // applies to the page being opened.
                    document.SetPageSize(reader.GetPageSizeWithRotation(i));
                    document.NewPage();
                    PdfImportedPage page = writer.GetImportedPage(reader, i);
                    int rotation = reader.GetPageRotation(i);
                    // Pages rotated 90 or 270 degrees are placed with a rotation matrix shifted up
                    // by the page height; other pages are copied unchanged at the origin.
                    if (rotation == 90 || rotation == 270)
                    {
                        cb.AddTemplate(page, 0, -1f, 1f, 0, 0, reader.GetPageSizeWithRotation(i).Height);
                    }
                    else
                    {
                        cb.AddTemplate(page, 1f, 0, 0, 1f, 0, 0);
                    }
                }
                document.Close();
            }
        }
        /// <summary>
        /// TO encryt orginal pd 
        /// </summary>
        /// <param name="value"></param>
        /// <param name="encryptionDt"></param>
        /// <returns>Logger</returns>
        public string getPasswordEncrypted(string value, DateTime encryptionDt, string environmentVariable = "")
        {
            // When PasswordEncryptionPhase equals "Y" through equalsIgnoreCase, the value goes
            // through the encryption library using encryptionDt and a key name built from the
            // environment, DEVT by default. Otherwise it is plain Base64. Decryption must use the
            // same phase, environment and date.
            logger.debug("Entering AppUtil.getPasswordEncrypted()");
            string passwordEncrypted = "";
            try
            {
                if (StringUtil.equalsIgnoreCase(irpSettings.PasswordEncryptionPhase, "Y"))
                {
                    string environment = StringUtil.isNotBlank(environmentVariable) ? environmentVariable : "DEVT";
                    logger.info("Entering AppUtil.getPasswordEncrypted()" + environment);
                    passwordEncrypted = global::CelticEncryption.CelticEncryption.EncryptData(Constants.DefaultEncryptionType, value, environment + "CELTICENC", encryptionDt);
                }
                else
                {
                    passwordEncrypted = new Base64Encoder().getEncoded(value);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AppUtil.getPasswordEncrypted():" + e.Message, e);

                throw new Exception("Exception in AppUtil.getPasswordEncrypted():" + e.Message, e);
            }
            logger.debug("Entering AppUtil.getPasswordEncrypted()");
            return passwordEncrypted;
        }

        /// <summary>
        ///  
        /// converts decrypt to original password
        /// </summary>
        /// <param name="value"></param>
        /// <param name="encryptionDt"></param>
        /// <returns>Logger</returns>
        public string getPasswordDecrypted(string value, DateTime encryptionDt, string environmentVariable = "")
        {
            // Blank input gives an empty string. Unlike encryption, a failure is only logged and
            // an empty string is returned, so an empty result can come from either case.
            logger.debug("Entering AppUtil.getPasswordDecrypted()");
            string passwordDecrypted = "";
            try
            {
                if (StringUtil.isNotBlank(value))
                {
                    string environment = StringUtil.isNotBlank(environmentVariable) ? environmentVariable : "DEVT";
                    logger.info("Entering AppUtil.getPasswordDecrypted()" + environment);
                    if (StringUtil.equalsIgnoreCase(irpSettings.PasswordEncryptionPhase, "Y"))
                    {
                        passwordDecrypted = global::CelticEncryption.CelticEncryption.DecryptData(Constants.DefaultEncryptionType, value, environment + "CELTICENC", encryptionDt);
                    }
                    else
                    {
                        passwordDecrypted = new Base64Decoder().GetDecoded(value);
                    }
                }

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in AppUtil.getPasswordDecrypted():" + exp.Message, exp);
            }
            logger.debug("Entering AppUtil.getPasswordDecrypted()");
            return passwordDecrypted;
        }

        /// <summary>
        /// Merge a list of datatables with equal rows count. 
        /// </summary>
        /// <param name="dataTablesForMerge"></param>
        /// <returns></returns>
        public DataTable MergeTablesWithEqualRowsCount(List<DataTable> dataTablesForMerge)
        {
            // Merges the first two tables, replaces them in the caller's list with the result, and
            // recurses until one table remains, so the list is changed in place. A list of one
            // table or none returns a new empty table, not the table itself.
            DataTable mergedTable = new DataTable();
            if (dataTablesForMerge.Count > 1)
            {
                mergedTable = dataTablesForMerge[0].Clone();

                // Add columns
                int newColumnCount = 0;
                // Table 0's columns come first, followed by table 1's columns whose names table 0
                // lacks. For a name present in both, table 0's values are kept.
                for (int j = 0; j < dataTablesForMerge[1].Columns.Count; j++)
                {
                    if (!dataTablesForMerge[0].Columns.Contains(dataTablesForMerge[1].Columns[j].ColumnName))
                    {
                        mergedTable.Columns.Add(dataTablesForMerge[1].Columns[j].ColumnName, dataTablesForMerge[1].Columns[j].DataType);
                        newColumnCount++;
                    }
                }

                //Add Rows
                var newColumns = new DataColumn[newColumnCount];
                var newColumnIndex = 0;

                for (int j = 0; j < dataTablesForMerge[1].Columns.Count; j++)
                {
                    if (!dataTablesForMerge[0].Columns.Contains(dataTablesForMerge[1].Columns[j].ColumnName))
                    {
                        newColumns[newColumnIndex++] = new DataColumn(dataTablesForMerge[1].Columns[j].ColumnName, dataTablesForMerge[1].Columns[j].DataType);
                    }
                }

                mergedTable.BeginLoadData();
                //Fill the datatable
                foreach (DataRow rowfromDataTable1 in dataTablesForMerge[0].Rows)
                {
                    // Row j of the result starts as row j of table 0 and then gets table 1's row j
                    // in the new columns, so table 1 may not have more rows than table 0. Tables
                    // A(id, x), B(id, y) and C(z) merge to (id, x, y) and then (id, x, y, z).
                    mergedTable.Rows.Add(rowfromDataTable1.ItemArray);
                }

                for (int j = 0; j < dataTablesForMerge[1].Rows.Count; j++)
                {
                    DataRow rowfromDataTable2 = dataTablesForMerge[1].Rows[j];
                    DataRow rowdataTable1 = mergedTable.Rows[j];
                    foreach (var column in newColumns)
                    {
                        rowdataTable1[column.ColumnName] = rowfromDataTable2[column.ColumnName];
                    }
                }
                mergedTable.EndLoadData();

                dataTablesForMerge.RemoveRange(0, 2);
                dataTablesForMerge.Insert(0, mergedTable);

                if (dataTablesForMerge.Count > 1)
                {
                    mergedTable = MergeTablesWithEqualRowsCount(dataTablesForMerge);
                }
            }

            return mergedTable;
        }

        /// <summary>
        /// Spaces become underscores before the folder is dropped, so a path ending in "my
        /// file.txt" gives "/my_file.txt".
        /// </summary>
        private string CreateUriFromFilename(string pFileName)
        {
            // replace blanks in the file name to make it a valid uri
            pFileName = pFileName.Replace(' ', '_');
            pFileName = "/" + Path.GetFileName(pFileName);
            return pFileName;
        }

        public string TruncatedUserId(string userId)
        {
            return userId;
        }


        /// <summary>
        /// This API accepts only DataSet and loads the data in the crystal reports using the CrytalReportsTemplatePath and export to the given path
        /// </summary>
        /// <param name="isIRP">Set this true for IRP case else false</param>
        /// <param name="comonLoadFile">The CRYSTAL_REPORT_TEMPLATE template path</param>
        /// <param name="ds">The data table which holds the requestable data for crystal report</param>
        /// <param name="loadReport_IRP">The IRP template path</param>
        /// <param name="fileName">The physical server file system path where it has to be exported</param>
        /// <returns>true or false based on whether the report was printed</returns>
        /// 
        public bool reportLoadAndExportToDisk(bool isIRP, bool isCMV, string comonLoadFile, DataSet ds, string loadReport_IRP, string loadReport_CMV, string fileName, bool isPrintRequired = false, ExportFormatType exportForamteType = ExportFormatType.Unknown, DataSet subDataSet = null, string printerName = null)
        {
            // The template is the IRP one when isIRP, otherwise the CMV one when isCMV, otherwise
            // the common one. The return value reports printing only: it is true only when
            // printing was asked for, a printer was named and printReport succeeded, so an export
            // without printing returns false. Errors are logged and rethrown.
            bool status = false;
            bool ifPrinted = false;
            try
            {
                ReportRequest reportData = new ReportRequest();

                reportData.DataSet = ds;
                if (isIRP)
                {
                    reportData.CrystalReportTemplatePath = loadReport_IRP;
                }
                else if (isCMV)
                {
                    reportData.CrystalReportTemplatePath = loadReport_CMV;
                }
                else
                {
                    reportData.CrystalReportTemplatePath = comonLoadFile;
                }
                reportData.ReportFilePath = fileName;
                reportData.SubDataSet = subDataSet;
                // Only the Excel export format sets IsExcel; every other format, Unknown included,
                // leaves it false.
                reportData.IsExcel = exportForamteType == ExportFormatType.Excel ? true : false;
                ReportResponse reportGeneratingResponse = _ReportService.generateReport(reportData);
                status = true;

                if (status && isPrintRequired && !StringUtil.isBlank(printerName))
                {
                    ifPrinted = _ReportService.printReport(printerName, reportData);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in AppUtil.reportLoadAndExportToDisk: " + e, e);
                throw;
            }
            return ifPrinted;
        }

        public string generateBarcode(string barcodeDataString, string barcodeImagePath, int imageResolution, int ninetyDegrees, int pdfColumns, int pdfRows)
        {
            return _ReportService.generateBarcode(barcodeDataString, barcodeImagePath, imageResolution, ninetyDegrees, pdfColumns, pdfRows);
        }

        /// <summary>
        /// The lengths count every digit and every other character in the whole string, while the
        /// positions mark where the last run of each kind began. The result matches the text only
        /// when letters and digits each form one run: "AB123" gives suffix "AB" at 0 and number
        /// "123" at 2.
        /// </summary>
        public void getSuffix(string inventory, ref string suffix, ref int suffixPosition, ref string number, ref int numberPosition)
        {
            string type = "";
            int suffixLength = 0;
            int numberLength = 0;
            for (int i = 0; i < inventory.Length; i++)
            {
                if (inventory[i] >= '0' && inventory[i] <= '9')
                {
                    if (type != "N")
                        numberPosition = i;
                    numberLength++;
                    type = "N";
                }
                else
                {
                    if (type != "A")
                        suffixPosition = i;
                    suffixLength++;
                    type = "A";
                }
            }
            suffix = inventory.Substring(suffixPosition, suffixLength);
            number = inventory.Substring(numberPosition, numberLength);
            return;
        }

        /// <summary>
        /// Matches a four-digit prefix against fixed ranges: 3400–3499 and 3700–3799 give AMEX,
        /// 3600–3699 and 5100–5599 give MASTERCARD, 4000–4999 give VISA, and anything else gives an
        /// empty string. A full card number lies outside every range, so callers pass only the
        /// first four digits.
        /// </summary>
        public string getCreditCardType(string value)
        {
            string cardType = "";
            int val = StringUtil.ConvertToInt(value);
            if (Enumerable.Range(3400, 100).Contains(val) || Enumerable.Range(3700, 100).Contains(val))
            {
                cardType = "AMEX";
            }
            else if (Enumerable.Range(3600, 100).Contains(val) || Enumerable.Range(5100, 500).Contains(val))
            {
                cardType = "MASTERCARD";
            }
            else if (Enumerable.Range(4000, 1000).Contains(val))
            {
                cardType = "VISA";
            }
            return cardType;
        }

        /// <summary>
        /// This method will check whether the given date is in valid range or not.
        /// Date is the expected passed in "MM/dd/yyyy" format or "dd/MM/yyyy" depends on the Subvention Setting file
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public bool isDateInRange(string date)
        {
            // Text that fails the format check counts as out of range. Otherwise it is parsed with
            // Constants.DateFormat and a "/" separator before the year test.
            if (!StringUtil.isDateInFormat(date))
            {
                return false;
            }
            return isDateInRange(Convert.ToDateTime(date, StringUtil.CreateDateTimeFormatInfo(Constants.DateFormat, "/")));
        }

        /// <summary>
        /// The span is fixed at 1900 to 2100 inclusive and does not depend on the configured
        /// MinYear and MaxYear.
        /// </summary>
        public bool isDateInRange(DateTime date)
        {
            if (date.Year > 2100 || date.Year < 1900)
            {
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Compares with the current time, so today's date, parsed as midnight, is not in the
        /// future. isPastDate compares with today's midnight, so today is not in the past either.
        /// </summary>
        public bool isDateFuture(string date)
        {
            bool result = false;
            if (StringUtil.isNotBlank(date) && StringUtil.isDateInFormat(date))
            {
                if (StringUtil.ConvertToDateTime(date) >= DateTime.Now)
                {
                    result = true;
                }
            }
            return result;
        }

        public bool isPastDate(string date)
        {
            bool result = false;
            if (StringUtil.isNotBlank(date) && StringUtil.isDateInFormat(date))
            {
                if (StringUtil.ConvertToDateTime(date) < DateTime.Now.Date)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Accepts only yyyy-MM-dd text that survives a round trip, so a month or day without its
        /// leading zero fails. Unparsable text returns false instead of throwing.
        /// </summary>
        public bool isValidCviewDate(string date)
        {
            try
            {
                DateTime dt = Convert.ToDateTime(date, StringUtil.CreateDateTimeFormatInfo("yyyy-MM-dd", "-"));
                if (date.Trim() == dt.ToString("yyyy-MM-dd"))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }
        /// <summary>
        /// The listed abbreviations keep their capitals while StringUtil proper-cases the remaining
        /// words.
        /// </summary>
        public string ChangeToProperCasing(string strParam)
        {
            string[] splWordArr = new string[] { "IFTA", "IRP", "VIN", "GVW", "VCE", "SVC", "CSV", "TA", "DBA", "AAVT", "USDOT", "TVC", "TEAR", "TIN", "PRISM", "TPID", "TVR", "CSR" };
            return StringUtil.ChangeToProperCaseForSpecialWords(strParam, splWordArr);
        }
        /// <summary>
        /// Reads fixed positions from ddMMyyyyHHmmss: day 0–1, month 2–3, year 4–7, hour 8–9,
        /// minute 10–11, second 12–13. Any other length gives DateTime.MinValue, and non-digits or
        /// impossible values throw.
        /// </summary>
        public DateTime ConvertToDateTimeForDMSUrl(string newDate)
        {
            DateTime result = DateTime.MinValue;
            //Convert ddMMyyyyHHmmss to datetime format
            if (newDate != null && newDate.Length == 14)
            {

                result = new DateTime(Convert.ToInt32(newDate.Substring(4, 4)),
                                        Convert.ToInt32(newDate.Substring(2, 2)),
                                        Convert.ToInt32(newDate.Substring(0, 2)),
                                        Convert.ToInt32(newDate.Substring(8, 2)),
                                        Convert.ToInt32(newDate.Substring(10, 2)),
                                        Convert.ToInt32(newDate.Substring(12, 2)));
            }
            return result;
        }

        /// <summary>
        /// Passes the request to the report service and returns the merged file's path; service
        /// errors are logged and rethrown.
        /// </summary>
        public string mergePdfFiles(List<string> files, string mergeFilePath, string mergeFileName, bool isDisplayPageNbr = false)
        {
            MergeReportResponse response = null;
            try
            {
                MergeReportRequest mergeReportRequest = new MergeReportRequest();
                mergeReportRequest.Files = files;
                mergeReportRequest.MergeFolderPath = mergeFilePath;
                mergeReportRequest.MergeFileName = mergeFileName;
                mergeReportRequest.IsDisplayPageNbr = isDisplayPageNbr;

                response = _ReportService.mergePdfFiles(mergeReportRequest);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AppUtil.mergePdfFiles: " + e, e);
                throw;
            }
            return response.MergedFilepath;
        }

        public Coordinates GetPageAlignment(string PageNumberText, Document document)       
        {
            Coordinates coordinates = new Coordinates();
            try
            {
                AppUtil.PageNumberSize pageNumberSizePortrait = new AppUtil.PageNumberSize();

                pageNumberSizePortrait.Height = 5f;
                pageNumberSizePortrait.Width = 25f;

                float marginTop = document.TopMargin;
                float marginRight = document.RightMargin;
                float marginBottom = document.BottomMargin;
                float marginLeft = document.LeftMargin;
                Rectangle pageSize = document.PageSize;
                //calculate Y alignment
                string verticalAlignment = "bottom";
                // Both alignment strings are fixed, so only the bottom and right branches run. Y
                // is the bottom margin less 5, and X is the page width less 25 and the right
                // margin. A 595-wide page with 36 margins gives X 534 and Y 31.
                switch (verticalAlignment)
                {
                    case "top":
                        coordinates.Y = pageSize.Height - (pageNumberSizePortrait.Height + marginTop);
                        break;
                    case "middle":
                        coordinates.Y = (pageSize.Height - (pageNumberSizePortrait.Height + marginTop)) / 2;
                        break;
                    case "bottom":
                        coordinates.Y = marginBottom - pageNumberSizePortrait.Height;
                        break;
                }

                //calculate X alignment
                string horizontalAlignment = "right";
                switch (horizontalAlignment)
                {
                    case "left":
                        coordinates.X = marginLeft;
                        break;
                    case "center":
                        coordinates.X = (pageSize.Width - (pageNumberSizePortrait.Width + marginRight)) / 2;
                        break;
                    case "right":
                        coordinates.X = pageSize.Width - (pageNumberSizePortrait.Width + marginRight);
                        break;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return coordinates;
        }

        /// <summary>
        /// Uses a size limit of 5000, compared against PdfCopy.CurrentDocumentSize.
        /// </summary>
        public List<string> mergeMultiplePdfFiles(List<string> files, string mergeFilePath, string mergeFileName)
        {
            return mergeMultiplePdfFiles(files, mergeFilePath, mergeFileName, 5000);
        }

        /// <summary>
        /// The first output is mergeFilePath + mergeFileName with no separator added, and it is
        /// opened only when index 0 is reached. The path must therefore end with a separator, and
        /// the first entry must be a real file. Blank entries after that are skipped.
        /// </summary>
        public List<string> mergeMultiplePdfFiles(List<string> files, string mergeFilePath, string mergeFileName, int maxFileSize)
        {
            List<string> lstMergedFiles = new List<string>();
            int cntMergeFiles = 0;
            int index = 0;
            Document document = null;
            PdfCopy copyContent = null;
            if (!Directory.Exists(mergeFilePath))
            {
                Directory.CreateDirectory(mergeFilePath);
            }

            while (index < files.Count)
            {
                if (files[index].Trim() != "")
                {
                    PdfReader pdfFile = new PdfReader(files[index]);

                    pdfFile.ConsolidateNamedDestinations();
                    int endPage = pdfFile.NumberOfPages;
                    if (index == 0)
                    {
                        var outputFile = mergeFilePath + mergeFileName;
                        document = new Document(pdfFile.GetPageSizeWithRotation(1));
                        copyContent = new PdfCopy(document, new FileStream(outputFile, FileMode.Create, FileAccess.Write));
                        lstMergedFiles.Add(outputFile);
                        document.Open();
                        cntMergeFiles++;
                    }

                    int i = 0;
                    while (i < endPage)
                    {
                        i++;
                        PdfImportedPage importPage = copyContent.GetImportedPage(pdfFile, i);
                        copyContent.AddPage(importPage);
                        // A new output is started only after a file's last page, and only when
                        // more files follow. A file therefore never spans two outputs, and an
                        // output can grow past maxFileSize. Later outputs are named with _2, _3
                        // and so on before the extension.
                        if (copyContent.CurrentDocumentSize > maxFileSize)
                        {
                            if (i == endPage && index < files.Count - 1)
                            {
                                document.Close();
                                cntMergeFiles++;
                                var nextOutputFile = mergeFilePath + Path.GetFileNameWithoutExtension(mergeFileName) + "_" + cntMergeFiles.ToString() + Path.GetExtension(mergeFileName);
                                document = new Document(pdfFile.GetPageSizeWithRotation(1));
                                copyContent = new PdfCopy(document, new FileStream(nextOutputFile, FileMode.Create, FileAccess.Write));
                                lstMergedFiles.Add(nextOutputFile);
                                document.Open();
                            }
                        }
                    }
                    pdfFile.Close();
                }
                index++;
            }

            // Closing the copy and the document finishes the last output; earlier outputs were
            // finished by document.Close when the split happened.
            if (copyContent != null) copyContent.Close();
            if (document != null) document.Close();

            return lstMergedFiles;
        }

        /// <summary>
        /// Merges the Multiple Pdf Files with Bookmarks(filesize wise)
        /// </summary>
        /// <param name="files">Parameter List is the list of Paths of the files which need to be merged</param>
        /// <param name="mergeFilePath">Parameter MergeFilePath is the  path for mergedFile</param>
        /// <param name="mergeFileName">Parameter mergeFileName is the Param Name of the mergeFile</param>
        /// <returns>String(merged file Numbers)</returns>
        public List<string> mergeMultiplePdfFiles(List<KeyValuePair<int, string>> files, string mergeFilePath, string mergeFileName, int fileSize)
        {
            // Pages are grouped by each entry's Key. A new output starts before a page only when
            // the size limit is exceeded and that page's key differs from the previous page's, so
            // entries sharing a key stay in one file. With keys 1, 1, 2, the two key-1 files never
            // split.
            List<string> lstMergedFiles = new List<string>();
            int cntMergeFiles = 0;
            int index = 0;
            Document document = null;
            PdfCopy copyContent = null;
            int currKey = 0;
            if (!Directory.Exists(mergeFilePath))
            {
                Directory.CreateDirectory(mergeFilePath);
            }

            while (index < files.Count)
            {
                if (files[index].Value.Trim() != "")
                {
                    PdfReader pdfFile = new PdfReader(files[index].Value);

                    pdfFile.ConsolidateNamedDestinations();
                    int endPage = pdfFile.NumberOfPages;

                    if (index == 0)
                    {
                        var outputFile = mergeFilePath + mergeFileName;
                        document = new Document(pdfFile.GetPageSizeWithRotation(1));
                        copyContent = new PdfCopy(document, new FileStream(outputFile, FileMode.Create, FileAccess.Write));
                        lstMergedFiles.Add(outputFile);
                        document.Open();
                        cntMergeFiles++;
                    }
                    int i = 0;

                    while (i < endPage)
                    {
                        i++;
                        PdfImportedPage importPage = copyContent.GetImportedPage(pdfFile, i);
                        if (copyContent.CurrentDocumentSize > fileSize && (currKey != files[index].Key))
                        {
                            if ((i < endPage) || (index < files.Count - 1))
                            {
                                document.Close();
                                cntMergeFiles++;
                                var nextOutputFile = mergeFilePath + Path.GetFileNameWithoutExtension(mergeFileName) + "_" + cntMergeFiles.ToString() + Path.GetExtension(mergeFileName);
                                document = new Document(pdfFile.GetPageSizeWithRotation(1));
                                copyContent = new PdfCopy(document, new FileStream(nextOutputFile, FileMode.Create, FileAccess.Write));
                                lstMergedFiles.Add(nextOutputFile);
                                document.Open();
                            }
                        }
                        copyContent.AddPage(importPage);
                        currKey = files[index].Key;
                    }
                    pdfFile.Close();
                }
                index++;
            }
            if (document != null) document.Close();
            return lstMergedFiles;
        }

        /// <summary>
        /// Uses the same 5000 size limit as the flat overload.
        /// </summary>
        public List<string> mergeMultiplePdfFiles(List<List<string>> files, string mergeFilePath, string mergeFileName)
        {
            return mergeMultiplePdfFiles(files, mergeFilePath, mergeFileName, 5000);
        }

        /// <summary>
        /// Each inner list is a group. An output is split only after the last page of the last file
        /// in a group, never within a group and never after the final group. The first non-blank
        /// file in any group opens the first output.
        /// </summary>
        public List<string> mergeMultiplePdfFiles(List<List<string>> files, string mergeFilePath, string mergeFileName, int maxFileSize)
        {
            List<string> lstMergedFiles = new List<string>();
            int cntMergeFiles = 0;
            int index = 0;
            Document document = null;
            PdfCopy copyContent = null;
            if (!Directory.Exists(mergeFilePath))
            {
                Directory.CreateDirectory(mergeFilePath);
            }
            bool isStarted = true;
            while (index < files.Count)
            {
                for (int j = 0; j < files[index].Count; j++)
                {
                    if (files[index][j].Trim() != "")
                    {
                        PdfReader pdfFile = new PdfReader(files[index][j]);

                        pdfFile.ConsolidateNamedDestinations();
                        int endPage = pdfFile.NumberOfPages;
                        if (isStarted)
                        {
                            var outputFile = mergeFilePath + mergeFileName;
                            document = new Document(pdfFile.GetPageSizeWithRotation(1));
                            copyContent = new PdfCopy(document, new FileStream(outputFile, FileMode.Create, FileAccess.Write));
                            lstMergedFiles.Add(outputFile);
                            document.Open();
                            cntMergeFiles++;
                            isStarted = false;
                        }

                        int i = 0;
                        while (i < endPage)
                        {
                            i++;
                            PdfImportedPage importPage = copyContent.GetImportedPage(pdfFile, i);
                            copyContent.AddPage(importPage);
                            if (copyContent.CurrentDocumentSize > maxFileSize)
                            {
                                if (i == endPage && index < files.Count - 1 && j == (files[index].Count - 1))
                                {
                                    document.Close();
                                    cntMergeFiles++;
                                    var nextOutputFile = mergeFilePath + Path.GetFileNameWithoutExtension(mergeFileName) + "_" + cntMergeFiles.ToString() + Path.GetExtension(mergeFileName);
                                    document = new Document(pdfFile.GetPageSizeWithRotation(1));
                                    copyContent = new PdfCopy(document, new FileStream(nextOutputFile, FileMode.Create, FileAccess.Write));
                                    lstMergedFiles.Add(nextOutputFile);
                                    document.Open();
                                }
                            }
                        }
                        pdfFile.Close();
                    }

                }

                index++;
            }

            if (document != null) document.Close();

            return lstMergedFiles;
        }

        /// <summary>
        /// Reads the menu list stored under MAP_MENU and keeps tabs with TabDisabledF "N". Each
        /// top-level item, with TabParent 0 or TabLevel 1, is written as a Menu element with its
        /// MenuList children nested as SubMenu elements. The children come from each item's own
        /// MenuList, which the TabDisabledF filter does not touch.
        /// </summary>
        public string generateMenuByRole(CelticMap celticMap, string userLanguagePref)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // An XmlWriter over a StringBuilder declares utf-16 encoding in the XML declaration,
            // since the text is held as .NET strings.
            XmlWriter writer = XmlWriter.Create(stringBuilder);

            List<MenuListVo> menus = (List<MenuListVo>)celticMap.get(Constants.MAP_MENU);
            menus = menus.Where(p => p.TabDisabledF.Equals("N")).ToList();

            writer.WriteStartDocument();
            writer.WriteStartElement("root");
            string name;
            //iterate session menu to get employee role based menu
            foreach (MenuListVo item in menus)
            {
                name = item.TabName;
                if (item.TabParent == 0 || item.TabLevel == 1)
                {
                    writer.WriteStartElement("Menu");
                    writer.WriteAttributeString("TabParent", item.TabParent.ToString());
                    writer.WriteAttributeString("TabId", item.TabId.ToString());
                    // Text is the English name when the preference equals "E" through
                    // equalsIgnoreCase and the French name otherwise; En_Text always holds the
                    // English name.
                    writer.WriteAttributeString("Text", (StringUtil.equalsIgnoreCase(userLanguagePref, "E") ? item.TabName : item.TabNamef));
                    writer.WriteAttributeString("En_Text", item.TabName);
                    writer.WriteAttributeString("TabDesc", item.TabDesc);
                    if (item.FunctionDto != null)
                    {
                        writer.WriteAttributeString("Target", item.FunctionDto.FunctionTxt);
                        writer.WriteAttributeString("Function_Url", item.FunctionDto.FunctionUrl);

                    }
                    else
                    {
                        writer.WriteAttributeString("Target", "");
                    }

                    if (item.MenuList != null && item.MenuList.Count > 0)
                    {
                        foreach (MenuListVo subMenu in item.MenuList)
                        {
                            setChilds(subMenu, menus, userLanguagePref, writer);
                        }
                    }
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();

            string output = stringBuilder.ToString();
            return output;
        }

        /// <summary>
        /// Recurses once per level of MenuList, so the XML nesting mirrors the menu tree however
        /// deep it goes.
        /// </summary>
        private void setChilds(MenuListVo menuListVo, List<MenuListVo> menuListVos, string userLanguagePref, XmlWriter xmlWriter)
        {
            string name = menuListVo.TabName;
            xmlWriter.WriteStartElement("SubMenu");
            xmlWriter.WriteAttributeString("Text", (StringUtil.equalsIgnoreCase(userLanguagePref, "E") ? menuListVo.TabName : menuListVo.TabNamef));
            xmlWriter.WriteAttributeString("En_Text", menuListVo.TabName);
            xmlWriter.WriteAttributeString("TabDesc", menuListVo.TabDesc);
            xmlWriter.WriteAttributeString("TabParent", menuListVo.TabParent.ToString());
            xmlWriter.WriteAttributeString("TabId", menuListVo.TabId.ToString());
            if (menuListVo.FunctionDto != null)
            {
                xmlWriter.WriteAttributeString("Target", menuListVo.FunctionDto.FunctionTxt);
                xmlWriter.WriteAttributeString("Function_Url", menuListVo.FunctionDto.FunctionUrl);

            }
            else
            {
                xmlWriter.WriteAttributeString("Target", "");
            }

            if (menuListVo.MenuList != null && menuListVo.MenuList.Count > 0)
            {
                foreach (MenuListVo subMenu in menuListVo.MenuList)
                {
                    setChilds(subMenu, menuListVos, userLanguagePref, xmlWriter);
                }
            }
            xmlWriter.WriteEndElement();
        }

        #region Get Client side Menu Generation Related

        /// <summary>
        /// Reads only two levels: the root's SubMenu children and their SubMenu children. In
        /// sidebar mode every first-level item is kept with its TabId; otherwise an item is kept
        /// only when its TabParent equals tabId. En_Text, Text and Target must be present because
        /// their Value is read directly, while Function_Url may be absent.
        /// </summary>
        public GenMenus getGenMenuFromXmlMenu(string XmlMenu, bool isSidebarMenu, string tabId)
        {
            GenMenus genMenus = new GenMenus();

            string xmlSubMenu = "SubMenu";
            XElement root = XElement.Parse(XmlMenu);
            if (root.Elements(xmlSubMenu).Count() > 0)
            {
                foreach (var menu in root.Elements(xmlSubMenu))
                {
                    GenMenus.Menu genMenu = new GenMenus.Menu();
                    genMenu.En_Text = menu.Attribute("En_Text").Value;
                    genMenu.Text = menu.Attribute("Text").Value;
                    genMenu.Target = menu.Attribute("Target").Value;
                    genMenu.Function_Url = menu.Attribute("Function_Url")?.Value;
                    string pValTabId = isSidebarMenu ? (menu.Attribute("TabId") == null ? string.Empty : menu.Attribute("TabId").Value) :
                        (menu.Attribute("TabParent") == null ? string.Empty : menu.Attribute("TabParent").Value);

                    bool checkTabId = true;
                    if (!isSidebarMenu)
                    {
                        checkTabId = StringUtil.isNotBlank(pValTabId) && pValTabId == tabId;
                    }
                    else
                    {
                        genMenu.TabId = menu.Attribute("TabId").Value;
                    }
                    if (checkTabId)
                    {
                        if (menu.Elements(xmlSubMenu).Count() > 0)
                        {
                            foreach (var submenu in menu.Elements(xmlSubMenu))
                            {
                                GenMenus.MenuItem subMenu = new GenMenus.MenuItem();
                                subMenu.En_Text = submenu.Attribute("En_Text").Value;
                                subMenu.Text = submenu.Attribute("Text").Value;
                                subMenu.TabDesc = submenu.Attribute("TabDesc").Value;
                                subMenu.Target = submenu.Attribute("Target").Value;
                                subMenu.Function_Url = submenu.Attribute("Function_Url")?.Value;
                                pValTabId = isSidebarMenu ? (submenu.Attribute("TabId") == null ? string.Empty : submenu.Attribute("TabId").Value) :
                                  (submenu.Attribute("TabParent") == null ? string.Empty : submenu.Attribute("TabParent").Value);

                                if (StringUtil.isNotBlank(pValTabId))
                                {
                                    if (isSidebarMenu)
                                    {
                                        subMenu.TabId = pValTabId;
                                    }
                                    else
                                    {
                                        subMenu.TabParent = pValTabId;
                                    }
                                }

                                if (genMenu.MenuItems == null)
                                {
                                    genMenu.MenuItems = new List<GenMenus.MenuItem>();
                                }
                                genMenu.MenuItems.Add(subMenu);
                            }

                        }
                        if (genMenus.Menus == null)
                        {
                            genMenus.Menus = new List<GenMenus.Menu>();
                        }
                        genMenus.Menus.Add(genMenu);
                    }
                }
            }
            return genMenus;
        }

        /// <summary>
        /// Mirrors getGenMenuFromXmlMenu over MenuListVo objects. A TabId or TabParent of 0 counts
        /// as missing, French text is used only for exactly "FR", and every top-level item needs a
        /// non-null MenuList.
        /// </summary>
        public GenMenus getGenMenuFromMenuListVo(List<MenuListVo> menuListVoList, bool isSidebarMenu, string tabId, string userLangPref = "EN")
        {
            GenMenus genMenus = new GenMenus();
            foreach (MenuListVo menu in menuListVoList)
            {
                GenMenus.Menu genMenu = new GenMenus.Menu()
                {
                    En_Text = menu.TabName,
                    Text = userLangPref == "FR" ? menu.TabNamef : menu.TabName,
                    Target = menu.FunctionDto?.FunctionTxt,
                    Function_Url = menu.FunctionDto?.FunctionUrl,
                };
                string pValTabId = isSidebarMenu ? (menu.TabId == 0 ? string.Empty : menu.TabId.ToString()) :
                        (menu.TabParent == 0 ? string.Empty : menu.TabParent.ToString());

                bool checkTabId = true;
                if (isSidebarMenu)
                {
                    genMenu.TabId = menu.TabId.ToString();
                }
                else
                {
                    checkTabId = StringUtil.isNotBlank(pValTabId) && pValTabId == tabId;
                }

                if (checkTabId)
                {
                    if (menu.MenuList.Count() > 0)
                    {
                        foreach (var submenu in menu.MenuList)
                        {
                            GenMenus.MenuItem subMenu = new GenMenus.MenuItem()
                            {
                                En_Text = submenu.TabName,
                                Text = userLangPref == "FR" ? submenu.TabNamef : submenu.TabName,
                                TabDesc = submenu.TabDesc,
                                Target = submenu.FunctionDto?.FunctionTxt,
                                Function_Url = submenu.FunctionDto?.FunctionUrl
                            };
                            pValTabId = isSidebarMenu ? (submenu.TabId > 0 ? submenu.TabId.ToString() : string.Empty) : (submenu.TabParent > 0 ? submenu.TabParent.ToString() : string.Empty);
                            if (StringUtil.isNotBlank(pValTabId))
                            {
                                if (isSidebarMenu)
                                {
                                    subMenu.TabId = pValTabId;
                                }
                                else
                                {
                                    subMenu.TabParent = pValTabId;
                                }
                            }

                            if (genMenu.MenuItems == null)
                            {
                                genMenu.MenuItems = new List<GenMenus.MenuItem>();
                            }
                            genMenu.MenuItems.Add(subMenu);
                        }
                    }
                    if (genMenus.Menus == null)
                    {
                        genMenus.Menus = new List<GenMenus.Menu>();
                    }
                    genMenus.Menus.Add(genMenu);
                }
            }
            return genMenus;
        }
        #endregion

        /// <summary>
        /// Null sorts before any DbQuery and two nulls compare equal; the rest order by Sequence,
        /// in the form List.Sort accepts.
        /// </summary>
        public int CompareNumber(DbQuery x, DbQuery y)
        {
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (y == null)
                {
                    return 1;
                }
                else
                {
                    return x.Sequence.CompareTo(y.Sequence);
                }
            }
        }

        /// <summary>
        /// Uses the same null rules, ordering by AccountNo.
        /// </summary>
        public int CompareNumber(ActivityLogDto x, ActivityLogDto y)
        {
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (y == null)
                {
                    return 1;
                }
                else
                {
                    return x.AccountNo.CompareTo(y.AccountNo);
                }
            }
        }

        /// <summary>
        /// The colour text holds two-character codes side by side. For "BKWH", Color1 gives "BK"
        /// and Color2 gives "WH". Color2 needs at least four characters, and any other colour
        /// number gives an empty string.
        /// </summary>
        public string getColor(string color, string vehicleColorNo)
        {
            string retVal = string.Empty;
            if (!StringUtil.isBlank(color) && !StringUtil.isBlank(vehicleColorNo))
            {
                if (color.Length >= 2)
                {
                    if (StringUtil.equalsIgnoreCase(vehicleColorNo, Constants.Colours.Color1))
                    {
                        retVal = color.Substring(0, 2);
                    }
                    if (StringUtil.equalsIgnoreCase(vehicleColorNo, Constants.Colours.Color2))
                    {
                        if (color.Length >= 4)
                            retVal = color.Substring(2, 2);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// TR or TT give COM and BS gives BUS, compared through equalsIgnoreCase; anything else,
        /// blank included, gives an empty string.
        /// </summary>
        public string getVehicleClass(string bodyStyle)
        {
            string bodyClass = "";
            if (bodyStyle != null && bodyStyle != "")
            {
                if (StringUtil.equalsIgnoreCaseOr(bodyStyle, new string[] { "TR", "TT" }))
                {
                    bodyClass = "COM";
                }
                else if (StringUtil.equalsIgnoreCase(bodyStyle, "BS"))
                {
                    bodyClass = "BUS";
                }
            }
            return bodyClass;
        }

        /// <summary>
        /// Sorts the base jurisdiction first, then codes of the same country alphabetically, and
        /// puts US codes ahead of other countries. Two different non-US countries compare as equal,
        /// so their relative order is left to the sort.
        /// </summary>
        private int SortByJuris(string Juris1, string Juris2)
        {
            if (Juris1 == Juris2)
            {
                return 0;
            }
            else if (Juris1 == utilSettings.BaseJuris)
            {
                return -1;
            }
            else if (Juris2 == utilSettings.BaseJuris)
            {
                return 1;
            }
            else if (getCountryCode(Juris1) == getCountryCode(Juris2))
            {
                return Juris1.CompareTo(Juris2);
            }
            else if (getCountryCode(Juris1) == "US")
            {
                return -1;
            }
            else if (getCountryCode(Juris2) == "US")
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        public int SortByJuris(WeightDto weightDto1, WeightDto weightDto2)
        {
            return SortByJuris(weightDto1.Juris, weightDto2.Juris);
        }
        public int SortByJuris(MileageDto mileageDto1, MileageDto mileageDto2)
        {
            return SortByJuris(mileageDto1.Jur, mileageDto2.Jur);
        }

        public int SortByJuris(VehicleFeeDto vehicleFeeDto1, VehicleFeeDto vehicleFeeDto2)
        {
            return SortByJuris(vehicleFeeDto1.Jur, vehicleFeeDto2.Jur);

        }
        public AppErrors ValidateNDigitNumber(string text, string field, int n)
        {
            AppErrors appErrors = new AppErrors();

            var expoNLimit = Math.Pow(10, n);
            int limitValue = (int)expoNLimit - 1;
            if (text.Trim() == "")
            {
                appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1226), field));
            }
            else if (!StringUtil.IsNumber(text))
            {
                appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1224), field));
            }
            else
            {
                int number = Convert.ToInt32(text);
                if (number < 1 || number > limitValue)
                {
                    appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1225, new string[] { field, "1", limitValue.ToString() }));
                }
            }
            return appErrors;
        }

        public AppErrors ValidateMonth(string month)
        {
            return ValidateMonth(month, "Month");
        }

        public AppErrors ValidateMonth(string month, string monthField)
        {
            AppErrors appErrors = new AppErrors();
            if (month.Trim() == "")
            {
                appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1226), monthField));
            }
            else if (!StringUtil.IsNumber(month))
            {
                appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1224), monthField));
            }
            else if (Convert.ToInt32(month) > 12 || Convert.ToInt32(month) < 1)
            {
                appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1083)));
            }
            else
            {
                int tempMonth = Convert.ToInt32(month);
                if (tempMonth > 12 || tempMonth < 1)
                {
                    appErrors.addAppError(string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1225), monthField, 1, 12));
                }
            }
            return appErrors;
        }

        public string getThemeFolderFromSessionContext(SessionContext context)
        {
            var themeFolder = "DefaultTheme";
            if (context != null && StringUtil.isNotBlank(context.UserThemePref))
                themeFolder = StringUtil.trim(StringUtil.removeChar(context.UserThemePref, ' '));
            return themeFolder;
        }

        public bool IsVisibleProperty(Dictionary<string, bool> VisiblePropDictionary, string key)
        {
            if (VisiblePropDictionary.ContainsKey(key))
            {
                return VisiblePropDictionary[key];
            }
            else
            {
                return true;
            }
        }

        public SessionContext DeserializeCmvsSessionContext(string value)
        {
            SessionContext cmvsSessionContext = null;
            if (StringUtil.isNotBlank(value))
            {
                XmlSerializer xmlser = new XmlSerializer(typeof(SessionContext));
                cmvsSessionContext = (SessionContext)xmlser.Deserialize(new StringReader(value));
            }
            return cmvsSessionContext;
        }

        /// <summary>
        /// Return input string after decoding
        /// </summary>
        /// <param name="encodedUnsafeHtml">encoded Unsafe string</param>
        /// <returns>Return input string after decoding</returns>
        public string decodeUnsafeHtml(string encodedUnsafeHtml)
        {
            var decodedHtml = "";

            if (StringUtil.trimToEmpty(encodedUnsafeHtml) != "")
            {
                if (encodedUnsafeHtml.StartsWith("HEX_", StringComparison.Ordinal))
                {
                    try
                    {
                        decodedHtml = Encoding.UTF8.GetString(Convert.FromHexString(encodedUnsafeHtml.Substring(4))).Trim();
                    }
                    catch (System.FormatException)
                    {
                        decodedHtml = encodedUnsafeHtml.Trim();
                    }
                }
                else
                {
                    decodedHtml = encodedUnsafeHtml.Replace("&lt;", "<").Replace("&gt;", ">").Trim();
                }
            }

            return decodedHtml;
        }

        public string toWafSafeHex(string value)
        {
            return "HEX_" + Convert.ToHexString(System.Text.Encoding.UTF8.GetBytes(value ?? string.Empty));
        }

        public bool unpackWafFields(HttpRequest request)
        {
            bool bUnpacked = false;
            String s;

            if (request.HasFormContentType == false)
                bUnpacked = false;
            else
            {

                // get WAF packed fields
                s = request.Form["__WafPacked"];

                // if no WAF packed fields
                if (string.IsNullOrEmpty(s))
                    bUnpacked = false;

                else
                {
                    // build dictionary of all form fields that does not have packed field name
                    var d = request.Form.Where(f => f.Key != "__WafPacked").ToDictionary(f => f.Key, f => f.Value);

                    // add/update packed fields
                    foreach (var p in Microsoft.AspNetCore.WebUtilities.QueryHelpers.ParseQuery(decodeUnsafeHtml(s)))
                    {
                        StringValues v;
                        d[p.Key] = d.TryGetValue(p.Key, out v) ? StringValues.Concat(v, p.Value) : p.Value;
                    }

                    // update request form
                    request.Form = new FormCollection(d, request.Form.Files);

                    bUnpacked = true;
                }

            }

            return bUnpacked;

        }

        public List<DirectoryInfo> getAllDirectoriesContainingPerticularSubDirectory(DirectoryInfo dirInfo, string subDirName)
        {
            DirectoryInfo[] tempDirInfo = dirInfo.GetDirectories();
            var tempFolderPath = from e in tempDirInfo.SelectMany(d => d.GetDirectories(), (d, o) => new { d, o }) where (e.o.Name.ToUpper() == subDirName.ToUpper()) select e.d;
            return tempFolderPath.ToList();
        }

        public string getIFTAAccountNumberForView(string IFTAAccountNumber)
        {
            string accountNumber = string.Empty;
            if (!StringUtil.isEmptyTrim(IFTAAccountNumber))
            {
                accountNumber = utilSettings.BaseJuris + IFTAAccountNumber;
                accountNumber = accountNumber.Insert(11, "-");
            }
            return accountNumber;
        }

        public string getFolderPath()
        {
            return "";
        }

        public string getRegType(string code)
        {
            if (StringUtil.equalsIgnoreCaseOr(code, new string[] { "C", "L", "P" }))
            {
                return "B";
            }
            else
            {
                return "I";
            }
        }

        public bool isBussinesRegType(string RegType)
        {
            if (StringUtil.equalsIgnoreCaseOr(RegType, new string[] { "C", "L", "P" }))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public string DisplayCustomerTypeForGrid(string RegType)
        {
            string CustomerType = string.Empty;
            if (!StringUtil.isEmptyTrim(RegType) || RegType != null)
            {
                if (StringUtil.equalsIgnoreCase(RegType, "I"))
                {
                    CustomerType = AppResources.lblCTypeIndividual;

                }
                else
                {
                    CustomerType = AppResources.lblCTypeBusiness;
                }
            }
            return CustomerType;
        }

        public bool isValidPhoneNoOrFaxNo(string tempValue)
        {
            bool result = false;
            if (StringUtil.isNotBlank(tempValue))
            {
                string[] arrPhNoOrFax = tempValue.Split(new string[] { "-" }, System.StringSplitOptions.RemoveEmptyEntries);
                if (arrPhNoOrFax != null && arrPhNoOrFax.Length == 3)
                {
                    result = true;
                    for (int i = 0; i < 3; i++)
                    {
                        if (i == 0 || i == 1)
                        {
                            if (arrPhNoOrFax[i].Length == 3)
                                result &= StringUtil.isNumeric(arrPhNoOrFax[i]);
                            else
                                result = false;
                        }
                        else if (i == 2)
                        {
                            if (arrPhNoOrFax[i].Length == 4)
                                result &= StringUtil.isNumeric(arrPhNoOrFax[i]);
                            else
                                result = false;
                        }
                    }
                }
            }
            return result;
        }
        public string DigitToWord(string digit)
        {
            switch (StringUtil.ConvertToInt(digit))
            {
                case 1:
                    return "One";
                case 2:
                    return "Two";
                case 3:
                    return "Three";
                case 4:
                    return "Four";
                case 5:
                    return "Five";
                case 6:
                    return "Six";
                case 7:
                    return "Seven";
                case 8:
                    return "Eight";
                case 9:
                    return "Nine";
                case 0:
                    return "Zero";
                default:
                    return "";
            }
        }

        public string getIndividualCustomerName(string FirstName, string LastName, string MiddleName, string NameSuffix)
        {
            string customerName = string.Empty;
            customerName = StringUtil.trimToEmpty(FirstName);
            customerName += StringUtil.isNotBlank(MiddleName) ? " " + StringUtil.trimToEmpty(MiddleName) : string.Empty;
            customerName = customerName + " " + StringUtil.trimToEmpty(LastName);
            customerName += StringUtil.isNotBlank(NameSuffix) ? " " + StringUtil.trimToEmpty(NameSuffix) : string.Empty;
            return customerName;
        }


        public string getIndividualCustomerNameStartedLastNM(string FirstName, string LastName, string MiddleName, string NameSuffix)
        {
            string customerName = string.Empty;
            customerName = StringUtil.trimToEmpty(LastName);
            customerName = customerName + " " + StringUtil.trimToEmpty(FirstName);
            customerName += StringUtil.isNotBlank(MiddleName) ? " " + StringUtil.trimToEmpty(MiddleName) : string.Empty;
            customerName += StringUtil.isNotBlank(NameSuffix) ? " " + StringUtil.trimToEmpty(NameSuffix) : string.Empty;
            return customerName;
        }

        public TDerived BaseToDerived<TBase, TDerived>(TBase tBase)
        where TDerived : TBase, new()
        {
            TDerived tDerived = new TDerived();
            // Get all the properties of the Base class object
            foreach (PropertyInfo pInfo in typeof(TBase).GetProperties())
            {
                // Check if the same property is there in Derived class object
                PropertyInfo derivedPInfo = typeof(TDerived).GetProperty(pInfo.Name);
                // Sets the value of the property of new Derived class object from the old
                // Base class object using object initialisers
                derivedPInfo.SetValue(tDerived, pInfo.GetValue(tBase, null), null);
            }

            return tDerived;
        }

        public DateTime getFirstWeekDateofMonth(DateTime date, DayOfWeek dayOfWeek)
        {
            DayOfWeek firstDayOfWeek = dayOfWeek;
            DateTime firstDayInWeek = date.AddDays(((firstDayOfWeek < date.DayOfWeek ? 7 : 0) + firstDayOfWeek) - date.DayOfWeek);
            return firstDayInWeek;
        }

        public DateTime GetNthWeekofMonth(DateTime date, int nthWeek, DayOfWeek dayofWeek)
        {
            var FirstWeekofMonth = getFirstWeekDateofMonth(date, dayofWeek);
            FirstWeekofMonth = FirstWeekofMonth.AddDays((nthWeek - 1) * 7);
            return FirstWeekofMonth;
        }

        public long GetEpochUTCDate(DateTime date)
        {
            DateTime temp = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second, DateTimeKind.Utc);
            DateTime startTime = Convert.ToDateTime("1/1/1970 0:00:00 AM");
            TimeSpan timeSpan = temp.Subtract(startTime);
            double val = (((((timeSpan.Days * 24L) + timeSpan.Hours) * 60) + timeSpan.Minutes) * 60) + timeSpan.Seconds;
            val = val * 1000;
            return Convert.ToInt64(val);
        }

        public string protectPdfFile(string pdfFullPath)
        {
            try
            {
                if (!string.IsNullOrEmpty(pdfFullPath))
                {
                    using (var inputStream = new FileStream(pdfFullPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        var reader = new PdfReader(inputStream);
                        try
                        {
                            using (var outputStream = new FileStream(pdfFullPath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                            {
                                PdfEncryptor.Encrypt(reader, outputStream, PdfWriter.STRENGTH128BITS, null, null, PdfWriter.AllowPrinting);
                            }
                        }
                        finally
                        {
                            reader.Close();
                        }
                    }

                }
            }
            catch (Exception e)
            {
                throw new Exception("Exception in AppUtil.protectPdfFile():" + e.Message, e);
            }
            return pdfFullPath;
        }

        public DateTime FirstDayOfMonthFromDateTime(int month, int year)
        {
            return new DateTime(year, month, 1);
        }
        public DateTime LastDayOfMonthFromDateTime(int month, int year)
        {
            var d = new DateTime(year, month, 1);
            return d.AddMonths(1).AddDays(-1);
        }

        public DateTime FirstDayOfMonthFromDateTime(DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, 1);
        }
        public DateTime LastDayOfMonthFromDateTime(DateTime dateTime)
        {
            var d = new DateTime(dateTime.Year, dateTime.Month, 1);
            return d.AddMonths(1).AddDays(-1);
        }

        public List<string> UniqColorList(int noOfColorToGenerate, bool isAODATheme = false)
        {
            List<string> retColorList = new List<string>();
            if (isAODATheme)
            {
                if (noOfColorToGenerate > 6)
                {
                    SecureRandom random = new SecureRandom();
                    for (int i = 0; i < noOfColorToGenerate; i++)
                    {
                        int sum = -1;
                        while ((sum == -1) || sum >= 700)
                        {
                            int r = random.Next(100, 255);
                            int g = random.Next(100, 100);
                            int b = random.Next(100, 100);
                            sum = r + g + b;
                            if (sum != -1 && sum < 700)
                            {
                                var outputColor = StringUtil.concatenate("#", r.ToString("X"), g.ToString("X"), b.ToString("X"));
                                if (!retColorList.Exists(color => StringUtil.equalsIgnoreCase(color, outputColor)))
                                {
                                    retColorList.Add(outputColor);
                                }
                                else
                                {
                                    sum = -1;
                                }
                            }
                        }
                    }
                }
                else
                {
                    List<string> colorCollection = new List<string>() { "#1b1b1b", "#4a4a4a", "#707070", "#939393", "#c1c1c1", "#ffffff" };
                    for (int i = 0; i < noOfColorToGenerate; i++)
                    {
                        retColorList.Add(colorCollection[i]);
                    }
                }
            }
            else
            {
                if (noOfColorToGenerate > 10)
                {
                    SecureRandom random = new SecureRandom();
                    for (int i = 0; i < noOfColorToGenerate; i++)
                    {
                        int sum = -1;
                        while ((sum == -1) || sum >= 700)
                        {
                            int r = random.Next(100, 255);
                            int g = random.Next(100, 255);
                            int b = random.Next(100, 255);
                            sum = r + g + b;
                            if (sum != -1 && sum < 700)
                            {
                                var outputColor = StringUtil.concatenate("#", r.ToString("X"), g.ToString("X"), b.ToString("X"));
                                if (!retColorList.Exists(color => StringUtil.equalsIgnoreCase(color, outputColor)))
                                {
                                    retColorList.Add(outputColor);
                                }
                                else
                                {
                                    sum = -1;
                                }
                            }
                        }
                    }
                }
                else
                {
                    List<string> colorCollection = new List<string>() { "#a3e1d4", "#dedede", "#b5b8cf", "#f8ac59", "#edc240", "#afd8f8", "#cb4b4b", "#4da74d", "#0e9aef", "#624668" };
                    for (int i = 0; i < noOfColorToGenerate; i++)
                    {
                        retColorList.Add(colorCollection[i]);
                    }
                }
            }


            return retColorList;
        }

        public DateTime GetFirstDayOfWeek(DateTime dayInWeek, CultureInfo cultureInfo)
        {
            DayOfWeek firstDay = cultureInfo.DateTimeFormat.FirstDayOfWeek;
            DateTime firstDayInWeek = dayInWeek.Date;
            while (firstDayInWeek.DayOfWeek != firstDay)
                firstDayInWeek = firstDayInWeek.AddDays(-1);
            return firstDayInWeek;
        }
        public string getOrdinalNumberSuffix(int num)
        {
            switch (num % 100)
            {
                case 11:
                case 12:
                case 13:
                    return "th";
                default:
                    if (num > 0)
                        switch (num % 10)
                        {
                            case 1:
                                return "st";
                            case 2:
                                return "nd";
                            case 3:
                                return "rd";
                        }
                    else return num.ToString();
                    return "th";
            }
        }

        /// <summary>
        /// Strip out illegal chars like '/' for the filename
        /// </summary>
        /// <param name="customerName">any ustring</param>
        /// <returns>return sreing</returns>
        public string getCustomerNameForFileName(string customerName)
        {
            if (customerName != null)
            {
                return customerName.Replace(",", " ").Replace("/", " ").Replace(@"\", " ");
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Converts the small length unit to big length unit
        /// </summary>
        /// <param name="totalInchOrCM">Total Inch or CM</param>
        /// <param name="feetOrMtr">Feet Or Mtr</param>
        /// <param name="inchOrCM">Inch Or CM</param>
        public void ConvertSmallLengthUnitToBigLengthUnit(decimal totalInchOrCM, out string feetOrMtr, out string inchOrCM)
        {
            if (Constants.IsCanadianJurisdiction)
            {
                feetOrMtr = "0";
                inchOrCM = "0";
                feetOrMtr = totalInchOrCM < 0 ? "-1" : totalInchOrCM.ToString();
            }
            else
            {
                decimal totalInFeets = Math.Floor(totalInchOrCM / Convert.ToDecimal(12));
                decimal remainingInches = Math.Floor(totalInchOrCM % Convert.ToDecimal(12));
                feetOrMtr = totalInFeets == 0 ? string.Empty : totalInFeets.ToString();
                inchOrCM = remainingInches == 0 ? string.Empty : remainingInches.ToString();
            }
        }

        /// <summary>
        /// Get Total Inch or Mtr From Feet Inch or Mtr Cm
        /// </summary>
        /// <param name="feetorMtr">Feet or Mtr</param>
        /// <param name="inchOrCm">Inch or Cm</param>
        /// <returns></returns>
        public decimal getTotalInchOrMtrFromFeetInchOrMtrCm(string feetorMtr, string inchOrCm)
        {
            decimal totalInches;
            totalInches = 0m;
            if (Constants.IsCanadianJurisdiction)
            {
                totalInches = StringUtil.ConvertToDecimal(feetorMtr);
            }
            else
            {
                totalInches = (Convert.ToDecimal(StringUtil.ConvertToInt(inchOrCm) + (StringUtil.ConvertToInt(feetorMtr) * 12)));
            }
            return totalInches;
        }

        /// <summary>
        /// Get Total Feet or Mtr From Feet Inch or Mtr Cm
        /// </summary>
        /// <param name="feetorMtr">Feet or Mtr</param>
        /// <param name="inchOrCm">Inch or Cm</param>
        /// <returns></returns>
        public decimal getTotalFeetOrMtrFromFeetInchOrMtrCm(string feetorMtr, string inchOrCm)
        {
            decimal totalInches;
            totalInches = 0m;

            decimal totalFeet;
            totalFeet = 0m;

            if (Constants.IsCanadianJurisdiction)
            {
                totalFeet = StringUtil.ConvertToDecimal(feetorMtr);
            }
            else
            {
                totalInches = (Convert.ToDecimal(StringUtil.ConvertToInt(inchOrCm) + (StringUtil.ConvertToInt(feetorMtr) * 12)));
                totalFeet = (totalInches / 12);
            }
            return totalFeet;
        }

        /// <summary>
        /// This will convert total inch or CM to feet inch or CM string
        /// </summary>
        public void getSmallLengthUnitToBigLengthUnit(decimal totalInchOrCM, out string totalInchOrCMString)
        {
            string feetOrMtr = "0";
            string inchOrCM = "0";

            ConvertSmallLengthUnitToBigLengthUnit(totalInchOrCM, out feetOrMtr, out inchOrCM);

            if (Constants.IsCanadianJurisdiction)
            {
                totalInchOrCMString = totalInchOrCM.ToString() + "m";
            }
            else
            {
                if (StringUtil.equalsIgnoreCaseOr(feetOrMtr, new string[] { "-1", string.Empty }) && StringUtil.equalsIgnoreCaseOr(inchOrCM, new string[] { "-1", string.Empty }))
                {
                    feetOrMtr = "L";
                    inchOrCM = "L";
                }
                else
                {
                    feetOrMtr = (StringUtil.equalsIgnoreCaseOr(feetOrMtr, new string[] { string.Empty }) ? "0" : feetOrMtr);
                    inchOrCM = (StringUtil.equalsIgnoreCaseOr(inchOrCM, new string[] { string.Empty }) ? "0" : inchOrCM);
                }
                totalInchOrCMString = feetOrMtr + "' " + inchOrCM + "\"";
            }
        }

        /// <summary>
        /// This method will convert total feet or Mtr to a string
        /// </summary>
        /// <param name="totalFeetOrMtr"></param>
        /// <param name="feetOrMtr"></param>
        /// <param name="inchOrCM"></param>
        public void getLengthStringFromTotalLength(decimal totalFeetOrMtr, out string feetOrMtr, out string inchOrCM)
        {
            ConvertSmallLengthUnitToBigLengthUnit(totalFeetOrMtr, out feetOrMtr, out inchOrCM);
            if (Constants.IsCanadianJurisdiction)
            {
                feetOrMtr = (feetOrMtr == "-1" ? "L" : feetOrMtr + "m");
                inchOrCM = string.Empty;
            }
            else
            {
                if (StringUtil.equalsIgnoreCaseOr(feetOrMtr, new string[] { "-1", string.Empty }) && StringUtil.equalsIgnoreCaseOr(inchOrCM, new string[] { "-1", string.Empty }))
                {
                    feetOrMtr = "L";
                    inchOrCM = "L";
                }
                else
                {
                    feetOrMtr = (StringUtil.equalsIgnoreCaseOr(feetOrMtr, new string[] { "-1", string.Empty }) ? "0'" : feetOrMtr + "' ");
                    inchOrCM = (StringUtil.equalsIgnoreCaseOr(inchOrCM, new string[] { "-1", string.Empty }) ? "0\"" : inchOrCM + "\" ");
                }
            }
        }

        /// <summary>
        /// This method will convert metre to Inch
        /// </summary>
        /// <param name="metre">Metre as Input</param>
        /// <returns>Converted Inch</returns>
        public int getInchFromMetre(decimal metre)
        {
            decimal inch = metre * new decimal(39.37007874);
            return (int)Math.Round(inch, 0);
        }

        /// <summary>
        /// This method will convert Inch to Metre
        /// </summary>
        /// <param name="inch"></param>
        /// <returns></returns>
        public decimal getMetreFromInch(decimal inch)
        {
            decimal meter = inch * new decimal(0.0254);
            return meter;
        }

        public int getKgFromPound(int lbs)
        {
            decimal kg = (lbs * new decimal(0.453592370));
            return (int)Math.Round(kg, 0);
        }

        public int getPoundFromKg(int kg)
        {
            decimal lbs = (kg * new decimal(2.20462262));
            return (int)lbs;
        }

        public string validateStringValue(string value)
        {
            return StringUtil.equalsIgnoreCaseOr(value, new string[] { "0", "0.00", "-1", "-1.00" }) ? string.Empty : value;
        }

        public void getDataForMenuSearch(ref string activeSideMenu, ref string defaultTabId, ref string functionText, CdTabDto menu, SessionContext context)
        {
            var CachePostFix = Constants.Underscore + context.Role + Constants.Underscore + context.UserLanguagePref;
            var SideMenuCacheKey = Utility.Standard.Util.Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.SideBarSuffix + CachePostFix;
            var HeaderRightMenuCacheKey = Utility.Standard.Util.Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.HeaderRightSuffix + CachePostFix;
            var EntMenuCacheKey = Utility.Standard.Util.Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.EntSuffix + CachePostFix;
            var IrpMenuCacheKey = Utility.Standard.Util.Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.IrpSuffix + CachePostFix;
            var IftaMenuCacheKey = Utility.Standard.Util.Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.IftaSuffix + CachePostFix;
            var FtaxMenuCacheKey = Utility.Standard.Util.Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.FuelTaxSuffix + CachePostFix;
            var PermitMenuCacheKey = Utility.Standard.Util.Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.PermitSuffix + CachePostFix;
            var AuditMenuCacheKey = Utility.Standard.Util.Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.AuditSuffix + CachePostFix;
            var LicMenuCacheKey = Utility.Standard.Util.Constants.CacheKey.CachePattern.MenuPattern + Constants.CacheKey.LicenseSuffix + CachePostFix;
            String data = String.Empty;
            List<MenuListVo> appMenusVo = null;
            List<MenuListVo> subMenuList = new List<MenuListVo>();
            List<MenuListVo> sideBarSubMenuList = new List<MenuListVo>();
            List<MenuListVo> sideBarMenuList = _CacheManager.GetData<List<MenuListVo>>(SideMenuCacheKey);

            switch (menu.ApplicationType)
            {
                case "ENT":
                    appMenusVo = _CacheManager.GetData<List<MenuListVo>>(EntMenuCacheKey);
                    break;
                case "IRP":
                    appMenusVo = _CacheManager.GetData<List<MenuListVo>>(IrpMenuCacheKey);
                    break;
                case "O/O":
                    appMenusVo = _CacheManager.GetData<List<MenuListVo>>(PermitMenuCacheKey);
                    break;
                case "IFTA":
                    appMenusVo = _CacheManager.GetData<List<MenuListVo>>(IftaMenuCacheKey);
                    break;
                case "FTAX":
                    appMenusVo = _CacheManager.GetData<List<MenuListVo>>(FtaxMenuCacheKey);
                    break;
                case "LIC":
                    appMenusVo = _CacheManager.GetData<List<MenuListVo>>(LicMenuCacheKey);
                    break;
            }

            sideBarMenuList.Where(a => a.MenuList.Count > 0).Select(a => a.MenuList).ToList().ForEach(a => a.ForEach(b => sideBarSubMenuList.Add(b)));
            appMenusVo.Where(a => a.MenuList.Count > 0).Select(a => a.MenuList).ToList().ForEach(a => a.ForEach(b => subMenuList.Add(b)));

            var col = (from sideMenu in sideBarMenuList
                       join sideSubMenu in sideBarSubMenuList on sideMenu.TabId equals sideSubMenu.TabParent
                       join appMenu in appMenusVo on sideSubMenu.TabId equals appMenu.TabParent
                       join appSubMenu in subMenuList on appMenu.TabId equals appSubMenu.TabParent
                       where (appSubMenu.TabId > 0 && appSubMenu.TabId == menu.TabId)
                       select new
                       {
                           tabName1 = sideMenu.TabName,
                           sideSubMenu.TabName,
                           functionText = sideMenu.FunctionDto == null ? null : sideMenu.FunctionDto.FunctionTxt,
                           tabId1 = sideMenu.TabId,
                           tabId2 = sideSubMenu.TabId,
                           function = appSubMenu.FunctionDto == null ? null : appSubMenu.FunctionDto.FunctionTxt
                       });
            if (col.Count() > 0)
            {
                data = col.First().tabName1 + "##" + col.First().functionText + "##"
                                + col.First().tabId1 + "@@" + col.First().tabId2 + "@@"
                                + col.First().function;

                int idxTab = StringUtil.indexOf(data, "@@");
                string funcRemTxt = StringUtil.substring(data, StringUtil.indexOf(data, "@@") + 2);
                activeSideMenu = StringUtil.substring(data, 0, idxTab);
                defaultTabId = StringUtil.substring(funcRemTxt, 0, StringUtil.lastIndexOf(funcRemTxt, "@@"));
                functionText = StringUtil.substring(funcRemTxt, StringUtil.lastIndexOf(funcRemTxt, "@@") + 2);
            }
        }

        public string EncodeNonAsciiCharacters(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c > 127)
                {
                    // This character is too big for ASCII
                    string encodedValue = "\\u" + ((int)c).ToString("x4");
                    sb.Append(encodedValue);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        public string DecodeEncodedNonAsciiCharacters(string value)
        {
            string retVal = string.Empty;
            retVal = Regex.Replace(
                value,
                @"\\u(?<Value>[a-fA-F0-9]{4})",
                m =>
                {
                    return ((char)int.Parse(m.Groups["Value"].Value,
                        System.Globalization.NumberStyles.HexNumber)).ToString();
                });
            return retVal;
        }

        public List<SelectListItemVo> getSelectListItemsWithDescriptionCode(Dictionary<string, string> cdTableData, bool addEmptyEntry, string selectedValue = "")
        {
            List<SelectListItemVo> listItem = new List<SelectListItemVo>();
            if (addEmptyEntry)
            {
                listItem.Add(new SelectListItemVo { Text = "", Value = "" });
            }
            foreach (var item in cdTableData)
            {
                SelectListItemVo selectListItemVo = new SelectListItemVo();
                selectListItemVo.Text = item.Value + " - " + item.Key;
                selectListItemVo.Value = item.Key;
                if (selectedValue == item.Key)
                {
                    selectListItemVo.Selected = true;
                }
                else
                {
                    selectListItemVo.Selected = false;
                }
                listItem.Add(selectListItemVo);
            }
            return listItem;
        }

        public string cleanReqResponse(string xml)
        {
            var pattern = "\\s+xmlns\\s*(:\\w)?\\s*=\\s*\\\"(?<url>[^\\\"]*)\\\"";
            MatchCollection matches = Regex.Matches(xml, pattern);
            foreach (Match match in matches)
            {
                xml = xml.Replace(match.ToString(), "");
            }
            return xml;
        }

        public int getAppTypeValue(string appType)
        {
            int value = 0;
            switch (appType)
            {
                case "ENTERPRISE":
                    value = 1;
                    break;
                case "IRP":
                    value = 2;
                    break;
                case "IFTA":
                    value = 3;
                    break;
                case "PERMITS":
                    value = 4;
                    break;
                case "FUEL TAX":
                    value = 5;
                    break;
                case "INTRASTATE":
                    value = 6;
                    break;
                case "PMT":
                    value = 7;
                    break;
            }
            return value;
        }

        public string generateDynamicImageForWatermark(string imageText, bool forceImageCreation)
        {
            return "";
        }

        /// <summary>
        /// Method to check if user's role can see Financial Location dropdown on screen
        /// </summary>
        /// <param name="userRole"></param>
        /// <returns></returns>
        public bool checkForFinancialLocationEnable(string userRole)
        {
            var enable = true;
            var adminRole = utilSettings.AdminRoles.Split(',');
            var collectionRole = utilSettings.CollectionRoles.Split(',');
            if (!StringUtil.equalsIgnoreCaseOr(userRole, adminRole) && !StringUtil.equalsIgnoreCaseOr(userRole, collectionRole))
            {
                enable = false;
            }
            return enable;
        }

        public string phoneToString(string phoneNo)
        {
            if (StringUtil.trimToEmpty(phoneNo).Length != 10)
            {
                return "";
            }

            PhoneFaxForm phoneForm = new PhoneFaxForm(phoneNo);
            return phoneForm.getFirstNum() + " - " + phoneForm.getSecNum() + " - " + phoneForm.getThrdNum();
        }

        public string convertMonthtoStkrCode(int month)
        {
            string StkrCode = string.Empty;
            try
            {
                if (StringUtil.equalsIgnoreCase(utilSettings.BaseJuris, "DC"))
                {
                    StkrCode = "STKR";
                }
                else
                    StkrCode = "STKR";
            }
            catch (Exception)
            {
                return string.Empty;
            }
            return StkrCode;
        }


        /// <summary>
        /// For the given details generates barcode image
        /// </summary>
        /// <param name="jurisdiction">The base jurisdiction value</param>
        /// <param name="zipCode">The ZIP_CODE-ZIP_ADDON value od United States</param>
        /// <param name="barcodePath">The barcode path where it has to be generated it is the physical system path</param>
        /// <param name="barcodeName">The name of the barcode</param>
        /// <returns>Reuturn string with formest that contains the barcode path</returns>
        public string generateAddressBarcode(string jurisdiction, string zipCode, string barcodePath, string barcodeName)
        {
            string fullPath = string.Empty;
            if (StringUtil.isNotBlankAll(zipCode, barcodePath, barcodeName) && StringUtil.equalsIgnoreCase(getCountryCode(jurisdiction), "US"))
            {
                if (!Directory.Exists(barcodePath))
                {
                    Directory.CreateDirectory(barcodePath);
                }
                fullPath = _ReportService.generateAddressBarcode(jurisdiction, zipCode, barcodePath, barcodeName);
            }
            else if (StringUtil.equalsIgnoreCase(getCountryCode(jurisdiction), "CA"))
            {
                fullPath = Constants.CanadianBarcodePath;
            }
            return fullPath;
        }

        //To print single line of actual values of all parameters to be passed
        //get concatenated string of all actual parameter values
        public string GiveStringOfParas(Dictionary<string, object> result)
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (var item in result)
            {
                stringBuilder.Append(item.Key);
                stringBuilder.Append("-");
                stringBuilder.Append(item.Value == null ? string.Empty : item.Value.ToString());
                stringBuilder.Append("#");
            }
            return stringBuilder.ToString();
        }

        public string InvokeMethods(object obj)
        {
            string stringOfObj = string.Empty;
            if (obj == null)
            {
                return "null";
            }
            try
            {
                stringOfObj = serializeUsingXmlSerializer(obj);
            }
            catch (Exception)
            {
                try
                {
                    stringOfObj = serializeUsingDataContractSerializer(obj);
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return stringOfObj;
        }

        private string serializeUsingXmlSerializer(object obj)
        {
            Type type = obj.GetType();
            try
            {
                XmlSerializer xmlser = new XmlSerializer(type);
                MemoryStream memorystream = new MemoryStream();
                xmlser.Serialize(memorystream, obj);
                string xmlString = Encoding.Default.GetString(memorystream.ToArray());
                return xmlString;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private string serializeUsingDataContractSerializer(object obj)
        {
            Type type = obj.GetType();

            try
            {
                System.Runtime.Serialization.DataContractSerializer ser = new System.Runtime.Serialization.DataContractSerializer(type);
                MemoryStream ms = new MemoryStream();
                ser.WriteObject(ms, obj);
                string xmlString = Encoding.Default.GetString(ms.ToArray());
                return xmlString;
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// To get ProgramTxnArea
        /// </summary>
        /// <param name="appType">appType is variable set as of session</param>
        /// <param name="module">module is from which screen the method is called</param>
        /// <param name="accountNbr">accountNbr is variable set as of session</param>
        /// <param name="fleetNbr">fleetNbr is variable set as of session</param>
        /// <param name="suppNbr">suppNbr is variable set as of session</param>
        /// <param name="vehicleId">vehicleId is value passed from grid</param>
        /// <param name="regId">regId is value passed from grid</param>
        /// <param name="VIN">VIN no is passed from screen</param>
        /// <returns>Program Txn area</returns>
        /// 
        public string GetProgramTxnArea(string appType, string module, int accountNbr, short fleetNbr, DateTime flExpCCYY, short suppNbr, int vehicleId, int regId, string VIN)
        {
            string programTxnArea = string.Empty;
            switch (module)
            {
                case "ACC_STATUS":  //Account Status
                    programTxnArea = appType + ";AC#:" + accountNbr + ";FL#:" + ";FLEXPYR:" + ";SUPP#:";
                    break;
                case "FL_STATUS": //Fleet Status
                    programTxnArea = appType + ";AC#:" + accountNbr + ";FL#:" + fleetNbr.ToString("000") + ";FLEXPYR#:" + flExpCCYY.ToString(Constants.DateFormat) + ";SUPP#:";
                    break;
                case "SUP_STATUS": //Supplement Status
                    programTxnArea = appType + ";AC#:" + accountNbr + ";FL#:" + fleetNbr.ToString("000") + ";FLEXPYR#:" + flExpCCYY.ToString(Constants.DateFormat) + ";SUPP#:" + suppNbr.ToString("000");
                    break;
                case "VEH_STATUS": //Vehicle Status
                    programTxnArea = appType + ";AC#:" + accountNbr + ";FL#:" + fleetNbr.ToString("000") + ";FLEXPYR#:" + flExpCCYY.ToString(Constants.DateFormat) + ";SUPP#:" + suppNbr.ToString("000") + ";VEHID#:" + vehicleId + ";REGID#:" + regId + ";VIN#:" + VIN;
                    break;
                case "CRED_DWNLD": //Credentials Download
                    programTxnArea = appType + ";AC#:" + accountNbr + ";FL#:" + fleetNbr.ToString("000") + ";FLEXPYR#:" + flExpCCYY.ToString(Constants.DateFormat) + ";SUPP#:" + suppNbr.ToString("000") + ";VEHID#:" + vehicleId + ";REGID#:" + regId;
                    break;
                case "PYMT_REMDR": //Payment Reminders
                case "SUSPENSION": //Suspension
                    programTxnArea = appType + ";AC#:" + accountNbr + ";FL#:" + fleetNbr.ToString("000") + ";FLEXPYR#:" + flExpCCYY.ToString(Constants.DateFormat) + ";SUPP#:" + suppNbr.ToString("000");
                    break;
                case "RWL_NOTICE": //Registration Withhold Notice
                    programTxnArea = appType + ";AC#:" + accountNbr + ";FL#:" + fleetNbr.ToString("000") + ";FLEXPYR#:" + flExpCCYY.ToString(Constants.DateFormat) + ";SUPP#:";
                    break;
            }
            return programTxnArea;
        }

        public string GetProxyUrl(string url)
        {
            string[] envtVsProxyURLArray = utilSettings.ReplaceToProxyURl.Split(',');
            string[] URLArray = envtVsProxyURLArray[0].Split(';');
            if (envtVsProxyURLArray.Length > 1)
            {
                foreach (var urlPart in URLArray)
                {
                    url = url.Replace(urlPart, envtVsProxyURLArray[1]);
                }
            }
            return url;
        }

        public String getApplicationPreferencesJsonString(SessionContext context)
        {
            var userLanguagePref = context.UserLanguagePref;
            if (StringUtil.equalsIgnoreCase(userLanguagePref, Constants.LanguagePreferences.FRENCH))
                CurrentDateFormat = Constants.DateFormatF;
            else
                CurrentDateFormat = Constants.DateFormat;

            if (CurrentLanguage != userLanguagePref)
            {
                JObject obj = JObject.FromObject(new
                {
                    DateFormat = Constants.DateFormat,
                    DateTimeFormat = Constants.FullDateFormat,
                    BaseJur = utilSettings.BaseJuris,
                    CountryCode = getCountryCode(utilSettings.BaseJuris),
                    PopupBlockerHelpFileUrl = Constants.GetPopUpBlockerHelpFileUrl(),
                    DateFormatWaterMark = CurrentDateFormat,
                    UserCulture = userLanguagePref == null ? Constants.LanguagePreferences.ENGLISH : userLanguagePref,
                });
                applicationPreferenceJsonString = obj.ToString();
            }
            if (StringUtil.isNotBlank(userLanguagePref))
                CurrentLanguage = userLanguagePref;
            return applicationPreferenceJsonString;
        }

        public void closeWebServiceClient(ICommunicationObject client)
        {
            try
            {
                if (client != null)
                {
                    try
                    {
                        client.Close();
                    }
                    catch (Exception)
                    {
                    }
                    if (client is IDisposable)
                    {
                        ((IDisposable)client).Dispose();
                    }
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in AppUtil.closeWebServiceClient. Exception: " + exp, exp);
                throw;
            }
        }

        public AppErrors IsPasswordProtected(string pdfFullname)
        {
            AppErrors appErrors = new AppErrors();
            try
            {
                var tempFile = new FileInfo(pdfFullname);
                if (StringUtil.equalsIgnoreCase(tempFile.Extension.ToLower(), ".pdf"))
                {
                    PdfReader reader = new PdfReader(pdfFullname);
                    try
                    {
                        if (!reader.IsOpenedWithFullPermissions)
                        {
                            appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN6011));
                        }
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
                return appErrors;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AppUtil.IsPasswordProtected(): " + e);
                appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.EXTSRVC003, new string[] { e.Message }));
                return appErrors;
            }
        }

        public List<int> getRandomNumberList(int MinValue, int MaxValue, int TotalValue)
        {
            List<int> retList = new List<int>();
            SecureRandom random = new SecureRandom();
            int temp = 0;
            for (int i = 1; i <= TotalValue; i++)
            {
                temp = random.Next(MinValue, MaxValue);
                if (retList.Contains(temp))
                {
                    i--;
                }
                else
                {
                    retList.Add(temp);
                }
            }
            return retList;
        }

        /// <summary>
        /// method to apply TLS configuration on webservice communication.
        /// </summary>
        /// <returns></returns>
        public void ApplyTLS1Configuration()
        {
            logger.info("Entering AppUtil.ApplyTLS1Configuration()");
            //If Turn on TLS config is true then apply TLS configuration setting.
            if (StringUtil.equalsIgnoreCase(utilSettings.TurnOnTLS, "Y"))
            {
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls13;
            }
            logger.info("Exiting AppUtil.ApplyTLS1Configuration()");
        }

        /// <summary>
        /// apply TLS configuration if flag is true
        /// </summary>
        /// <param name="turnOnTLS"></param>
        public void ApplyTLSConfiguration(bool turnOnTLS)
        {
            logger.info("Default TLS setting SecurityProtocol : " + ServicePointManager.SecurityProtocol.ToString());
            if (turnOnTLS)
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            }
            ServicePointManager.Expect100Continue = false;
            logger.info("After apply TLS setting SecurityProtocol : " + ServicePointManager.SecurityProtocol.ToString());
        }

        public void BypassCertificateError()
        {
            ServicePointManager.ServerCertificateValidationCallback += delegate (
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
            {
                return sslPolicyErrors == SslPolicyErrors.None;
            };
        }

        public string getSaferCodesForFuelTypeForIDR(string IRPFuelType)
        {
            string SaferCode = string.Empty;
            switch (IRPFuelType)
            {
                case "A":
                    SaferCode = "A";
                    break;
                case "B":
                    SaferCode = "B";
                    break;
                case "D":
                    SaferCode = "D";
                    break;
                case "E":
                    SaferCode = "E";
                    break;
                case "G":
                    SaferCode = "G";
                    break;
                case "N":
                    SaferCode = "O";
                    break;
                case "P":
                    SaferCode = "P";
                    break;
                case "F":
                    SaferCode = "O";
                    break;
                case "H":
                    SaferCode = "H";
                    break;
                case "I":
                    SaferCode = "H";
                    break;
                case "L":
                    SaferCode = "L";
                    break;
                case "C":
                    SaferCode = "C";
                    break;
                default:
                    SaferCode = "O";
                    break;
            }
            return SaferCode;
        }

        public char getFleetAppType(bool flag)
        {
            switch (flag)
            {
                case true:
                    return 'C';
                default:
                    return 'I';
            }
        }

        public string GetMaskEmailAddress(string UserEmail)
        {
            string maskEmailAddress = string.Empty;
            string[] splitString = UserEmail.Split('@');
            string[] splitString2 = splitString[1].Split(new char[] { '.' }, 2);
            string userNameString = splitString[0];
            string domainString = splitString2[0];
            string firstLetter = userNameString.ToCharArray().ElementAt(0).ToString();
            string userName = userNameString.Substring((userNameString.Length - (userNameString.Length - 1)));
            string userNameMasked = StringUtil.rightPad(firstLetter, userName.Length + 1, "*");

            string firstLetterOfDomain = domainString.ToCharArray().ElementAt(0).ToString();
            string domain = domainString.Substring((domainString.Length - (domainString.Length - 1)));
            string domainMasked = StringUtil.rightPad(firstLetterOfDomain, domain.Length + 1, "*");

            List<string> txtEmailMarked = new List<string>();
            txtEmailMarked.Add(userNameMasked);
            txtEmailMarked.Add("@");
            txtEmailMarked.Add(domainMasked);
            txtEmailMarked.Add(".");
            txtEmailMarked.Add(splitString2[1]);

            maskEmailAddress = StringUtil.concatenate(txtEmailMarked.ToArray());

            return maskEmailAddress;
        }

        public string getQueryStringValue(string key)
        {
            string value = null;
            if (httpContextAccessor.HttpContext != null && httpContextAccessor.HttpContext.Request.Query[key].Count > 0)
            {
                value = httpContextAccessor.HttpContext.Request.Query[key].ToArray()[0];
            }
            return value;
        }

        public string getFormPostValue(string key)
        {
            string value = null;
            if (httpContextAccessor.HttpContext != null && httpContextAccessor.HttpContext.Request.HasFormContentType && httpContextAccessor.HttpContext.Request.Form[key].Count > 0)
            {
                value = httpContextAccessor.HttpContext.Request.Form[key].ToArray()[0];
            }
            return value;
        }

        private static bool getMessageType(string msgTypeFromXml)
        {
            if (StringUtil.equalsIgnoreCaseOr(msgTypeFromXml, new string[] { "I", "W" }))
            {
                return false;
            }
            else if (StringUtil.equalsIgnoreCaseOr(msgTypeFromXml, new string[] { "S", "E", String.Empty }))
            {
                return true;
            }
            else if (StringUtil.equalsIgnoreCase(msgTypeFromXml, "O"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void AddFileToZip(OPCPackage pZip, string pFileToAdd)
        {
            if (!File.Exists(pFileToAdd))
            {
                throw new FileNotFoundException("AddFileToZip cannot process file " + pFileToAdd);
            }

            Uri uriFileToAdd = new Uri(CreateUriFromFilename(pFileToAdd), UriKind.Relative);
            PackagePart partTo = pZip.CreatePart(uriFileToAdd, "application/zip");
            byte[] bContent = File.ReadAllBytes(pFileToAdd);
            using (Stream output = partTo.GetOutputStream()) output.Write(bContent, 0, bContent.Length);
        }

        /// <summary>
        /// Add a file to a ZIP archive from file path and save it.
        /// </summary>
        /// <param name="zipFilePath">ZipArchive file path</param>
        /// <param name="addfilePath">Add file path to zip archive</param>
        public void AddFileToZip(string zipFilePath, string addfilePath)
        {
            using (FileStream zipToOpen = new FileStream(zipFilePath, FileMode.OpenOrCreate))
            {
                using (ZipArchive archive = new ZipArchive(zipToOpen, ZipArchiveMode.Update))
                {
                    archive.CreateEntryFromFile(addfilePath, Path.GetFileName(addfilePath));
                }
            }
        }

        /// <summary>
        /// Add files to a ZIP archive from file path and save it.
        /// </summary>
        /// <param name="zipFilePath">ZipArchive file path</param>
        /// <param name="addfilesPath">list of file path which need to add to zip archive</param>
        public void AddFileToZip(string zipFilePath, List<string> addfilesPath)
        {
            using (FileStream zipToOpen = new FileStream(zipFilePath, FileMode.OpenOrCreate))
            {
                using (ZipArchive archive = new ZipArchive(zipToOpen, ZipArchiveMode.Update))
                {
                    foreach (string pdfItem in addfilesPath)
                    {
                        archive.CreateEntryFromFile(pdfItem, Path.GetFileName(pdfItem));
                    }
                }
            }
        }

        public string getErrorMessageType(AppError appError, ref string message)
        {
            string messageType = null;
            if (appError.IsOverridable)
            {
                messageType = "O";
            }
            else if (appError.isError())
            {
                messageType = "E";
            }
            else if (message.Contains("[E]"))
            {
                messageType = "W";
                message = message.Replace("[E]", "[W]");
            }
            else if (message.Contains("[W]"))
            {
                messageType = "W";
            }
            else
            {
                messageType = "I";
            }
            return messageType;
        }

        public long convertMegabytetoBytes(int size)
        {
            long byteValue = 0;
            try
            {
                byteValue = (long)size * 1024 * 1024;
            }
            catch (Exception)
            {
                return byteValue;
            }
            return byteValue;
        }

        /// <summary>
        /// Reading Json file and returns the object of the specified type. (Make sure JSON file name is matching with Mock back service call objec name. (e.g.) class FileGetRes.cs => \UnitTest\FileGetRes.json.
        /// </summary>
        /// <typeparam name="T">The type of the object needs to be read</typeparam>
        /// <param name="mockFileFullName">The file to read the object from</param>
        /// <returns>An object of type T</returns>
        public T ReadJsonFile<T>(string mockFileFullName)
        {
            if (!File.Exists(mockFileFullName))
            {
                throw new Exception(string.Format("MOck file '{0}' does not exists. ", mockFileFullName));
            }
            string json = File.ReadAllText(mockFileFullName);
            T obj = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
            if (obj == null)
            {
                throw new Exception(string.Format("Mock file '{0}' load failed.", mockFileFullName));
            }
            return obj;
        }

        public void GetWSHttpBinding(string endpoint, out System.ServiceModel.EndpointAddress endpointAddress, out System.ServiceModel.WSHttpBinding binding)
        {
            endpointAddress = new System.ServiceModel.EndpointAddress(endpoint);
            binding = new System.ServiceModel.WSHttpBinding(System.ServiceModel.SecurityMode.None);
            if (endpoint.ToUpper().Contains("HTTPS:"))
            {
                binding.Security.Mode = System.ServiceModel.SecurityMode.Transport;
                binding.Security.Transport.ClientCredentialType = System.ServiceModel.HttpClientCredentialType.None;
            }
            binding.MaxReceivedMessageSize = Int32.MaxValue;
            binding.MaxBufferPoolSize = Int32.MaxValue;
            //In Minutes
            binding.SendTimeout = TimeSpan.FromMinutes(Constants.AppSettings.SendTimeout);
            binding.ReceiveTimeout = TimeSpan.FromMinutes(Constants.AppSettings.ReceiveTimeout);
            binding.OpenTimeout = TimeSpan.FromMinutes(Constants.AppSettings.OpenTimeout);
            binding.CloseTimeout = TimeSpan.FromMinutes(Constants.AppSettings.CloseTimeout);
        }


        public DataTable ToDataTable<T>(IList<T> data)
        {
            PropertyDescriptorCollection props =
                TypeDescriptor.GetProperties(typeof(T));

            DataTable dt = new DataTable("Temp");
            for (int i = 0; i < props.Count; i++)
            {
                PropertyDescriptor prop = props[i];
                dt.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            }
            object[] values = new object[props.Count];
            foreach (T item in data)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = props[i].GetValue(item);
                }
                dt.Rows.Add(values);
            }
            return dt;
        }

        #endregion
    }
}
