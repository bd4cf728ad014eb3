namespace App.Proxy;

/// <summary>
/// Tags a type with a byte value.
/// </summary>
internal sealed class ByteValueAttribute(byte value) : Attribute
{
    public byte Value { get; } = value;
}
