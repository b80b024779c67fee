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
			int result = (int)((255 & value >> 24) | (65280 & value >> 8) | (16711680 & value << 8) | (4278190080L & (long)value << 24));
			return result;
		}
		private static long swapByteOrder(long value)
		{
			ulong num = (ulong)value;
			ulong result = 255uL & num >> 56 | (65280uL & num >> 40) | (16711680uL & num >> 24) | (4278190080uL & num >> 8) | (1095216660480uL & num << 8) | (280375465082880uL & num << 24) | (71776119061217280uL & num << 40) | (18374686479671623680uL & num << 56);
			return (long)result;
		}
		private static ushort swapByteOrder(ushort value)
		{
			return (ushort)(((int)(255 & value) << 8 & 65280) | (value >> 8 & 255));
		}
		private static uint swapByteOrder(uint value)
		{
			uint result = (255u & value >> 24) | (65280u & value >> 8) | (16711680u & value << 8) | (4278190080u & value << 24);
			return result;
		}
		private static double swapByteOrder(double value)
		{
			byte[] bytes = BitConverter.GetBytes(value);
			Array.Reverse(bytes, 0, bytes.Length);
			return BitConverter.ToDouble(bytes, 0);
		}
	}
}
