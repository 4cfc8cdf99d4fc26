/*
 * Tests the AppUtil helper class through the shared default Host, one fact per area: select lists,
 * error filtering, validators and their message codes, dates and time zones, phone, ZIP and code
 * formatting, XML and serialization, files and request values, cloning and table merging, WAF
 * decoding, length units, and service plumbing. Each fact packs many results into a tuple or
 * array, so that one Assert.Equal compares a whole row at once. Several facts change process-wide
 * state: files under the host root, the current HTTP context installed by h.Http,
 * ServicePointManager settings and Constants.UtilSettings. The units fact puts UtilSettings back
 * in a finally block, so later facts see the default settings.
 */
using System.Globalization;
using System.Net;
using System.ServiceModel;
using Utility.Standard.Vo.Report;

namespace AppUtil.Tests;

public class RuleTests
{
    /// <summary>
    /// Every fact goes through this one Host, and U reads h.U on each access. The Host built in the
    /// units fact is never stored, so it can reach U only through shared settings, which that
    /// fact's finally block restores.
    /// </summary>
    readonly Host h = Host.Default;
    Utility.Core.Util.AppUtil U => h.U;

    /// <summary>
    /// Flattens each item to "Text|Value", with "*" added when it is selected, so a whole list
    /// compares as one string array. A blank leading item shows as "|".
    /// </summary>
    static string[] Texts(List<SelectListItemVo> items) => items.Select(i => i.Text + "|" + i.Value + (i.Selected ? "*" : "")).ToArray();

    [Fact]
    public void SelectLists_EveryFormCarriesTextValueAndSelection()
    {
        // A true second argument puts a blank item first, and the third argument marks the item
        // whose value matches, here "B", as selected.
        Assert.Equal(new[] { "|", "A|A", "B|B*" }, Texts(U.getSelectListItemsWithOutCode(new List<string> { "A", "B" }, true, "B")));
        // With the dictionary overload, the key becomes the value and the dictionary value becomes
        // the shown text.
        Assert.Equal(new[] { "One|1*" }, Texts(U.getSelectListItemsWithOutCode(new Dictionary<string, string> { ["1"] = "One" }, false, "1")));
        // A ListItemVo with only Value set shows that value as its text as well.
        Assert.Equal(new[] { "X|X*" }, Texts(U.getSelectListItemsWithOutCode(new List<ListItemVo> { new() { Value = "X" } }, false, "X")));
        // The description-code form puts the description before the code ("Ohio - OH"), the
        // reverse of the other list builders.
        Assert.Equal(new[] { "Ohio - OH|OH*" }, Texts(U.getSelectListItemsWithDescriptionCode(new Dictionary<string, string> { ["OH"] = "Ohio" }, false, "OH")));
        var jurs = new[] { new CdJurDto { Jur = "OH", JurName = "Ohio" } };
        // Jurisdiction lists show "code - name". The blank item takes the given caption "-Select-"
        // with an empty value, and no item is selected.
        Assert.Equal(new[] { "-Select-|", "OH - Ohio|OH" }, Texts(U.getJurisdictionSelectListItemsWithCode(jurs, true, "-Select-")));
        var locs = new List<CdLocationDto> { new() { LocId = "01", LocName = "Main" }, new() { LocId = "02", LocName = "East" } };
        // With both flags true, the list starts with a blank item and then "All Offices" with
        // value "O", followed by the locations.
        Assert.Equal(new[] { "|", "All Offices|O", "01 - Main|01", "02 - East|02" }, Texts(U.getLocationSelectListItemsWithCode(locs, true, true)));
        // With the first flag false and a single location, neither the blank item nor the All
        // Offices item appears.
        Assert.Equal(new[] { "01 - Main|01" }, Texts(U.getLocationSelectListItemsWithCode(locs.Take(1).ToList(), false, true)));
        // The county text uses HutCntyCd, but the value is the FIPS code, 49.
        Assert.Equal(new[] { "FR - Franklin|49" }, Texts(U.getCountySelectListItemsWithCode(new List<CdCountyDto> { new() { HutCntyCd = "FR", CntyName = "Franklin", FipsCntyCd = 49 } }, false)));
        Assert.Equal(new[] { "7 - Oversize|7" }, Texts(U.getPermitTypeSelectListItemsWithCode(new[] { new CdPmtTypeDto { PermitType = "7", PermitNameE = "Oversize" } }, false)));
        var towns = new[] { new TownshipDto { TownshipId = 3, TownshipName = "Clinton", AddrTownName = "Clintonville" } };
        // Township items use TownshipName; AddrTownName appears in neither the text nor the value.
        Assert.Equal(new[] { "3 - Clinton|3" }, Texts(U.getTownshipSelectListItems(towns, false)));
    }

