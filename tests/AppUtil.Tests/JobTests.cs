/*
 * Runs one quick check per AppUtil area against the shared default Host, from dropdowns, errors,
 * validators, dates and formatting through files, passwords, PDFs, reports, menus, WAF field
 * packing, units and preferences. Expected values follow the host's default settings, such as base
 * jurisdiction OH and years 2000 to 2030. Menus builds the small tab tree the menu tests use.
 */
namespace AppUtil.Tests;

public class JobTests
{
    readonly Host h = Host.Default;
    Utility.Core.Util.AppUtil U => h.U;

    [Fact]
    public void A1_DropdownLists()
    {
        // Trailing spaces in codes and names are expected to be trimmed, and true asks for a
        // leading blank item.
        var permits = U.fillDropdownPermitTypeList(new List<CdPermitTypesDto> { new() { PermitCd = "AN01 ", PermitName = "Annual", PermitNameFr = "Annuel " } }, true, new SessionContext { UserLanguagePref = "F" });
        Assert.Equal(new[] { ("", ""), ("ANNUEL - Annuel", "AN01") }, permits.Select(i => (i.Text, i.Value)));
        // Each item reads "code - name"; the code passed last is marked selected, and false adds
        // no blank item.
        var codes = U.getSelectListItemsWithCode(new Dictionary<string, string> { ["OH"] = "Ohio", ["ON"] = "Ontario" }, false, "ON");
        Assert.Equal(new[] { ("OH - Ohio", "OH", false), ("ON - Ontario", "ON", true) }, codes.Select(i => (i.Text, i.Value, i.Selected)));
    }

    [Fact]
    public void A2_ErrorsAndMessages()
    {
        var all = new AppErrors();
        all.addAppError(new AppError("E1", "E", "error"));
        all.addAppError(new AppError("O1", "O", "override"));
        all.addAppError(new AppError("W1", "W", "warn"));
        // Entries are sorted by type: E as errors, O as overridable and W as messages.
        Assert.Equal("E1 [E] error", U.extractErrors(all).ToString());
        Assert.Equal("O1 [O] override", U.extractOverridableErrors(all).ToString());
        Assert.Equal("W1 [W] warn", U.extractMessages(all).ToString());
        // The non-overridable list keeps E and W entries as li items, drops O, and gives the
        // second entry a leading space.
        Assert.Equal("<li>E1 [E] error</li><li> W1 [W] warn</li>", U.extractStringNonOverridable(all));
        Assert.Equal("E1 [E] error,O1 [O] override,W1 [W] warn", U.extractStringWithComma(all));
    }

    [Fact]
    public void A3_FieldValidators()
    {
        Assert.Equal(0, U.ValidateYear("2024").size());
        // The bounds 2000 and 2030 come from MinYear and MaxYear, and the field name fills the
        // message.
        Assert.Equal("GEN1225 [E] Model Year must be between 2000 and 2030.", U.ValidateYear("1995", "Model Year").ToString());
        var clock = System.Diagnostics.Stopwatch.StartNew();
        Assert.Equal(0, U.ValidateEmailId("E-mail", "jane.doe@example.com").size());
        // E-mail validation of a valid address must finish within three seconds.
        Assert.True(clock.ElapsedMilliseconds < 3000);
        Assert.Equal("IRPPAY02 [E] E-mail is not a valid e-mail address.", U.ValidateEmailId("E-mail", "jane.doe.example.com").ToString());
    }

    [Fact]
    public void A4_DatesAndClocks()
    {
        Assert.True(U.isDateInRange("02/29/2024"));
        // A leap day passes and a 30th of February fails.
        Assert.False(U.isDateInRange("02/30/2024"));
        // The digits are read in pairs as day and month, then a four-digit year, then hour, minute
        // and second.
        Assert.Equal(new DateTime(2024, 3, 15, 10, 11, 12), U.ConvertToDateTimeForDMSUrl("15032024101112"));
        // One day after the epoch is 86,400,000 milliseconds.
        Assert.Equal(86_400_000L, U.GetEpochUTCDate(new DateTime(1970, 1, 2)));
        var chicago = TimeZoneInfo.ConvertTime(DateTime.Now, TimeZoneInfo.FindSystemTimeZoneById("America/Chicago"));
        // Compared with Central time now, allowing five seconds either way.
        Assert.InRange((U.getTimeAccordingToTimeZone() - chicago).TotalSeconds, -5, 5);
    }

