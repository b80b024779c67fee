/*
 * Wraps a MemoryStream where writes append at the stream's position. Reads use a separate cursor
 * into the stream's internal buffer, so writing and reading never move each other's place.
 * Unsigned ints are stored big-endian.
 */
using System;
using System.IO;

/// <summary>
/// Byte buffer of the game packages: writes at the end, reads from a cursor; uints are big-endian.
/// </summary>
public class JZByteBuffer
{
    private MemoryStream stream;
    private int readPosition;

    private JZByteBuffer(MemoryStream stream)
    {
        this.stream = stream;
    }

    public static JZByteBuffer Allocate(int capacity)
    {
        return new JZByteBuffer(new MemoryStream(capacity));
    }

    /// <summary>
    /// The bytes are copied into an expandable stream because GetBuffer throws on a stream built
    /// around a caller's array. The position ends after the copy, so later writes append.
    /// </summary>
    public static JZByteBuffer Allocate(byte[] bytes)
    {
        MemoryStream stream = new MemoryStream(bytes.Length);
        stream.Write(bytes, 0, bytes.Length);
        return new JZByteBuffer(stream);
    }

    public void WriteByte(byte value)
    {
        stream.WriteByte(value);
    }

    public void WriteUint(uint value)
    {
        // Most significant byte first: 258 is written as 00 00 01 02.
        stream.WriteByte((byte)(value >> 24));
        stream.WriteByte((byte)(value >> 16));
        stream.WriteByte((byte)(value >> 8));
        stream.WriteByte((byte)value);
    }

    public void WriteBytes(byte[] bytes)
    {
        stream.Write(bytes, 0, bytes.Length);
    }

    public byte[] ToArray()
    {
        return stream.ToArray();
    }

    public byte ReadByte()
    {
        return stream.GetBuffer()[readPosition++];
    }

    public uint ReadUint()
    {
        byte[] buffer = stream.GetBuffer();
        // Reading the same four bytes, 00 00 01 02, gives back 258.
        uint value = (uint)(buffer[readPosition] << 24 | buffer[readPosition + 1] << 16 | buffer[readPosition + 2] << 8 | buffer[readPosition + 3]);
        readPosition += 4;
        return value;
    }

    /// <summary>
    /// count bytes from the absolute offset; the read cursor moves past them.
    /// </summary>
    public byte[] ReadBytes(int offset, int count)
    {
        byte[] result = new byte[count];
        Array.Copy(stream.GetBuffer(), offset, result, 0, count);
        // The cursor is set, not advanced: ReadBytes(4, 10) leaves it at 14 wherever it was
        // before.
        readPosition = offset + count;
        return result;
    }
}