    [Fact]
    public void Errors_KindsAreFilteredAndNoneGivesNull()
    {
        var warnOnly = new AppErrors();
        warnOnly.addAppError(new AppError("W1", "W", "warn"));
        warnOnly.addAppError(new AppError("I1", "I", "info"));
        // The extractors return null rather than an empty collection when no message of their kind
        // is present, and also when the input itself is null.
        Assert.Null(U.extractErrors(warnOnly));
        Assert.Null(U.extractOverridableErrors(warnOnly));
        Assert.Null(U.extractErrors(new AppErrors()));
        Assert.Null(U.extractMessages(null));
        // The non-overridable extractor keeps both the warning and the info message, so the count
        // is 2.
        Assert.Equal(2, U.extractMessagesNonOverridable(warnOnly).size());
        // Each message renders as "<li>code [kind] text</li>", in the order the messages were
        // added.
        Assert.Equal("<li>W1 [W] warn</li><li>I1 [I] info</li>", U.extractString(warnOnly));
        var over = new AppErrors();
        // The string-only overload takes the kind from the bracketed tag, here "[O]", which marks
        // the message as overridable.
        over.addAppError("O1 [O] override");
        // With only an overridable message present, both filters return null and the string form
        // returns "" rather than null.
        Assert.Null(U.extractMessagesExceptOverridable(over));
        Assert.Null(U.extractMessagesNonOverridable(over));
        Assert.Equal("", U.extractStringNonOverridable(over));
        string msg = "X [W] see [E] note";
        // getErrorMessageType takes the first bracketed tag in the message. So msg, which holds
        // "[W]" before "[E]", yields "W".
        Assert.Equal(new[] { "O", "E", "W", "I" }, new[] { over.getIrpError()[0], new AppError("E1 [E] e"), new AppError(msg), warnOnly.getIrpError()[1] }
            .Select(e => { string m = e.getMessage(); return U.getErrorMessageType(e, ref m); }));
    }

    /// <summary>
    /// Builds the one-entry map from field name to value that the required and non-zero validators
    /// take.
    /// </summary>
    static Dictionary<string, string> D(string k, string v) => new() { [k] = v };

    /// <summary>
    /// Pairs each result's ToString with its index, so a failure shows which argument differed.
    /// When a result holds several errors, they are joined with commas (see the ZIP and fax cases).
    /// </summary>
    static void Is(string expected, params AppErrors[] results) =>
        Assert.All(results.Select((r, i) => (i, r.ToString())), x => Assert.Equal((x.i, expected), x));

    [Fact]
    public void Validators_SharedMessages()
    {
        const string F = "Field";
        // Empty, whitespace-only and null input all count as missing, and all these validators
        // share the GEN1226 message.
        Is("GEN1226 [E] Field is required.", U.ValidateYear("", F), U.Validate9DigitNumber(" ", F), U.ValidateNumeric("", F), U.ValidateString(null, F),
            U.ValidateDecimal("", F, 5, 2, "E"), U.ValidateAlphaNumericSpace("", F), U.ValidateForRequiredField(F, " "), U.ValidatePhoneNbr(F, "", " ", ""),
            U.ValidateDateTime(F, " "), U.ValidateFeetInch(F, ""), U.ValidateNDigitNumber("", F, 3), U.ValidateMonth("", F),
            U.ValidateForRequiredFields(D(F, ""), null));
        // The fax and date validators use GEN01 for a missing value. The single-string fax form
        // treats "--" as three empty parts.
        Is("GEN01 [E] Field is required.", U.ValidateFaxNbr(F, "", "", ""), U.ValidateFaxNbr(F, "--"), U.ValidateDate(F, ""));
        Is("GEN1224 [E] Field must be numeric.", U.ValidateYear("19x5", F), U.Validate9DigitNumber("abc", F), U.ValidateNumeric("1a", F), U.ValidateString("123", F),
            U.ValidateDecimal("x", F, 5, 2, "E"), U.ValidateNDigitNumber("z", F, 2), U.ValidateMonth("m", F));
        // An area code that is short or holds a letter fails the 999-999-9999 format, in the
        // three-part phone and fax forms and in the single-string fax form.
        Is("GEN1231 [E] Field must be a valid number in the format 999-999-9999.", U.ValidatePhoneNbr(F, "61", "555", "1234"), U.ValidatePhoneNbr(F, "61a", "555", "1234"),
            U.ValidateFaxNbr(F, "614", "555", "12"), U.ValidateFaxNbr(F, "6a4", "555", "1234"), U.ValidateFaxNbr(F, "614-555-123"), U.ValidateFaxNbr(F, "614-555-12a4"));
        // The 9-digit range starts at 1, so "0" fails even though it is numeric.
        Is("GEN1225 [E] Field must be between 1 and 999999999.", U.Validate9DigitNumber("0", F));
        // The upper bound for N digits is 10^N - 1, so 3 gives 999 and "1000" is out of range.
        Is("GEN1225 [E] Field must be between 1 and 999.", U.ValidateNDigitNumber("1000", F, 3));
        // Precision 5 with scale 2 leaves three integer digits, so the maximum is 999.99. The
        // minimum argument of 1 rejects 0.5.
        Is("GEN1225 [E] Field must be between 1 and 999.99.", U.ValidateDecimal("0.5", F, 5, 2, 1, "E"));
        // ValidateDateTime limits the year to 2000 through 2030, so 1800 fails the range check,
        // not the format check.
        Is("GEN1225 [E] Field must be between 2000 and 2030.", U.ValidateDateTime(F, "01/01/1800 10:00:00"));
        // Passing "ENT" switches the required message to GEN2003, and a null value counts as
        // missing.
        Is("GEN2003 [E] Field is required.", U.ValidateForRequiredFields(D(F, null), "ENT"));
    }