    [Fact]
    public void A5_PhonesZipsCountriesNamesCodes()
    {
        Assert.Equal("(614) 555-1234", U.convertPhoneNo2("6145551234"));
        // Formatting depends on the jurisdiction: ON gets a space after three characters, and OH
        // gets a hyphen after five digits.
        Assert.Equal("K1A 0B1", U.convertZipCode("K1A0B1", "ON"));
        Assert.Equal("43215-1234", U.convertZipCode("432151234", "OH"));
        // Output order is first, middle, last, suffix, although the arguments come first, last,
        // middle, suffix.
        Assert.Equal("Mary Ann Smith Jr", U.getIndividualCustomerName("Mary", "Smith", "Ann", "Jr"));
        Assert.Equal("614 - 555 - 1234", U.phoneToString("6145551234"));
    }

    [Fact]
    public void A6_XmlAndJson()
    {
        var ctx = new SessionContext { Role = "CLERK", AccountNumber = 42, UserLanguagePref = "F" };
        // Role, account number and language must survive the XML round trip.
        var back = U.DeserializeCmvsSessionContext(U.SerializeObject(ctx));
        Assert.Equal(("CLERK", 42, "F"), (back.Role, back.AccountNumber, back.UserLanguagePref));
        var json = U.JsonDeSerializeObject<CdJurDto>(U.JsonSerializeObject(new CdJurDto { Jur = "OH", JurName = "Ohio" }));
        Assert.Equal("Ohio", json.JurName);
        var doc = new XmlDocument();
        doc.LoadXml("<a><b><c k='1'>x</c><c k='2'>y</c></b></a>");
        // Finds the c element whose k attribute is 2, searching nested levels.
        Assert.Equal("y", U.findXmlNode(doc, "c", "k", "2").InnerText);
    }

    [Fact]
    public void A7_FilesPathsZipsRequestValues()
    {
        // The user id's part before @ is upper-cased and added before the extension.
        Assert.Equal("Renewal_JDOE.pdf", U.getReportFileName("Renewal.pdf", ".pdf", "jdoe@example.com"));
        Assert.Equal(Path.Combine(h.Root, "XML", "CorrSQLs.xml"), U.getServerMapPathForAsync("~/XML/CorrSQLs.xml"));
        File.WriteAllText(h.P("a7.txt"), "hello");
        string zip = h.P("a7.zip");
        U.AddFileToZip(zip, h.P("a7.txt"));
        using (var z = ZipFile.OpenRead(zip)) Assert.Equal("hello", new StreamReader(z.GetEntry("a7.txt").Open()).ReadToEnd());
        // The value is read from the accessor's current context, which Http installs.
        h.Http(c => c.Request.QueryString = new QueryString("?acct=123"));
        Assert.Equal("123", U.getQueryStringValue("acct"));
    }

    [Fact]
    public void A8_CopiesAndTables()
    {
        var copy = (VehicleFeeDto)U.MakeClone(new MileageDto { Jur = "OH" }, typeof(VehicleFeeDto));
        Assert.Equal("OH", copy.Jur);
        // Only the property that differs, here only by letter case, is reported.
        Assert.Equal(new[] { "JurName" }, U.CompareModelsForHighlightFields(new CdJurDto { Jur = "OH", JurName = "Ohio" }, new CdJurDto { Jur = "OH", JurName = "OHIO" }));
        DataTable t = U.ToDataTable(new List<CdJurDto> { new() { Jur = "OH", JurName = "Ohio" } });
        Assert.Equal("Ohio", t.Rows[0]["JurName"]);
    }

