/*
 * Checks AppUtil's file rules through the shared default Host: PDF page extraction and
 * size-limited merging, page-number placement, password detection, password encryption phases,
 * report template choice, barcodes, zip forms and role menus. Each test writes files under the
 * host's temp root, then reads them back with iTextSharp, NPOI or System.IO.Compression. The host,
 * static settings and environment variables are shared between tests.
 */
using NPOI.OpenXml4Net.OPC;

namespace AppUtil.Tests;

public class FileRuleTests
{
    readonly Host h = Host.Default;
    Utility.Core.Util.AppUtil U => h.U;

    /// <summary>
    /// Returns each page's size as "WxH" in points with rotation applied, so a rotated A4 page
    /// reads 842x595; the reader is closed even if reading throws.
    /// </summary>
    static string[] Sizes(string pdf)
    {
        var r = new PdfReader(pdf);
        try { return Enumerable.Range(1, r.NumberOfPages).Select(i => r.GetPageSizeWithRotation(i)).Select(s => $"{s.Width}x{s.Height}").ToArray(); }
        finally { r.Close(); }
    }

    [Fact]
    public void ExtractPages_EachPageKeepsItsOwnSize()
    {
        string src = h.Pdf("sizes.pdf", PageSize.Letter, PageSize.A4.Rotate(), PageSize.Legal);
        // An end page past the last one (9 of 3) is expected to stop at the last page rather than
        // fail.
        U.ExtractPages(src, h.P("sizes-all.pdf"), 1, 9);
        Assert.Equal(new[] { "612x792", "842x595", "612x1008" }, Sizes(h.P("sizes-all.pdf")));
        U.ExtractPages(src, h.P("sizes-2.pdf"), 2, 2);
        Assert.Equal(new[] { "842x595" }, Sizes(h.P("sizes-2.pdf")));
    }

    [Fact]
    public void Merge_SplitsBySizeAtFileAndGroupBoundaries()
    {
        string a = h.Pdf("ma.pdf", PageSize.Letter, PageSize.Letter), b = h.Pdf("mb.pdf", PageSize.Letter), c = h.Pdf("mc.pdf", PageSize.A4);
        string dir = h.Root + "/split/";
        // The blank entry is expected to be skipped. With a 100-byte limit every file overflows,
        // yet no file is split, so a's two pages stay together while b and c get files suffixed _2
        // and _3.
        var files = U.mergeMultiplePdfFiles(new List<string> { a, "", b, c }, dir, "s.pdf", 100);
        Assert.Equal(new[] { dir + "s.pdf", dir + "s_2.pdf", dir + "s_3.pdf" }, files);
        Assert.Equal(new[] { 2, 1, 1 }, files.Select(Host.Pages));
        // Pairs sharing a key form a group kept in one output: group 1 (b, a) gives 3 pages and
        // group 2 (c, b) gives 2.
        files = U.mergeMultiplePdfFiles(new List<KeyValuePair<int, string>> { new(1, b), new(1, a), new(2, c), new(2, b) }, dir, "k.pdf", (int)new FileInfo(b).Length);
        Assert.Equal(new[] { "k.pdf", "k_2.pdf" }, files.Select(Path.GetFileName));
        Assert.Equal(new[] { 3, 2 }, files.Select(Host.Pages));
        string c3 = h.Pdf("mc3.pdf", PageSize.Letter, PageSize.Letter, PageSize.Letter);
        // With the limit at c3's size, all three groups (six pages) are expected in one file.
        files = U.mergeMultiplePdfFiles(new List<KeyValuePair<int, string>> { new(1, b), new(1, b), new(2, b), new(3, c3) }, dir, "n.pdf", (int)new FileInfo(c3).Length);
        Assert.Equal(new[] { 6 }, files.Select(Host.Pages));
        // Inner lists act as groups: {a, b} stays whole at 3 pages, and {c} follows with 1.
        files = U.mergeMultiplePdfFiles(new List<List<string>> { new() { a, b }, new() { c } }, dir, "g.pdf", 100);
        Assert.Equal(new[] { 3, 1 }, files.Select(Host.Pages));
        files = U.mergeMultiplePdfFiles(new List<List<string>> { new() { a, b }, new() { c } }, dir, "one.pdf");
        Assert.Equal(new[] { 4 }, files.Select(Host.Pages));
    }

    [Fact]
    public void PageAlignmentAndProtectionDetection()
    {
        // On the 595-wide A4 page the right margin is 40 and the bottom margin 50, so the expected
        // point is 595 - 25 - 40 = 530 across and 50 - 5 = 45 up.
        var at = U.GetPageAlignment("Page 1 of 2", new Document(PageSize.A4, 36, 40, 36, 50));
        Assert.Equal((595 - 25 - 40f, 50 - 5f), (at.X, at.Y));
        File.WriteAllText(h.P("note.txt"), "not a pdf");
        File.WriteAllText(h.P("broken.pdf"), "not a pdf");
        // The same text passes when named .txt but yields a read error when named .pdf.
        Assert.Equal(0, U.IsPasswordProtected(h.P("note.txt")).size());
        Assert.StartsWith("EXTSRVC003 [E] The file could not be read: ", U.IsPasswordProtected(h.P("broken.pdf")).ToString());
        // The protected file must report exactly one error and keep its Letter and Legal page
        // sizes.
        string pdf = U.protectPdfFile(h.Pdf("prot.pdf", PageSize.Letter, PageSize.Legal));
        Assert.Equal(1, U.IsPasswordProtected(pdf).size());
        Assert.Equal(new[] { "612x792", "612x1008" }, Sizes(pdf));
    }