    [Fact]
    public void Validators_OwnMessagesAndGoodInput()
    {
        const string F = "Field";
        // ValidateYear has its own range of 1900 to 2100 and its own code, GEN1125, not the shared
        // GEN1225.
        Is("GEN1125 [E] Field must be between 1900 and 2100.", U.ValidateYear("1800", F));
        // The overload without a field name calls the field "Month".
        Is("GEN1083 [E] Month must be between 1 and 12.", U.ValidateMonth("13"));
        // Without a minimum argument, an oversized value gets GEN1313 ("cannot be greater than")
        // instead of the range message.
        Is("GEN1313 [E] Field cannot be greater than 999.99.", U.ValidateDecimal("1000", F, 5, 2, "E"));
        Is("GEN1302 [E] Field may contain only letters, digits and spaces.", U.ValidateAlphaNumericSpace("a-b", F));
        Is("IRPWGTGRP22 [E] Field inches cannot be more than 11.", U.ValidateFeetInch(F, "12"));
        Is("GEN1339 [E] Field cannot be zero.", U.ValidateForNonZeroFields(D(F, "0"), null));
        // " 0" still counts as zero, and the "ENT" prefix selects the ENTCLT104 code.
        Is("ENTCLT104 [E] Field cannot be zero.", U.ValidateForNonZeroFields(D(F, " 0"), "ENT"));
        Is("GEN1001 [E] At least one search criterion is required.", U.ValidateForRequiredAtleastOneField(new[] { "", null }, null));
        Is("ENTPAY67 [E] At least one search criterion is required.", U.ValidateForRequiredAtleastOneField(new[] { "" }, "ENT"));
        // When field names are given, the message lists them joined by ", ".
        Is("GEN35 [E] At least one of VIN, Plate is required.", U.ValidateForRequiredAtleastOneField(new[] { "", "" }, new[] { "VIN", "Plate" }, null));
        Is("GEN02 [E] Field must be a valid date in MM/DD/YYYY format.", U.ValidateDate(F, "2024-01-31"));
        // The string and DateTime overloads share the 2000 to 2030 range, so both 1800 and 2101
        // fail.
        Is("GEN05 [E] Field must be between 01/01/2000 and 12/31/2030.", U.ValidateDate(F, "01/31/1800"), U.ValidateDate(F, new DateTime(2101, 1, 1)));
        Is("ENTUSER06 [E] Field must be a valid date and time in MM/DD/YYYY HH:MM:SS format.", U.ValidateDateTime(F, "13/01/2024 10:00:00"));
        // faxValidate reports the 10-digit rule even for empty input; it has no separate required
        // message.
        Is("PERMITBILL05 [E] The fax number must have 10 digits.", U.faxValidate("614555"), U.faxValidate(""));
        // Jurisdiction ON is checked as a Canadian postal code, and the location name is trimmed
        // from " Mailing " to "Mailing".
        Is("GEN1341 [E] The postal code of Mailing must have 6 characters, as A9A9A9.", U.validateZipCode("ON", "K1A 0B", " Mailing "));
        // A US ZIP can break two rules at once, length and digits-only, and the two errors are
        // comma-joined.
        Is("ENTCLT77 [E] The ZIP code of Mailing must have at least 5 digits.,ENTCLT79 [E] The ZIP code of Mailing must contain only digits.", U.validateZipCode("OH", "43a", "Mailing"));
        // Delivery type "F" checks the fax format, so a short number and an unhyphenated number
        // both fail.
        Is("GEN1231 [E] Fax must be a valid number in the format 999-999-9999.", U.validateElectronicDelivery("F", "614-555-12"), U.validateElectronicDelivery("F", "6145551234"));
        // An empty fax gets both required messages, GEN1226 and then GEN01.
        Is("GEN1226 [E] Fax is required.,GEN01 [E] Fax is required.", U.validateElectronicDelivery("F", ""));
        Is("GEN1226 [E] Printer is required.", U.validateElectronicDelivery("P", ""));
        // The one-argument ValidateDate returns a bool and checks real calendar days: February 30
        // fails, and February 29 passes in the leap year 2024.
        Assert.False(U.ValidateDate("02/30/2024"));
        Assert.True(U.ValidateDate("02/29/2024"));
        // Each input sits at or inside its limit (2030, 999999999, 999.99, 11 inches, month 12,
        // 999) and yields no errors. Delivery type "X" gets no check at all.
        Assert.All(new[] { U.ValidateYear("2030"), U.Validate9DigitNumber("999999999", F), U.ValidateNumeric("12", F), U.ValidateString("abc", F),
            U.ValidateDecimal("999.99", F, 5, 2, "E"), U.ValidateAlphaNumericSpace("Main St 1", F), U.ValidatePhoneNbr(F, "614", "555", "1234"),
            U.ValidateFaxNbr(F, "614-555-1234"), U.ValidateDate(F, "12/31/2030"), U.ValidateDateTime(F, "01/02/2024 13:14:15"), U.ValidateFeetInch(F, "11"),
            U.ValidateMonth("12"), U.ValidateNDigitNumber("999", F, 3), U.validateZipCode("ON", "K1A 0B1", F), U.validateZipCode("OH", "43215", F),
            U.validateElectronicDelivery("F", "614-555-1234"), U.validateElectronicDelivery("X", ""), U.faxValidate("6145551234") }, r => Assert.Equal(0, r.size()));
    }

