/*
 * Converts values between host byte order and a fixed big- or little-endian order. Each
 * GetBigEndian or GetLittleEndian overload checks BitConverter.IsLittleEndian and either returns
 * the value unchanged or passes it to the matching swapByteOrder. A swap undoes itself, so the
 * same call turns a host value into wire order and a wire value back into host order.
 */
using System;

namespace LuaFramework
{
	public class Converter
	{
        //大尾序
		public static int GetBigEndian(int value)
		{
			if (BitConverter.IsLittleEndian)
			{
				return Converter.swapByteOrder(value);
			}
			return value;
		}
		public static ushort GetBigEndian(ushort value)
		{
			if (BitConverter.IsLittleEndian)
			{
				return Converter.swapByteOrder(value);
			}
			return value;
		}
		public static uint GetBigEndian(uint value)
		{
			if (BitConverter.IsLittleEndian)
			{
				return Converter.swapByteOrder(value);
			}
			return value;
		}
		public static long GetBigEndian(long value)
		{
			if (BitConverter.IsLittleEndian)
			{
				return Converter.swapByteOrder(value);
			}
			return value;
		}
		public static double GetBigEndian(double value)
		{
			if (BitConverter.IsLittleEndian)
			{
				return Converter.swapByteOrder(value);
			}
			return value;
		}
		public static float GetBigEndian(float value)
		{
			if (BitConverter.IsLittleEndian)
			{
				// Swaps the float's raw 32-bit pattern rather than its numeric value, so the bits
				// survive the round trip.
				return BitConverter.Int32BitsToSingle(Converter.swapByteOrder(BitConverter.SingleToInt32Bits(value)));
			}
			return value;
		}
        //小尾序, PC
		public static int GetLittleEndian(int value)
		{
			if (BitConverter.IsLittleEndian)
			{
				return value;
			}
			return Converter.swapByteOrder(value);
		}
		public static uint GetLittleEndian(uint value)
		{
			if (BitConverter.IsLittleEndian)
			{
				return value;
			}
			return Converter.swapByteOrder(value);
		}
		public static ushort GetLittleEndian(ushort value)
		{
			if (BitConverter.IsLittleEndian)
			{
				return value;
			}
			return Converter.swapByteOrder(value);
		}
		public static double GetLittleEndian(double value)
		{
			if (BitConverter.IsLittleEndian)
			{
				return value;
			}
			return Converter.swapByteOrder(value);
		}
		private static int swapByteOrder(int value)
		{
			// For example, 0x12345678 becomes 0x78563412. Masking after each shift keeps a
			// negative value's sign bits out. The top byte is built in long so that 0xFF000000
			// fits before the cast back to int.
			return (int)((0xFF & value >> 24) | (0xFF00 & value >> 8) | (0xFF0000 & value << 8) | (0xFF000000L & (long)value << 24));
		}
		private static long swapByteOrder(long value)
		{
			ulong bits = (ulong)value;
			return (long)(0xFFuL & bits >> 56 | (0xFF00uL & bits >> 40) | (0xFF0000uL & bits >> 24) | (0xFF000000uL & bits >> 8) | (0xFF00000000uL & bits << 8) | (0xFF0000000000uL & bits << 24) | (0xFF000000000000uL & bits << 40) | (0xFF00000000000000uL & bits << 56));
		}
		private static ushort swapByteOrder(ushort value)
		{
			// For example, 0x1234 becomes 0x3412.
			return (ushort)(((0xFF & value) << 8 & 0xFF00) | (value >> 8 & 0xFF));
		}
		private static uint swapByteOrder(uint value)
		{
			return (0xFFu & value >> 24) | (0xFF00u & value >> 8) | (0xFF0000u & value << 8) | (0xFF000000u & value << 24);
		}
		private static double swapByteOrder(double value)
		{
			// GetBytes gives the bytes in host order; reversing all 8 and reading them back flips
			// that order.
			byte[] bytes = BitConverter.GetBytes(value);
			Array.Reverse(bytes, 0, bytes.Length);
			return BitConverter.ToDouble(bytes, 0);
		}
	}
}
