/*
 * Builds AppUtil the way the web app does: default in-memory AppSettings with optional overrides,
 * AddUtilityCoreServices and an HTTP context accessor over a fresh temp content root per host.
 * Tests share Host.Default, and a new Host given key-value pairs changes chosen settings. It also
 * writes multi-size PDFs and counts pages.
 */
global using System.Data;
global using System.IO.Compression;
global using System.Xml;
global using iTextSharp.text;
global using iTextSharp.text.pdf;
global using Microsoft.AspNetCore.Http;
global using Microsoft.Extensions.DependencyInjection;
global using Utility.Standard.Dto.Enterprise;
global using Utility.Standard.Dto.IRP;
global using Utility.Standard.Dto.OO;
global using Utility.Standard.Interface;
global using Utility.Standard.Util;
global using Utility.Standard.Vo;
global using Utility.Standard.Vo.Enterprise;
global using Xunit;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Utility.Core.Util;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AppUtil.Tests;

/// <summary>AppUtil as the web app builds it: AddUtilityCoreServices over in-memory settings, a temp content root.</summary>
public sealed class Host
{
    public Utility.Core.Util.AppUtil U;
    public IServiceProvider Sp;
    public string Root;

    /// <summary>
    /// Tests assert against these: MinYear and MaxYear bound ValidateYear, BaseJuris feeds the
    /// preferences, and ReplaceToProxyURl drives GetProxyUrl.
    /// </summary>
    static readonly Dictionary<string, string> defaults = new()
    {
        ["MinYear"] = "2000", ["MaxYear"] = "2030", ["BaseJuris"] = "OH", ["AdminRoles"] = "ADMIN,SUPER", ["CollectionRoles"] = "COLL",
        ["AuthenticationForInternalUser"] = "AzureAd", ["AuthenticationForExternalUser"] = "Okta", ["TurnOnTLS"] = "Y",
        ["ReplaceToProxyURl"] = "http://dev.local;http://test.local,https://proxy.example", ["PasswordEncryptionPhase"] = "N",
        ["SendTimeout"] = "2", ["ReceiveTimeout"] = "3", ["OpenTimeout"] = "4", ["CloseTimeout"] = "5",
    };

    /// <summary>
    /// Shared by all test classes; tests run one at a time because this host, static settings and
    /// the HTTP context are shared.
    /// </summary>
    public static readonly Host Default = new Host();

    public Host(params string[] keyValues)
    {
        var settings = new Dictionary<string, string>(defaults);
        // Pairs are key then value; an odd count throws IndexOutOfRangeException on the last key.
        for (int i = 0; i < keyValues.Length; i += 2) settings[keyValues[i]] = keyValues[i + 1];
        Root = Directory.CreateTempSubdirectory("apputil").FullName;
        Directory.CreateDirectory(Path.Combine(Root, "wwwroot"));
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = Root, WebRootPath = Path.Combine(Root, "wwwroot") });
        // The AppSettings: prefix puts each key in the section the settings classes read.
        builder.Configuration.AddInMemoryCollection(settings.ToDictionary(kv => "AppSettings:" + kv.Key, kv => kv.Value));
        builder.Services.AddUtilityCoreServices(builder.Configuration);
        builder.Services.AddHttpContextAccessor();
        Sp = builder.Build().Services;
        // The cast requires IAppUtil to resolve to this concrete class.
        U = (Utility.Core.Util.AppUtil)Sp.GetRequiredService<IAppUtil>();
    }

    public string P(string name) => Path.Combine(Root, name);

    public HttpContext Http(Action<HttpContext> setUp)
    {
        var ctx = new DefaultHttpContext();
        setUp(ctx);
        // Installs the context for the whole host and replaces any earlier one, so AppUtil code
        // reading the accessor sees it.
        Sp.GetRequiredService<IHttpContextAccessor>().HttpContext = ctx;
        return ctx;
    }

    /// <summary>A PDF with one page of each size.</summary>
    public string Pdf(string name, params Rectangle[] sizes)
    {
        string path = P(name);
        // The first size goes to the constructor because the first page opens with it; an empty
        // size list throws here.
        var doc = new Document(sizes[0]);
        using (var fs = new FileStream(path, FileMode.Create))
        {
            PdfWriter.GetInstance(doc, fs);
            doc.Open();
            for (int i = 0; i < sizes.Length; i++)
            {
                // A new size applies from the next page, so it is set before NewPage. The
                // paragraph keeps each page non-empty, since iText skips empty pages.
                doc.SetPageSize(sizes[i]);
                if (i > 0) doc.NewPage();
                doc.Add(new Paragraph(name + " page " + (i + 1)));
            }
            doc.Close();
        }
        return path;
    }

    /// <summary>
    /// The reader is closed even if counting fails.
    /// </summary>
    public static int Pages(string pdf) { var r = new PdfReader(pdf); try { return r.NumberOfPages; } finally { r.Close(); } }
}