    [Fact]
    public void Dates_FuturePastCviewMonthsWeeksAndZones()
    {
        // Both dates are relative to today, formatted by StringUtil, so the future and past checks
        // do not depend on when the test runs.
        string tomorrow = StringUtil.DateToString(DateTime.Today.AddDays(1)), yesterday = StringUtil.DateToString(DateTime.Today.AddDays(-1));
        // An unparseable string is not treated as a past date.
        Assert.Equal((true, false, true, false, false), (U.isDateFuture(tomorrow), U.isDateFuture(yesterday), U.isPastDate(yesterday), U.isPastDate(tomorrow), U.isPastDate("bad")));
        // CVIEW dates must be yyyy-MM-dd with a two-digit month and a real day, so the non-leap
        // February 29 and the one-digit month both fail.
        Assert.Equal((true, false, false), (U.isValidCviewDate("2024-02-29"), U.isValidCviewDate("2023-02-29"), U.isValidCviewDate("2024-2-29")));
        Assert.False(U.isDateInRange("01/01/1899"));
        // A year-only string gives DateTime.MinValue instead of an exception.
        Assert.Equal(DateTime.MinValue, U.ConvertToDateTimeForDMSUrl("2024"));
        // The int and short overloads agree: February has 28 days in 2023 and 29 in 2024.
        Assert.Equal((28, 29, "December"), (U.getNoOfDaysForMonth(2, 2023), U.getNoOfDaysForMonth((short)2, (short)2024), U.getMonthDesc(12)));
        // The result is milliseconds since the Unix epoch: 25567 days × 86,400,000 ms =
        // 2208988800000.
        Assert.Equal(2208988800000L, U.GetEpochUTCDate(new DateTime(2040, 1, 1)));
        // May 1, 2024 is a Wednesday, so the Fridays fall on the 3rd, 10th and 17th, and the third
        // Friday is the 17th.
        Assert.Equal(new DateTime(2024, 5, 17), U.GetNthWeekofMonth(new DateTime(2024, 5, 1), 3, DayOfWeek.Friday));
        Assert.Equal((new DateTime(2024, 2, 1), new DateTime(2024, 2, 29)), (U.FirstDayOfMonthFromDateTime(2, 2024), U.LastDayOfMonthFromDateTime(2, 2024)));
        // en-US weeks start on Sunday, so Thursday the 9th maps back to Sunday the 5th, with the
        // time of day dropped.
        Assert.Equal(new DateTime(2024, 5, 5), U.GetFirstDayOfWeek(new DateTime(2024, 5, 9, 10, 0, 0), new CultureInfo("en-US")));
        // These IANA zone IDs must exist on the host. The five-second window absorbs the time
        // between the two clock reads.
        DateTime Now(string zone) => TimeZoneInfo.ConvertTime(DateTime.Now, TimeZoneInfo.FindSystemTimeZoneById(zone));
        Assert.InRange((U.getCanadianTime() - Now("America/Chicago")).TotalSeconds, -5, 5);
        Assert.InRange((U.getGeorgiaTime() - Now("America/New_York")).TotalSeconds, -5, 5);
    }

