using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.DataProtection;
using Utility.Standard.Util;

namespace Utility.Core.Util;

/// <summary>
/// A hex formater for data.
/// </summary>
public sealed class HexSecureDataFormat<TData> : ISecureDataFormat<TData>
{
    private readonly IDataSerializer<TData> _serializer;
    private readonly IDataProtector _protector;

    /// <summary>
    /// Creates a secure data protector.
    /// </summary>
    /// <param name="serializer">The serializer for TData data.</param>
    /// <param name="protector">The protector to protect data.</param>
    public HexSecureDataFormat(IDataSerializer<TData> serializer, IDataProtector protector)
    {
        _serializer = serializer;
        _protector = protector;
    }

    /// <summary>
    /// Protects data.
    /// </summary>
    /// <param name="data">The data to protect.</param>
    public string Protect(TData data) => Protect(data, null!);

    /// <summary>
    /// Output is uppercase hex, twice the protected byte length: 100 bytes become 200 characters.
    /// </summary>
    public string Protect(TData data, string purpose)
    {
        var userData = _serializer.Serialize(data);
        var protectedData = GetProtector(purpose).Protect(userData);
        return Convert.ToHexString(protectedData);
    }
    
    public TData Unprotect(string protectedText) => Unprotect(protectedText, null!);

    public TData Unprotect(string protectedText, string purpose)
    {
        try
        {
            if (string.IsNullOrEmpty(protectedText))
            {
                // For reference types, null or empty input yields null.
                return default!;
            }

            // Both hex and base64url input are accepted. Uri.IsHexDigit takes either letter case.
            var protectedData = IsHex(protectedText)
                ? Convert.FromHexString(protectedText)
                : Base64UrlTextEncoder.Decode(protectedText);

            var userData = GetProtector(purpose).Unprotect(protectedData);

            return _serializer.Deserialize(userData);
        }
        catch
        {
            // Data that cannot be decoded or unprotected yields the default value.
            return default!;
        }
    }

    private IDataProtector GetProtector(string purpose)
    {
        // A non-empty purpose derives a sub-protector. Text protected under one purpose cannot be
        // unprotected under another.
        return string.IsNullOrEmpty(purpose) ? _protector : _protector.CreateProtector(purpose);
    }

    private static bool IsHex(string text)
    {
        if (text.Length % 2 != 0)
        {
            return false; // Hex strings must have an even number of characters
        }

        foreach (var c in text)
        {
            if (!Uri.IsHexDigit(c))
            {
                return false;
            }
        }

        return true;
    }
}