    [Fact]
    public void Passwords_PhaseNIsBase64_PhaseYMatchesTheDataLayer()
    {
        var when = new DateTime(2024, 5, 1, 8, 30, 15);
        // Under the default phase N, encryption is expected to give the input's Base64 form, and a
        // blank or non-Base64 value decrypts to an empty string.
        Assert.Equal(("c2VjcmV0", "", ""), (U.getPasswordEncrypted("secret", when), U.getPasswordDecrypted(" ", when), U.getPasswordDecrypted("%%%", when)));
        // Environment variables are process-wide, so these PROD and DEVT values stay set for later
        // tests.
        Environment.SetEnvironmentVariable("PRODCELTICENC", "prod-secret");
        Environment.SetEnvironmentVariable("DEVTCELTICENC", "devt-secret");
        var y = new Host("PasswordEncryptionPhase", "y");
        string enc = y.U.getPasswordEncrypted("pässword", when, "PROD");
        // GenUtil keeps its own settings, so its phase is switched separately before checking that
        // it decrypts AppUtil's output.
        GenUtil.IrpSettings.PasswordEncryptionPhase = "Y";
        Assert.Equal("pässword", GenUtil.Util.AppUtil.getPasswordDecrypted(enc, when, "PROD"));
        // The timestamp counts to the second: one second later, decryption no longer returns the
        // input.
        Assert.NotEqual("pässword", GenUtil.Util.AppUtil.getPasswordDecrypted(enc, when.AddSeconds(1), "PROD"));
        // An empty environment name in place of PROD is expected not to return the input.
        Assert.NotEqual("pässword", y.U.getPasswordDecrypted(enc, when, ""));
        Assert.Equal("devt", y.U.getPasswordDecrypted(y.U.getPasswordEncrypted("devt", when), when));
        // Twenty draws, each 8 characters long and built only from Constants.allowedCharacters.
        Assert.All(Enumerable.Range(0, 20).Select(_ => U.getRandomPassword()), p => Assert.True(p.Length == 8 && p.All(Constants.allowedCharacters.Contains)));
        Assert.Equal(16, Convert.FromBase64String(U.GenerateSalt()).Length);
        Assert.StartsWith("abc:", U.SaltedPassword("abc"));
    }

    [Fact]
    public void Reports_TemplateChoiceExcelAndAddressBarcodes()
    {
        var ds = new DataSet();
        ds.Tables.Add(U.ToDataTable(new List<CdJurDto> { new() { Jur = "OH", JurName = "Ohio" } }));
        var sub = new DataSet();
        sub.Tables.Add(U.ToDataTable(new List<CdLocationDto> { new() { LocId = "01", LocName = "Main" } }));
        string Content(string f) { var r = new PdfReader(f); try { return System.Text.Encoding.ASCII.GetString(r.GetPageContent(1)); } finally { r.Close(); } }
        // Template choice as the tests expect it: first flag false and second true picks the Cmv
        // template (CmvCab), both false pick the common one, and first true picks the Irp one.
        Assert.False(U.reportLoadAndExportToDisk(false, true, "Common.rpt", ds, "Irp.rpt", "CmvCab.rpt", h.P("cmv.pdf")));
        Assert.Contains("CmvCab", Content(h.P("cmv.pdf")));
        // The sub dataset's row (Main) is expected on the common template's page.
        U.reportLoadAndExportToDisk(false, false, "CommonLetter.rpt", ds, "Irp.rpt", "Cmv.rpt", h.P("common.pdf"), subDataSet: sub);
        Assert.Contains("CommonLetter", Content(h.P("common.pdf")));
        Assert.Contains("Main", Content(h.P("common.pdf")));
        // For Excel, the main dataset is expected on sheet 1 and the sub dataset on sheet 2, each
        // value at row index 1, cell index 1.
        U.reportLoadAndExportToDisk(true, false, "", ds, "Irp.rpt", "", h.P("r.xlsx"), false, GenOutbound.Standard.service.ExportFormatType.Excel, sub);
        using (var wb = new NPOI.XSSF.UserModel.XSSFWorkbook(h.P("r.xlsx")))
            Assert.Equal(("Ohio", "Main"), (wb.GetSheetAt(0).GetRow(1).GetCell(1).StringCellValue, wb.GetSheetAt(1).GetRow(1).GetCell(1).StringCellValue));
        // A US ZIP+4 code yields the path of a PNG in the given folder.
        string zip = U.generateAddressBarcode("OH", "43215-1234", h.P("bars"), "zip.png");
        Assert.Equal(h.P("bars/zip.png"), zip);
        // A Canadian postal code or an empty ZIP yields an empty string instead of a path.
        Assert.Equal(("", ""), (U.generateAddressBarcode("ON", "K1A 0B1", h.P("bars"), "ca.png"), U.generateAddressBarcode("OH", "", h.P("bars"), "none.png")));
    }

