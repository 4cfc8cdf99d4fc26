using System.Text;
using Microsoft.AspNetCore.Authentication;

namespace Utility.Core.Util;

/// <summary>
/// Serializes string to utf-8 encoding.
/// </summary>
public sealed class Utf8StringSerializer : IDataSerializer<string>
{
    /// <summary>
    /// Serializes a string to utf8 encoding.
    /// </summary>
    /// <param name="model">The string to serialize.</param>
    public byte[] Serialize(string model) => Encoding.UTF8.GetBytes(model);

    /// <summary>
    /// Deserializes a byte array to a string using utf-8 encoding.
    /// </summary>
    /// <param name="data">The byte array to deserialize.</param>
    public string Deserialize(byte[] data) => Encoding.UTF8.GetString(data);
}