    [Fact]
    public void A9_Passwords()
    {
        var when = new DateTime(2024, 5, 1, 8, 30, 0);
        Assert.Equal("secret", U.getPasswordDecrypted(U.getPasswordEncrypted("secret", when), when));
        Environment.SetEnvironmentVariable("QACELTICENC", "key-of-qa");
        var y = new Host("PasswordEncryptionPhase", "Y");
        string enc = y.U.getPasswordEncrypted("secret", when, "QA");
        // Under phase Y the output must differ from plain Base64, and decrypting with the same
        // time and QA environment returns the input.
        Assert.NotEqual(Convert.ToBase64String("secret"u8.ToArray()), enc);
        Assert.Equal("secret", y.U.getPasswordDecrypted(enc, when, "QA"));
        // The expected shape is 8 characters from letters and digits 2 to 9, a colon, then a
        // 16-byte Base64 salt (22 characters plus ==).
        Assert.Matches("^[a-zA-Z2-9]{8}:[A-Za-z0-9+/]{22}==$", U.saltingRegCode());
    }

    [Fact]
    public void A10_PdfFiles()
    {
        string src = h.Pdf("a10.pdf", PageSize.Letter, PageSize.A4.Rotate(), PageSize.Legal);
        // Pages 2 to 3 of the three-page source give 2 pages.
        U.ExtractPages(src, h.P("a10x.pdf"), 2, 3);
        Assert.Equal(2, Host.Pages(h.P("a10x.pdf")));
        // Without a limit, one output file holds 3 + 2 = 5 pages.
        var merged = U.mergeMultiplePdfFiles(new List<string> { src, h.P("a10x.pdf") }, h.Root + "/out10/", "all.pdf");
        Assert.Equal(new[] { h.Root + "/out10/all.pdf" }, merged);
        Assert.Equal(5, Host.Pages(merged[0]));
        Assert.Equal(0, U.IsPasswordProtected(merged[0]).size());
        U.protectPdfFile(merged[0]);
        Assert.Equal("GEN6011 [E] The PDF file is password protected and cannot be used.", U.IsPasswordProtected(merged[0]).ToString());
    }

    [Fact]
    public void A11_ReportsAndBarcodes()
    {
        var ds = new DataSet();
        ds.Tables.Add(U.ToDataTable(new List<CdJurDto> { new() { Jur = "OH", JurName = "Ohio" } }));
        // First flag true selects the Irp template, seen as IrpCab in the output.
        Assert.False(U.reportLoadAndExportToDisk(true, false, "Common.rpt", ds, "IrpCab.rpt", "CmvCab.rpt", h.P("a11.pdf"), true, printerName: "P1"));
        Assert.Contains("IrpCab", System.Text.Encoding.ASCII.GetString(new iTextSharp.text.pdf.PdfReader(h.P("a11.pdf")).GetPageContent(1)));
        string png = U.generateBarcode("ACCOUNT 123", h.P("a11.png"), 300, 0, 0, 0);
        // Checks the first four bytes, the PNG file signature.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(png).Take(4));
        string merged = U.mergePdfFiles(new List<string> { h.P("a11.pdf"), h.P("a11.pdf") }, h.P("m11"), "m.pdf", true);
        Assert.Equal(2, Host.Pages(merged));
    }

    [Fact]
    public void A12_Menus()
    {
        var map = new CelticMap { [Constants.MAP_MENU] = Menus.Role() };
        string xml = U.generateMenuByRole(map, "E");
        var menu = System.Xml.Linq.XElement.Parse(xml).Element("Menu");
        Assert.Equal("Registration", menu.Attribute("Text").Value);
        // An empty tab id with true returns the top menu's children as menus, New Account first,
        // with Fleet as its item.
        var gen = U.getGenMenuFromXmlMenu(menu.ToString(), true, "");
        Assert.Equal(("New Account", "/IRPNEW", "IRPNEW", "11"), (gen.Menus[0].Text, gen.Menus[0].Function_Url, gen.Menus[0].Target, gen.Menus[0].TabId));
        Assert.Equal("Fleet", gen.Menus[0].MenuItems[0].Text);
    }