    [Fact]
    public void PhonesZipsNamesAndCodes()
    {
        // convertPhoneNo trims the input and hyphenates ten digits, and turns null into "". The
        // database form strips all punctuation.
        Assert.Equal(("614-555-1234", "", "", "6145551234"), (U.convertPhoneNo(" 6145551234 "), U.convertPhoneNo(null), U.convertPhoneNo2("000000"), U.convertPhoneNoForDatabase("(614) 555-1234")));
        // A ZIP code with fewer than five digits comes back unchanged. Spaces are removed from ZIP
        // and postal codes.
        Assert.Equal(("4321", "43215", "K1A0B1"), (U.convertZipCode("4321", "OH"), U.convertZipCode("43 215", "OH"), U.convertZipCodeForDatabase("K1A 0B1")));
        // Input is trimmed and upper-cased, a US state code maps to "US", and empty or null input
        // gives "".
        Assert.Equal(("MX", "US", "", ""), (U.getCountryCode(" mx "), U.getCountryCode("OH"), U.getCountryCode(""), U.getCountryCode(null)));
        // Only the hyphenated 3-3-4 digit form is valid; a bare ten-digit string fails.
        Assert.Equal(new[] { true, false, false, false, false }, new[] { "614-555-1234", "61a-555-1234", "614-5a5-1234", "614-555-123", "6145551234" }.Select(U.isValidPhoneNoOrFaxNo));
        // The last-name-first form joins all four parts with single spaces. The other form trims
        // the parts and skips null or empty ones.
        Assert.Equal(("Smith Mary Ann Jr", "Mary Smith"), (U.getIndividualCustomerNameStartedLastNM("Mary", "Smith", "Ann", "Jr"), U.getIndividualCustomerName(" Mary ", "Smith", null, "")));
        // Lower-case "c" still gives "B", and an unknown code falls back to "I".
        Assert.Equal(("B", "I", true, false, "Individual", "Business"), (U.getRegType("c"), U.getRegType("X"), U.isBussinesRegType("L"), U.isBussinesRegType("I"), U.DisplayCustomerTypeForGrid("I"), U.DisplayCustomerTypeForGrid("C")));
        // Prefixes 34 and 37 give AMEX, and 36 and 55 give MASTERCARD. 6011 and non-numeric input
        // give "".
        Assert.Equal(new[] { "AMEX", "AMEX", "MASTERCARD", "MASTERCARD", "", "" }, new[] { "3456", "3799", "3600", "5500", "6011", "x" }.Select(U.getCreditCardType));
        // getColor splits a four-letter code into halves, selected by "1" or "2". Codes that are
        // too short, or null, give "". Vehicle classes are matched regardless of case.
        Assert.Equal(("RD", "BL", "", "", "COM", "BUS", ""), (U.getColor("RDBL", "1"), U.getColor("RDBL", "2"), U.getColor("RD", "2"), U.getColor(null, "1"), U.getVehicleClass("tt"), U.getVehicleClass("BS"), U.getVehicleClass("SD")));
        // The category depends on the first two letters of the code; each of the second arguments
        // shown gives the same categories.
        Assert.Equal(new[] { "GROSS VEHICLE WEIGHT", "TERM", "BOOK TERM PERMIT", "VWA", "TRIP BOOK", "WESTERN REGIONAL PERMIT", "ANNUAL", "" },
            new[] { ("GV1", "F"), ("TM1", "E"), ("BT1", "F"), ("VW1", "E"), ("BS1", "E"), ("WR1", "F"), ("AN1", "E"), ("XX", "F") }.Select(p => U.getPermitCategory(p.Item1, p.Item2)));
        Assert.Equal(("AzureAd", "Okta", "Okta", ""), (U.getAuthenticationbyUserType("I"), U.getAuthenticationbyUserType("E"), U.getAuthenticationbyUserType("W"), U.getAuthenticationbyUserType("X")));
        // The view form prefixes "OH" and puts a hyphen before the last digit; whitespace input
        // gives "".
        Assert.Equal(("OH123456789-0", ""), (U.getIFTAAccountNumberForView("1234567890"), U.getIFTAAccountNumberForView(" ")));
        // Given "IRP ACCOUNT FOR dba", the result keeps "IRP", capitalizes "Account" and "For",
        // and upper-cases "dba" to "DBA".
        Assert.Equal("IRP Account For DBA", U.ChangeToProperCasing("IRP ACCOUNT FOR dba"));
        // Each slash and backslash becomes a space, which is why the name ends up with double
        // spaces.
        Assert.Equal(("Acme  Co  Ltd", true, true, false), (U.getCustomerNameForFileName("Acme/ Co\\ Ltd"), U.checkForFinancialLocationEnable("super"), U.checkForFinancialLocationEnable("COLL"), U.checkForFinancialLocationEnable("CLERK")));
    }

    [Fact]
    public void Xml_NodesSerializersAndCorrSqls()
    {
        var doc = new XmlDocument();
        doc.LoadXml("<a><b><c>x</c></b><d>y</d></a>");
        // findXmlNode searches nested elements, can also match on text ("y"), and returns null
        // when nothing matches.
        Assert.Equal(("c", "d", null), (U.findXmlNode(doc, "c").Name, U.findXmlNode(doc, "d", "y").Name, U.findXmlNode(doc, "e")));
        // The round trip keeps non-ASCII characters intact.
        var jur = U.DeSerializeObject(U.SerializeObject(new CdJurDto { Jur = "QC", JurName = "Permis spécial Québec" }), new CdJurDto());
        Assert.Equal(("QC", "Permis spécial Québec"), (jur.Jur, jur.JurName));
        Assert.Null(U.DeserializeCmvsSessionContext(" "));
        // Namespace declarations are removed from every element, nested ones included.
        Assert.Equal("<r><x>1</x></r>", U.cleanReqResponse("<r xmlns=\"urn:a\"><x xmlns:p=\"urn:b\">1</x></r>"));
        Assert.Equal("null", U.InvokeMethods(null));
        Assert.Contains("<JurName>Ohio</JurName>", U.InvokeMethods(new CdJurDto { JurName = "Ohio" }));
        // Each entry renders as "name-value#", and a null value leaves the value part empty.
        Assert.Equal("a-1#b-#", U.GiveStringOfParas(new Dictionary<string, object> { ["a"] = 1, ["b"] = null }));
        Directory.CreateDirectory(h.P("XML"));
        // DeserializeXML reads XML/CorrSQLs.xml under the host root, and the copy shipped with the
        // tests holds no queries.
        File.Copy(Path.Combine(AppContext.BaseDirectory, "XML", "CorrSQLs.xml"), h.P("XML/CorrSQLs.xml"), true);
        Assert.Empty(U.DeserializeXML().DbQuery);
        File.WriteAllText(h.P("XML/CorrSQLs.xml"), "<CorrSQLs><DbQuery Sequence='2'>SELECT 2</DbQuery><DbQuery Sequence='1'>SELECT 1</DbQuery></CorrSQLs>");
        List<DbQuery> queries = U.DeserializeXML().DbQuery;
        // CompareNumber orders the queries by their Sequence attribute, not by their order in the
        // document.
        queries.Sort(U.CompareNumber);
        Assert.Equal(new[] { "SELECT 1", "SELECT 2" }, queries.Select(q => q.Sql));
    }

