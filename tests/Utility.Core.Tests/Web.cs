/*
 * Builds one shared MVC service provider for the tests and supplies helpers that run the
 * framework's real pipeline on it. Request creates a fresh HttpContext with its own session over a
 * shared in-memory cache, optionally seeded with a serialized WebSessionContext. Html wraps such a
 * request in a ViewContext for an IHtmlHelper, and Post runs model binding and validation over a
 * form. Fill builds objects with every writable property set to a distinct value, and Json
 * serializes them for comparison.
 */
using System.Collections;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Session;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Newtonsoft.Json;
using Utility.Core.Util;

namespace Utility.Core.Tests
{
    /// <summary>One MVC service provider for all tests (AddMvc + the library's services, in-memory settings, Xml/HelpVo.xml), a session per request.</summary>
    public static class Web
    {
        /// <summary>
        /// The static initializer runs build once, so every test shares one provider. build does
        /// not read cache, which is initialized after this field.
        /// </summary>
        public static readonly IServiceProvider Services = build();
        /// <summary>
        /// All sessions share this cache; each session gets a random key, so requests never see one
        /// another's data.
        /// </summary>
        private static readonly IDistributedCache cache = new MemoryDistributedCache(Microsoft.Extensions.Options.Options.Create(new MemoryDistributedCacheOptions()));

