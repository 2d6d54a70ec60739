/*
 * Restores an embedded byte block in three stages. Decode reverses the input array in place, and
 * Unpack reads a header byte at index 38 to choose between decompressing and copying 21038 bytes
 * into the output. Decode then XORs every byte from index 45 onward with a key built from the
 * lower-cased assembly full name. Decompress walks a 32-bit flag word bit by bit, taking literal
 * bytes, back-references or fill runs. It relies on ReadUInt32 for little-endian reads and
 * CopyBytes for forward byte copies.
 */
using System;
using System.Text;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Resources.Embedded {
	internal sealed partial class EncodedPayloadHolder
	{
		private static object Decode(object data)
		{
			byte[] output = new byte[21038];
			// Reverses the caller's array itself, and Unpack then reads it in that reversed order.
			Array.Reverse((Array)data);
			EncodedPayloadHolder.Unpack((byte[])data, output);
			// The key depends on the assembly's full name, so a change to its name, version,
			// culture or public key token changes every byte from index 45 on.
			byte[] key = Encoding.UTF8.GetBytes(Assembly.GetExecutingAssembly().FullName.ToLower());
			for (int i = 45; i < output.Length; i++)
			{
				// Subtraction binds tighter than ^, so each key byte is reduced by 19 before the
				// XOR: a key byte of 100 gives 81.
				output[i] = (byte)(output[i] ^ key[(i - 45) % key.Length] - 19);
			}
			return output;
		}

		/// <summary>
		/// Little-endian read of 1 to 4 bytes: bytes 0x01, 0x02 with count 2 give 0x0201 (513), and
		/// any other count gives 0.
		/// </summary>
		private static uint ReadUInt32(object data, int offset, int count)
		{
			switch (count)
			{
			case 1:
				return ((byte[])data)[offset];
			case 2:
				return ((byte[])data)[offset] + ((uint)((byte[])data)[offset + 1] << 8);
			case 3:
				return ((byte[])data)[offset] + ((uint)((byte[])data)[offset + 1] << 8) + ((uint)((byte[])data)[offset + 2] << 16);
			case 4:
				return ((byte[])data)[offset] + ((uint)((byte[])data)[offset + 1] << 8) + ((uint)((byte[])data)[offset + 2] << 16) + ((uint)((byte[])data)[offset + 3] << 24);
			default:
				return 0U;
			}
		}

		/// <summary>
		/// Copies forward one byte at a time, so when target runs ahead of source within one array,
		/// fresh output is reread: offset 1 with count 5 repeats one byte five times.
		/// </summary>
		private static void CopyBytes(object source, int sourceIndex, object target, int targetIndex, int count)
		{
			for (int i = 0; i < count; i++)
			{
				((byte[])target)[targetIndex + i] = ((byte[])source)[sourceIndex + i];
			}
		}

		private static void Decompress(byte[] source, int sourceIndex, byte[] target, int targetIndex)
		{
			int src = sourceIndex;
			int dst = targetIndex;
			int end = targetIndex + 21038;
			int limit = end - 3;
			// Starting at 1 forces a flag word to be read on the first pass; the value 1 also
			// marks that all flag bits have been used.
			uint flags = 1U;
			// With targetIndex 0 and end 21038, limit is 21035, so this short-output path is not
			// taken for the block Unpack passes.
			if (dst >= limit)
			{
				src += 4;
				while (dst < end)
				{
					target[dst++] = source[src++];
				}
				return;
			}
			for (;;)
			{
				if (flags == 1U)
				{
					flags = EncodedPayloadHolder.ReadUInt32(source, src, 4);
					src += 4;
				}
				uint word = EncodedPayloadHolder.ReadUInt32(source, src, 4);
				if ((flags & 1U) == 1U)
				{
					flags >>= 1;
					if ((word & 3U) == 0U)
					{
						// Low bits 00 mean a one-byte match with offset in bits 2-7 and length 3;
						// e.g. byte 0x14 gives offset 5.
						uint offset = (word & 255U) >> 2;
						EncodedPayloadHolder.CopyBytes(target, dst - (int)offset, target, dst, 3);
						dst += 3;
						src++;
					}
					else if ((word & 2U) == 0U)
					{
						// Low bits 01 mean a two-byte match with offset in bits 2-15 and length 3.
						uint offset = (word & 65535U) >> 2;
						EncodedPayloadHolder.CopyBytes(target, dst - (int)offset, target, dst, 3);
						dst += 3;
						src += 2;
					}
					else if ((word & 1U) == 0U)
					{
						// Low bits 10 mean a two-byte match with offset in bits 6-15 and length
						// from bits 2-5 plus 3, so 3 to 18 bytes.
						uint offset = (word & 65535U) >> 6;
						uint length = (word >> 2 & 15U) + 3U;
						EncodedPayloadHolder.CopyBytes(target, dst - (int)offset, target, dst, (int)length);
						dst += (int)length;
						src += 2;
					}
					else if ((word & 4U) == 0U)
					{
						// Low bits 011 mean a three-byte match with offset in bits 8-23 and length
						// from bits 3-7 plus 3.
						uint offset = (word & 16777215U) >> 8;
						uint length = (word >> 3 & 31U) + 3U;
						EncodedPayloadHolder.CopyBytes(target, dst - (int)offset, target, dst, (int)length);
						dst += (int)length;
						src += 3;
					}
					else if ((word & 8U) == 0U)
					{
						// Low bits 0111 take the offset from bits 15-31 and the length from bits
						// 4-14. A zero offset means the next eight bytes hold a 32-bit length and
						// offset, consuming 12 bytes in all.
						uint offset = word >> 15;
						uint length;
						if (offset != 0U)
						{
							length = (word >> 4 & 2047U) + 3U;
							src += 4;
						}
						else
						{
							length = EncodedPayloadHolder.ReadUInt32(source, src + 4, 4);
							offset = EncodedPayloadHolder.ReadUInt32(source, src + 8, 4);
							src += 12;
						}
						EncodedPayloadHolder.CopyBytes(target, dst - (int)offset, target, dst, (int)length);
						dst += (int)length;
					}
					else
					{
						// Low bits 1111 mean a run of one fill byte taken from bits 16-23. A zero
						// count in bits 4-15 means the count follows as four bytes.
						byte fill = (byte)(word >> 16);
						uint length = word >> 4 & 4095U;
						if (length == 0U)
						{
							length = EncodedPayloadHolder.ReadUInt32(source, src + 3, 4);
							src += 7;
						}
						else
						{
							src += 3;
						}
						for (int i = 0; i < length; i++)
						{
							target[dst++] = fill;
						}
					}
				}
				else
				{
					// Copies four bytes ahead, then advances only by the number of trailing zero
					// flag bits, at most 4; surplus bytes are overwritten later. Flag bits ending
					// in 1000 give a step of 3.
					EncodedPayloadHolder.CopyBytes(source, src, target, dst, 4);
					int tag = (int)flags & 15;
					int step = 0;
					if (tag % 2 == 0)
					{
						tag /= 2;
						if (tag % 2 > 0)
						{
							step = 1;
						}
						else
						{
							tag /= 2;
							step = ((tag % 2 > 0) ? 2 : ((tag == 0) ? 4 : 3));
						}
					}
					dst += step;
					src += step;
					flags >>= step;
					// Leaves the fast loop within three bytes of the end, so the four-byte literal
					// copy stays inside the output.
					if (dst >= limit)
					{
						break;
					}
				}
			}
			// The remaining bytes are literals; each time the flag bits run out, the next four
			// source bytes are skipped as a flag word.
			while (dst < end)
			{
				if (flags == 1U)
				{
					src += 4;
					flags = uint.MaxValue;
				}
				target[dst++] = source[src++];
				flags >>= 1;
			}
		}

		private static int Unpack(byte[] source, byte[] target)
		{
			// Bit 1 of byte 38 selects a 4-byte or 1-byte field width, giving a header of 9 or 3
			// bytes, so data starts at 47 or 41. Bit 0 selects compressed or stored data.
			int width = ((source[38] & 2) != 0) ? 4 : 1;
			int headerSize = 2 * width + 1;
			if ((source[38] & 1) != 0)
			{
				EncodedPayloadHolder.Decompress(source, 38 + headerSize, target, 0);
			}
			else
			{
				EncodedPayloadHolder.CopyBytes(source, 38 + headerSize, target, 0, 21038);
			}
			// Always reports 21038, matching the fixed buffer size in Decode.
			return 21038;
		}
	}
}