    [Fact]
    public void Files_PathsDirectoriesDownloadsAndRequests()
    {
        // The user name is upper-cased and appended with an underscore. With no user there is no
        // suffix, and an extension already present is not added again.
        Assert.Equal(("Report_JDOE.pdf", "Report.pdf", "Report.pdf"), (U.getReportFileName("Report", ".pdf", "jdoe"), U.getReportFileName("Report", ".pdf", null), U.getReportFileName("Report.pdf", ".pdf", "")));
        // "~" maps to the host root.
        Assert.Equal(h.Root + "/XML/CorrSQLs.xml", U.getPhysicalPath("~/XML/CorrSQLs.xml"));
        var top = Directory.CreateDirectory(h.P("dirs"));
        // The pauses give each directory a distinct creation time, which getLatestDirectory relies
        // on.
        foreach (var d in new[] { "2023/Reports", "2024/reports", "2024/Other" }) { top.CreateSubdirectory(d); Thread.Sleep(30); }
        // The "Particular" variant matches the subdirectory name case-sensitively, so it finds
        // only 2023; the "Perticular" variant finds both years.
        Assert.Equal(new[] { "2023" }, U.getAllDirectoriesContainingParticularSubDirectory(top, "Reports").Select(d => d.Name));
        Assert.Equal(new[] { "2023", "2024" }, U.getAllDirectoriesContainingPerticularSubDirectory(top, "REPORTS").Select(d => d.Name).OrderBy(n => n));
        Assert.Equal("2024", U.getDirectoryByName(top, "2024").Name);
        Assert.Equal("2024", U.getLatestDirectory(top.GetDirectories().OrderBy(d => d.Name).ToArray()).Name);
        File.WriteAllText(h.P("r.txt"), "report body");
        // The response body is replaced with a MemoryStream so the written bytes can be read back.
        var ctx = h.Http(c => c.Response.Body = new MemoryStream());
        U.fileOpenSaveCancelDisplay(ctx.Response, h.P("r.txt"), "Renewal.txt");
        Assert.StartsWith("attachment; filename=Renewal.txt;", ctx.Response.Headers.ContentDisposition.ToString());
        Assert.Equal("report body", System.Text.Encoding.UTF8.GetString(((MemoryStream)ctx.Response.Body).ToArray()));
        File.WriteAllText(h.P("jur.json"), "{\"Jur\":\"OH\"}");
        Assert.Equal("OH", U.ReadJsonFile<CdJurDto>(h.P("jur.json")).Jur);
        // A missing file surfaces as a plain Exception.
        Assert.Throws<Exception>(() => U.ReadJsonFile<CdJurDto>(h.P("none.json")));
        // h.Http installs a new current context, and the form, query and scheme getters read from
        // it.
        h.Http(c => { c.Request.Scheme = "https"; c.Request.ContentType = "application/x-www-form-urlencoded"; c.Request.Form = new FormCollection(new() { ["acct"] = "9" }); });
        Assert.Equal(("9", null, null, "https://"), (U.getFormPostValue("acct"), U.getFormPostValue("x"), U.getQueryStringValue("x"), U.getUrlScheme()));
        // A fresh, empty context replaces the previous one, so the form value posted earlier is
        // gone.
        h.Http(c => { });
        Assert.Null(U.getFormPostValue("acct"));
    }