    [Fact]
    public void A13_WafSafeFieldsAndHtml()
    {
        string hex = U.toWafSafeHex("<b>Café</b>");
        // HEX_ is followed by the upper-case hex of the text's bytes: < is 3C, b is 62 and > is
        // 3E.
        Assert.StartsWith("HEX_3C623E", hex);
        Assert.Equal("<b>Café</b>", U.decodeUnsafeHtml(hex));
        Assert.Equal("Caf\\u00e9", U.EncodeNonAsciiCharacters("Café"));
        Assert.Equal("Café", U.DecodeEncodedNonAsciiCharacters("Caf\\u00e9"));
        // The form holds a=0 plus a packed field carrying a=1 and b=<x>.
        var ctx = h.Http(c => { c.Request.ContentType = "application/x-www-form-urlencoded"; c.Request.Form = new FormCollection(new() { ["a"] = "0", ["__WafPacked"] = U.toWafSafeHex("a=1&b=<x>") }); });
        // Unpacking adds to existing values rather than replacing them, so a holds 0 then 1, and
        // the packed field is removed.
        Assert.True(U.unpackWafFields(ctx.Request));
        Assert.Equal(new[] { "0", "1" }, ctx.Request.Form["a"].ToArray());
        Assert.Equal("<x>", ctx.Request.Form["b"]);
        Assert.False(ctx.Request.Form.ContainsKey("__WafPacked"));
    }

    [Fact]
    public void A14_UnitsAndNumbers()
    {
        // 150 inches is 12 feet (144 inches) plus 6 inches.
        U.getSmallLengthUnitToBigLengthUnit(150, out string length);
        Assert.Equal("12' 6\"", length);
        Assert.Equal(150m, U.getTotalInchOrMtrFromFeetInchOrMtrCm("12", "6"));
        // 1000 pounds is expected as 454 whole kilograms.
        Assert.Equal(454, U.getKgFromPound(1000));
        Assert.Equal("Seven", U.DigitToWord("7"));
        Assert.Equal("nd", U.getOrdinalNumberSuffix(2));
        // Five distinct values, each at least 1 and below 10.
        Assert.Equal(5, U.getRandomNumberList(1, 10, 5).Distinct().Count(n => n >= 1 && n < 10));
    }

    [Fact]
    public void A15_PreferencesAndWebServicePlumbing()
    {
        string json = U.getApplicationPreferencesJsonString(new SessionContext { UserLanguagePref = "F" });
        var prefs = Newtonsoft.Json.Linq.JObject.Parse(json);
        // The French preference gives a day-first date format, and BaseJur comes from the OH
        // setting.
        Assert.Equal(("dd/MM/yyyy", "OH", "US", "F"), ((string)prefs["DateFormatWaterMark"], (string)prefs["BaseJur"], (string)prefs["CountryCode"], (string)prefs["UserCulture"]));
        // The proxy setting lists source prefixes separated by semicolons, then a comma and the
        // replacement; here the second source is swapped for the replacement.
        Assert.Equal("https://proxy.example/api", U.GetProxyUrl("http://test.local/api"));
        // Masking keeps the first character of the local part and of the domain name, stars the
        // rest (7 and 6 stars here), and keeps .com.
        Assert.Equal("j*******@e******.com", U.GetMaskEmailAddress("john.doe@example.com"));
    }
}

static class Menus
{
    /// <summary>
    /// Level is 1 at parent 0 and 2 otherwise, so deeper tabs such as 111 also read as level 2. The
    /// French name is the name plus " (fr)", and no function is attached when fn is null.
    /// </summary>
    public static MenuListVo Tab(int id, int parent, string name, string fn = null, string disabled = "N", params MenuListVo[] subs) =>
        new() { TabId = id, TabParent = parent, TabLevel = parent == 0 ? 1 : 2, TabName = name, TabNamef = name + " (fr)", TabDesc = name + " tab", TabDisabledF = disabled,
                FunctionDto = fn == null ? null : new FunctionDto { FunctionTxt = fn, FunctionUrl = "/" + fn }, MenuList = subs.ToList() };

    /// <summary>A role's menu: Registration (1) > New Account (11) > Fleet (111); Audit (2) disabled.</summary>
    public static List<MenuListVo> Role() => new()
    {
        Tab(1, 0, "Registration", null, "N", Tab(11, 1, "New Account", "IRPNEW", "N", Tab(111, 11, "Fleet", "FLEET"))),
        Tab(2, 0, "Audit", "AUDIT", "Y"),
    };
}