        private static IServiceProvider build()
        {
            // CreateTempSubdirectory makes a fresh, uniquely named folder to use as the content
            // root.
            string root = Directory.CreateTempSubdirectory("utilcore").FullName;
            Directory.CreateDirectory(Path.Combine(root, "Xml"));
            File.WriteAllText(Path.Combine(root, "Xml", "HelpVo.xml"),
                "<HelpVo><Help Module=\"AccountsReceivable\" Content=\"AR10\" ParentContent=\"AR1\"/></HelpVo>");
            // Pointing the content root at the temp folder lets Xml/HelpVo.xml resolve there.
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = root });
            // MinYear and MaxYear give the 01/01/1900–12/31/2099 range named in the GEN05 message.
            builder.Configuration.AddInMemoryCollection(new Dictionary<string, string>
            {
                ["AppSettings:StartUrl"] = "https://apps.test",
                ["AppSettings:MinYear"] = "1900",
                ["AppSettings:MaxYear"] = "2099",
                ["AppSettings:BaseJuris"] = "IL",
            });
            builder.Services.AddMvc();
            builder.Services.AddHttpContextAccessor();
            builder.Services.AddUtilityCoreServices(builder.Configuration);
            // The app is built only for its service provider and is never run.
            IServiceProvider services = builder.Build().Services;
            services.GetRequiredService<Utility.Standard.Interface.IAppUtil>(); // sets Constants.AppUtil
            return services;
        }

        public static HttpContext Request(WebSessionContext context = null)
        {
            // RequestServices lets binders and helpers resolve services from the shared provider.
            var http = new DefaultHttpContext { RequestServices = Services };
            // The arguments are a five-minute idle timeout, a one-minute I/O timeout, a callback
            // that always allows the session, and a flag marking the key as new.
            var session = new DistributedSession(cache, Guid.NewGuid().ToString(),
                TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(1), () => true, NullLoggerFactory.Instance, true);
            // The context is stored as JSON under WebSessionContext.SessionKey, where code that
            // reads the session can find it.
            if (context != null) session.SetString(WebSessionContext.SessionKey, JsonConvert.SerializeObject(context));
            // Without this feature, HttpContext.Session is unavailable for the request.
            http.Features.Set<ISessionFeature>(new SessionFeature { Session = session });
            return http;
        }

        public static IHtmlHelper<T> Html<T>(T model, WebSessionContext context = null, string prefix = null)
        {
            HttpContext http = Request(context);
            var viewData = new ViewDataDictionary<T>(Services.GetRequiredService<IModelMetadataProvider>(), new ModelStateDictionary()) { Model = model };
            // A null prefix becomes "", so generated field names match the property names exactly.
            viewData.TemplateInfo.HtmlFieldPrefix = prefix ?? "";
            // NoView and TextWriter.Null satisfy the ViewContext constructor, and any written
            // output is discarded.
            var viewContext = new ViewContext(new ActionContext(http, new RouteData(), new ActionDescriptor()), new NoView(), viewData,
                new TempDataDictionary(http, Services.GetRequiredService<ITempDataProvider>()), TextWriter.Null, new HtmlHelperOptions());
            // A helper resolved from DI has no ViewContext until Contextualize supplies one.
            var html = Services.GetRequiredService<IHtmlHelper<T>>();
            ((IViewContextAware)html).Contextualize(viewContext);
            return html;
        }

        public static string S(IHtmlContent content) => Celtic.Web.TagHelpers.HtmlContentExtensions.ToHtmlString(content);

        /// <summary>Binds and validates the posted form as MVC does for an action's parameter.</summary>
        public static ModelStateDictionary Post<T>(Dictionary<string, string> form)
        {
            HttpContext http = Request();
            // Each form string is wrapped as a single StringValues entry.
            var fields = new FormCollection(form.ToDictionary(f => f.Key, f => new Microsoft.Extensions.Primitives.StringValues(f.Value)));
            var actionContext = new ActionContext(http, new RouteData(), new ActionDescriptor());
            var metadata = Services.GetRequiredService<IModelMetadataProvider>().GetMetadataForType(typeof(T));
            // The parameter name "model" does not appear in the keys; MVC falls back to the empty
            // prefix, so errors are keyed by bare property names such as "AccountNo".
            var parameter = new ParameterDescriptor { Name = "model", ParameterType = typeof(T) };
            var binder = Services.GetRequiredService<IModelBinderFactory>().CreateBinder(
                new ModelBinderFactoryContext { Metadata = metadata, BindingInfo = new BindingInfo(), CacheToken = parameter });
            // BindModelAsync binds and then validates, recording errors in
            // actionContext.ModelState. The call is awaited synchronously, and values are parsed
            // with the invariant culture.
            Services.GetRequiredService<ParameterBinder>().BindModelAsync(actionContext, binder,
                new FormValueProvider(BindingSource.Form, fields, System.Globalization.CultureInfo.InvariantCulture), parameter, metadata, null).GetAwaiter().GetResult();
            return actionContext.ModelState;
        }

        /// <summary>Every writable property set to a distinct value (lists of two, nested objects filled).</summary>
        public static object Fill(Type type, int seed = 0)
        {
            // The type needs a public parameterless constructor.
            object o = Activator.CreateInstance(type);
            foreach (var p in type.GetProperties().Where(p => p.CanWrite))
            {
                // Nullable types are unwrapped, so an int? property is filled like an int.
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                // The seed rises once per property to keep values distinct. For example, a string
                // property met when the seed becomes 3 gets its name followed by "3", and an int
                // property at seed 4 gets 4.
                seed++;
                object value = t == typeof(string) ? p.Name + seed : t == typeof(bool) ? true : t == typeof(int) ? seed
                    : t == typeof(decimal) ? seed + 0.25m : t == typeof(DateTime) ? new DateTime(2020, 1, 1).AddDays(seed) : null;
                // A List<T> gets two items filled from seed*100 and seed*100+50, so nested values
                // differ from each other and from the parent's values.
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                {
                    var list = (IList)Activator.CreateInstance(t);
                    list.Add(Fill(t.GetGenericArguments()[0], seed * 100));
                    list.Add(Fill(t.GetGenericArguments()[0], seed * 100 + 50));
                    value = list;
                }
                else if (value == null && t.IsClass) value = Fill(t, seed * 1000);
                p.SetValue(o, value);
            }
            return o;
        }

        public static string Json(object o) => JsonConvert.SerializeObject(o);

        /// <summary>
        /// Minimal IView that renders nothing, existing only because ViewContext requires a view.
        /// </summary>
        private sealed class NoView : IView
        {
            public string Path => "/Views/Test.cshtml";
            public Task RenderAsync(ViewContext context) => Task.CompletedTask;
        }
    }
}