    [Fact]
    public void Copies_ClonesDerivedHighlightsAndMergedTables()
    {
        var jur = new CdJurDto { Jur = "OH", JurName = "Ohio" };
        var clone = (CdJurDto)U.MakeClone(jur);
        // The clone has equal values but is a different object.
        Assert.Equal(("OH", "Ohio", false), (clone.Jur, clone.JurName, ReferenceEquals(clone, jur)));
        Assert.Null(U.MakeClone(null, typeof(CdJurDto)));
        // The base properties are copied into a new derived-type instance.
        var web = U.BaseToDerived<SessionContext, Utility.Core.Util.WebSessionContext>(new SessionContext { Role = "CLERK", AccountNumber = 7 });
        Assert.Equal(("CLERK", 7), (web.Role, web.AccountNumber));
        // Called only to show it completes; the result is not checked.
        U.CompareModelsForHighlightFields(new CdJurDto { Jur = "A" }, new CdJurDto { Jur = "B" });
        // It returns the names of the properties that differ, here JurName (null against "x").
        Assert.Equal(new[] { "JurName" }, U.CompareModelsForHighlightFields(new CdJurDto { Jur = "A" }, new CdJurDto { Jur = "A", JurName = "x" }));
        DataTable T(string col, params object[] vals) { var t = new DataTable(); t.Columns.Add("Id", typeof(int)); t.Columns.Add(col); for (int i = 0; i < vals.Length; i++) t.Rows.Add(i, vals[i]); return t; }
        // The merged table keeps Id once and adds each table's extra column, row by row in order.
        DataTable merged = U.MergeTablesWithEqualRowsCount(new List<DataTable> { T("A", "a0", "a1"), T("B", "b0", "b1"), T("C", "c0", "c1") });
        Assert.Equal(new[] { "Id", "A", "B", "C" }, merged.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        Assert.Equal(new object[] { 1, "a1", "b1", "c1" }, merged.Rows[1].ItemArray);
        DataTable counts = U.ToDataTable(new List<DenominationVo> { new() { billCoin = "5" } });
        // billAmt becomes an int column, and a value that was never set turns into DBNull.
        Assert.Equal((typeof(int), DBNull.Value), (counts.Columns["billAmt"].DataType, counts.Rows[0]["billAmt"]));
    }

    [Fact]
    public void Waf_DecodeBranchesAndUnpackWithoutPackedFields()
    {
        // HTML entities are decoded after trimming, and "HEX_ZZ", which is not valid hex, is left
        // as it is. A null input gives "" and the bare "HEX_" prefix, respectively.
        Assert.Equal(("<b>", "HEX_ZZ", "", "HEX_"), (U.decodeUnsafeHtml(" &lt;b&gt; "), U.decodeUnsafeHtml("HEX_ZZ"), U.decodeUnsafeHtml(null), U.toWafSafeHex(null)));
        Assert.Equal(@"C:\users\fleet.txt é", U.DecodeEncodedNonAsciiCharacters(@"C:\users\fleet.txt \u00E9"));
        Assert.False(U.unpackWafFields(h.Http(c => { }).Request));
        var ctx = h.Http(c => { c.Request.ContentType = "application/x-www-form-urlencoded"; c.Request.Form = new FormCollection(new() { ["a"] = "1" }); });
        // With no packed fields present, unpack returns false and leaves the form untouched.
        Assert.False(U.unpackWafFields(ctx.Request));
        Assert.Equal("1", ctx.Request.Form["a"]);
    }

    [Fact]
    public void Units_UsAndCanadianLengthsWeightsAndSorting()
    {
        // 24 inches gives 2 feet, and zero inches shows as "".
        U.ConvertSmallLengthUnitToBigLengthUnit(24, out string ft, out string inch);
        // 150 inches is 12 feet 6 inches, and each part carries its unit mark and a trailing
        // space.
        U.getLengthStringFromTotalLength(150, out string lf, out string li);
        // Zero length shows the placeholder "L' L\"".
        U.getSmallLengthUnitToBigLengthUnit(0, out string zero);
        Assert.Equal(("2", "", "12' ", "6\" ", "L' L\"", 12.5m), (ft, inch, lf, li, zero, U.getTotalFeetOrMtrFromFeetInchOrMtrCm("12", "6")));
        // One metre gives 39 whole inches, 100 inches gives 2.54 m, 454 kg gives 1000 lb, and 2 MB
        // gives 2 × 1048576 bytes.
        Assert.Equal((39, 2.54m, 1000, 2097152L), (U.getInchFromMetre(1), U.getMetreFromInch(100), U.getPoundFromKg(454), U.convertMegabytetoBytes(2)));
        // 11, 12, 13, 111, 112 and 113 take "th", while 101 takes "st". DigitToWord("12") gives
        // "".
        Assert.Equal(new[] { "st", "rd", "th", "th", "st", "nd", "rd", "st", "st", "th", "th", "th", "" }, new[] { 1, 3, 4, 11, 21, 22, 23, 31, 101, 111, 112, 113 }.Select(U.getOrdinalNumberSuffix).Append(U.DigitToWord("12")));
        string suffix = null, number = null; int sp = 0, np = 0;
        // Splits the letter prefix from the digits and reports the start position of each: 0 and
        // 3.
        U.getSuffix("ABC123", ref suffix, ref sp, ref number, ref np);
        Assert.Equal(("ABC", 0, "123", 3), (suffix, sp, number, np));
        Assert.Equal(new[] { "#a3e1d4", "#dedede" }, U.UniqColorList(2));
        // The twelve colours must be distinct "#rrggbb" strings, with or without the flag.
        Assert.All(new[] { U.UniqColorList(12), U.UniqColorList(12, true) }, l => Assert.Equal(12, l.Distinct().Count(c => c.Length == 7 && c[0] == '#')));
        Assert.Equal(8, U.UniqColorList(8, true).Distinct().Count());
        var jurs = new List<WeightDto> { new() { Juris = "ON" }, new() { Juris = "TX" }, new() { Juris = "OH" }, new() { Juris = "AL" }, new() { Juris = "AB" } };
        jurs.Sort(U.SortByJuris);
        // The resulting order is OH first, then AL and TX, then AB and ON.
        Assert.Equal(new[] { "OH", "AL", "TX", "AB", "ON" }, jurs.Select(j => j.Juris));
        // Compares by AccountNo, and a null second argument gives 1.
        Assert.Equal((-1, 1), (U.CompareNumber(new ActivityLogDto { AccountNo = 1 }, new ActivityLogDto { AccountNo = 2 }), U.CompareNumber(new ActivityLogDto(), null)));
        try
        {
            // Building a Host with BaseJuris ON changes the shared settings that U reads, so
            // lengths switch to the metric form until the finally block restores them.
            new Host("BaseJuris", "ON");
            U.ConvertSmallLengthUnitToBigLengthUnit(-5, out ft, out inch);
            U.getLengthStringFromTotalLength(12.5m, out lf, out li);
            U.getLengthStringFromTotalLength(-1, out string neg, out _);
            U.getSmallLengthUnitToBigLengthUnit(12.5m, out string metres);
            // In this mode, -5 gives "-1" and "0", 12.5 shows as "12.5m" with an empty second
            // part, and a negative total shows as "L".
            Assert.Equal(("-1", "0", "12.5m", "", "L", "12.5m", 3.5m), (ft, inch, lf, li, neg, metres, U.getTotalInchOrMtrFromFeetInchOrMtrCm("3.5", "")));
        }
        finally { Constants.UtilSettings = h.Sp.GetRequiredService<IUtilSettings>(); }
    }

    [Fact]
    public void Plumbing_ThemeVisibilityBindingTlsAndTxnAreas()
    {
        // Spaces are removed from the theme preference, and a null session gives "DefaultTheme".
        Assert.Equal(("DarkBlue", "DefaultTheme"), (U.getThemeFolderFromSessionContext(new SessionContext { UserThemePref = " Dark Blue " }), U.getThemeFolderFromSessionContext(null)));
        // A property missing from the map counts as visible.
        Assert.Equal((false, true), (U.IsVisibleProperty(new Dictionary<string, bool> { ["a"] = false }, "a"), U.IsVisibleProperty(new(), "a")));
        U.GetWSHttpBinding("http://svc.example/api", out var address, out var binding);
        // A plain http address gets no security mode and a five-minute close timeout; https gets
        // transport security and a two-minute send timeout.
        Assert.Equal((SecurityMode.None, TimeSpan.FromMinutes(5)), (binding.Security.Mode, binding.CloseTimeout));
        U.GetWSHttpBinding("https://svc.example/api", out _, out binding);
        Assert.Equal((SecurityMode.Transport, TimeSpan.FromMinutes(2)), (binding.Security.Mode, binding.SendTimeout));
        var factory = new BasicHttpBinding().BuildChannelFactory<System.ServiceModel.Channels.IRequestChannel>();
        factory.Open();
        // The factory must be opened first so that closing it moves it to Closed.
        U.closeWebServiceClient(factory);
        Assert.Equal(CommunicationState.Closed, factory.State);
        // Resetting first keeps the assertion independent of any earlier change to the
        // process-wide protocol setting.
        ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
        U.ApplyTLS1Configuration();
        Assert.Equal(SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13, ServicePointManager.SecurityProtocol);
        U.ApplyTLSConfiguration(false);
        Assert.False(ServicePointManager.Expect100Continue);
        U.BypassCertificateError();
        // After the call, the callback accepts a certificate even when all its arguments are null.
        Assert.True(ServicePointManager.ServerCertificateValidationCallback(null, null, null, System.Net.Security.SslPolicyErrors.None));
        var exp = new DateTime(2024, 12, 31);
        // Fleet and supplement numbers are zero-padded to three digits, and the expiry date is
        // written as MM/dd/yyyy.
        Assert.Equal("IRP;AC#:5;FL#:001;FLEXPYR#:12/31/2024;SUPP#:002;VEHID#:3;REGID#:4;VIN#:V", U.GetProgramTxnArea("IRP", "VEH_STATUS", 5, 1, exp, 2, 3, 4, "V"));
        // An address the proxy rules do not match comes back unchanged.
        Assert.Equal("http://other.local/x", U.GetProxyUrl("http://other.local/x"));
        Assert.Equal("E", (string)Newtonsoft.Json.Linq.JObject.Parse(U.getApplicationPreferencesJsonString(new SessionContext { UserLanguagePref = "E" }))["UserCulture"]);
    }
}
