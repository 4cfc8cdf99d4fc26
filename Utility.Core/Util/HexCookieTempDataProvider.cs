using System.Collections.Generic;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Infrastructure;
using Microsoft.Extensions.Options;
using StringValues = Microsoft.Extensions.Primitives.StringValues;

namespace Utility.Core.Util;
/// <summary>
/// A provider that uses cookies for storing data between two consecutive requests and formats a hex cooky.
/// </summary>
public sealed class HexCookieTempDataProvider : ITempDataProvider
{
    /// <summary>
    /// This is the same purpose string as the framework's cookie TempData provider, so cookies it
    /// protected can be read here. Changing it makes every existing cookie unreadable.
    /// </summary>
    private const string TempDataProviderTokenPurpose = "Microsoft.AspNetCore.Mvc.CookieTempDataProviderToken.v1";

    private readonly HexSecureDataFormat<IDictionary<string, object?>> _format;
    private readonly CookieTempDataProviderOptions _options;
    /// <summary>
    /// A cookie with missing chunks does not throw here. Its value fails to unprotect and is
    /// treated as bad data in LoadTempData.
    /// </summary>
    private readonly ChunkingCookieManager _cookieManager = new() { ThrowForPartialCookies = false };

    /// <summary>
    /// Initializes a new instance of <see cref="HexCookieTempDataProvider"/>.
    /// </summary>
    /// <param name="dataProtectionProvider">The <see cref="IDataProtectionProvider"/>.</param>
    /// <param name="options">An accessor to the <see cref="CookieTempDataProviderOptions"/>.</param>
    /// <param name="tempDataSerializer">An instance of <see cref="TempDataSerializer"/>.</param>
    public HexCookieTempDataProvider(IDataProtectionProvider dataProtectionProvider, IOptions<CookieTempDataProviderOptions> options, TempDataSerializer tempDataSerializer)
    {
        _format = new(new TempDataBytesSerializer(tempDataSerializer), dataProtectionProvider.CreateProtector(TempDataProviderTokenPurpose));
        _options = options.Value;
    }

    /// <inheritdoc />
    public IDictionary<string, object?> LoadTempData(HttpContext context)
    {
        var value = _cookieManager.GetRequestCookie(context, _options.Cookie.Name!);
        if (!string.IsNullOrEmpty(value))
        {
            var tempData = _format.Unprotect(value);
            if (tempData != null)
            {
                return tempData;
            }
            else if (!context.Response.HasStarted)
            {
                _cookieManager.DeleteCookie(context, _options.Cookie.Name!, BuildCookieOptions(context));
            }
        }
        // Keys are compared ignoring case, as TempData expects.
        return new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
    }

    /// <inheritdoc />
    public void SaveTempData(HttpContext context, IDictionary<string, object?> values)
    {
        var options = BuildCookieOptions(context);
        if (values != null && values.Count > 0)
        {
            var value = _format.Protect(values);
            _cookieManager.AppendResponseCookie(context, _options.Cookie.Name!, value, options);
        }
        else
        {
            // Don't make a round trip to unprotect if we know it's null or empty, so just delete
            _cookieManager.DeleteCookie(context, _options.Cookie.Name!, options);
        }
    }

    private CookieOptions BuildCookieOptions(HttpContext context)
    {
        var options = _options.Cookie.Build(context);

        // Per the API documentation PathBase should be preserved when setting Path.
        if (string.IsNullOrEmpty(_options.Cookie.Path) && context.Request.PathBase.HasValue)
        {
            options.Path = context.Request.PathBase.ToString();
        }

        return options;
    }

    /// <summary>
    /// Adapts TempDataSerializer to the IDataSerializer interface that the secure format takes.
    /// </summary>
    private sealed class TempDataBytesSerializer : IDataSerializer<IDictionary<string, object?>>
    {
        private readonly TempDataSerializer _serializer;

        public TempDataBytesSerializer(TempDataSerializer serializer)
        {
            _serializer = serializer;
        }

        public byte[] Serialize(IDictionary<string, object?> model) => _serializer.Serialize(model);

        public IDictionary<string, object?> Deserialize(byte[] data) => _serializer.Deserialize(data);
    }
}