    [Fact]
    public void Zip_PackageAndListFormsHoldTheBytes()
    {
        File.WriteAllText(h.P("z1.txt"), "one");
        File.WriteAllText(h.P("z 2.txt"), "two");
        string pkg = h.P("pkg.zip");
        OPCPackage p = OPCPackage.Create(pkg);
        // In the package form, the space in the file name becomes an underscore in the entry name.
        U.AddFileToZip(p, h.P("z 2.txt"));
        p.Close();
        using (var z = ZipFile.OpenRead(pkg)) Assert.Equal("two", new StreamReader(z.GetEntry("z_2.txt").Open()).ReadToEnd());
        // The missing file is expected to raise FileNotFoundException before the null package is
        // used.
        Assert.Throws<FileNotFoundException>(() => U.AddFileToZip((OPCPackage)null, h.P("missing.txt")));
        // The path-and-list form keeps names as given, space included, in list order.
        U.AddFileToZip(h.P("list.zip"), new List<string> { h.P("z1.txt"), h.P("z 2.txt") });
        using (var z = ZipFile.OpenRead(h.P("list.zip"))) Assert.Equal(new[] { "z1.txt", "z 2.txt" }, z.Entries.Select(e => e.FullName));
    }

    [Fact]
    public void Menus_FrenchTextDisabledTabsParentsAndSearch()
    {
        // With language F, top menus are expected to use the French name, and the disabled Audit
        // tab (flag Y) is left out.
        string xml = U.generateMenuByRole(new CelticMap { [Constants.MAP_MENU] = Menus.Role() }, "F");
        var root = System.Xml.Linq.XElement.Parse(xml);
        Assert.Equal(new[] { "Registration (fr)" }, root.Elements("Menu").Select(m => m.Attribute("Text").Value));
        var sub = root.Element("Menu").Element("SubMenu");
        Assert.Equal(("New Account", "IRPNEW", "/IRPNEW", "Fleet (fr)"), (sub.Attribute("En_Text").Value, sub.Attribute("Target").Value, sub.Attribute("Function_Url").Value, sub.Element("SubMenu").Attribute("Text").Value));
        string menuXml = root.Element("Menu").ToString();
        // Asking for tab 1 returns its children as menus and its grandchildren as items; tab 2 is
        // absent from this XML, so Menus stays null.
        var top = U.getGenMenuFromXmlMenu(menuXml, false, "1");
        Assert.Equal(("New Account (fr)", "/IRPNEW", "11"), (top.Menus[0].Text, top.Menus[0].Function_Url, top.Menus[0].MenuItems[0].TabParent));
        Assert.Null(U.getGenMenuFromXmlMenu(menuXml, false, "2").Menus);
        var fromVo = U.getGenMenuFromMenuListVo(Menus.Role()[0].MenuList, false, "1", "FR");
        Assert.Equal(("New Account (fr)", "/IRPNEW", "Fleet (fr)", "11"), (fromVo.Menus[0].Text, fromVo.Menus[0].Function_Url, fromVo.Menus[0].MenuItems[0].Text, fromVo.Menus[0].MenuItems[0].TabParent));
        // With true and no tab id, both top-level tabs come back, the disabled one included.
        Assert.Equal(new[] { "1", "2" }, U.getGenMenuFromMenuListVo(Menus.Role(), true, null).Menus.Select(m => m.TabId));

        var cache = h.Sp.GetRequiredService<ICacheManager>();
        // Cache keys follow MENU_SIDEBAR_role_language and MENU_application_role_language, here
        // for role CLERK in language E.
        cache.SetData("MENU_SIDEBAR_CLERK_E", new List<MenuListVo> { Menus.Tab(100, 0, "IRP", "IRPHOME", "N", Menus.Tab(101, 100, "Registration")) });
        cache.SetData("MENU_IRP_CLERK_E", new List<MenuListVo> { Menus.Tab(1, 101, "Accounts", null, "N", Menus.Tab(11, 1, "New Account", "IRPNEW")) });
        string active = null, tab = null, fn = null;
        // Trace: tab 11's parent is 1, tab 1's parent is 101 in the sidebar, and 101's parent 100
        // has function IRPHOME. So active becomes application##function##id of tab 100, tab
        // becomes 101 and function becomes IRPNEW.
        U.getDataForMenuSearch(ref active, ref tab, ref fn, new CdTabDto { TabId = 11, ApplicationType = "IRP" }, new SessionContext { Role = "CLERK", UserLanguagePref = "E" });
        Assert.Equal(("IRP##IRPHOME##100", "101", "IRPNEW"), (active, tab, fn));
    }
}
