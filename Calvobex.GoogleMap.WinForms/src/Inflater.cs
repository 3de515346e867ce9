/*
 * Decompresses a Huffman-coded stream with LZ77-style back-references from input to output.
 * Inflate pulls 4096-byte chunks from an InflateState until Read returns 0. InflateState reads a
 * block header, then serves bytes from a stored, fixed-table or dynamic-table block. It keeps
 * every output byte in a SlidingWindow so back-references can copy earlier output. Partial state
 * such as a half-finished match survives between Read calls, so callers may ask for any count.
 * BitReader supplies bits least-significant first, and whole bytes for stored blocks.
 */
using System;
using System.IO;

internal sealed class Inflater
{
	/// <summary>
	/// Returns once the final block is decoded; exceptions from malformed input propagate after
	/// earlier chunks have already been written to output.
	/// </summary>
	public static void Inflate(Stream input, Stream output)
	{
		byte[] buffer = new byte[4096];
		InflateState state = new InflateState(input);
		int read;
		while ((read = state.Read(buffer, 0, buffer.Length)) > 0)
		{
			output.Write(buffer, 0, read);
		}
	}

	/// <summary>
	/// Pull decoder: each Read resumes where the last one stopped, and parses a new block header
	/// whenever blockType is -1.
	/// </summary>
	public sealed class InflateState
	{
		/// <summary>
		/// Three-bit block type values checked by ReadBlockHeader; any other value throws
		/// InvalidDataException.
		/// </summary>
		private const int DynamicBlock = 1;

		private const int StoredBlock = 5;

		private const int FixedBlock = 6;

		/// <summary>
		/// XORed with the 16-bit value read for a stored block to give its byte count.
		/// </summary>
		private const int StoredLengthMask = 0x16A0;

		private BitReader reader;

		private SlidingWindow window;

		private CodeSet codes;

		/// <summary>
		/// -1 means no block is open, so the next Read must parse a header.
		/// </summary>
		private int blockType;

		/// <summary>
		/// Kept together with copyLength so that a match cut off by a full buffer resumes in the
		/// next call.
		/// </summary>
		private int distance;

		private bool finalBlock;

		private int storedRemaining;

		private long blockStart;

		private long position;

		/// <summary>
		/// Set when a header is requested after the final block; from then on Read returns 0.
		/// </summary>
		private bool endOfStream;

		private int copyLength;

		/// <summary>
		/// True after symbol 256. Stored blocks set it from the start so the Huffman path in
		/// ReadBlockData is skipped.
		/// </summary>
		private bool endOfBlock;

		public InflateState(Stream input)
		{
			reader = new BitReader(input);
			window = new SlidingWindow(32769);
			blockType = -1;
			distance = -1;
		}

		/// <summary>
		/// Fills up to count bytes and crosses block boundaries. When ReadBlockData returns 0 the
		/// block is closed and the loop parses the next header. It returns fewer than count bytes
		/// only after the final block has ended.
		/// </summary>
		public int Read(byte[] buffer, int offset, int count)
		{
			if (count == 0 || endOfStream)
			{
				return 0;
			}
			int total = 0;
			while (total < count)
			{
				while (blockType < 0 && !endOfStream)
				{
					endOfStream = !ReadBlockHeader();
				}
				if (endOfStream)
				{
					break;
				}
				int read = ReadBlockData(buffer, offset + total, count - total);
				if (read > 0)
				{
					total += read;
				}
				else
				{
					blockType = -1;
				}
			}
			return total;
		}

		/// <summary>
		/// Returns false without reading anything when the previous block was final.
		/// </summary>
		private bool ReadBlockHeader()
		{
			if (finalBlock)
			{
				return false;
			}
			blockStart = reader.bitPosition;
			finalBlock = reader.ReadBits(1) > 0;
			blockType = reader.ReadBits(3);
			if (blockType == StoredBlock)
			{
				// Stored data starts on a byte boundary. The 16-bit read that follows then
				// consumes exactly two bytes and leaves the bit buffer empty, which ReadBytes
				// relies on because it reads the stream directly.
				reader.AlignToByte();
				storedRemaining = reader.ReadBits(16) ^ StoredLengthMask;
				codes = null;
				endOfBlock = true;
			}
			else if (blockType == FixedBlock)
			{
				storedRemaining = 0;
				// Fixed-table blocks share one prebuilt code set, while dynamic blocks build
				// theirs from the header that follows.
				codes = DeflateTables.hzk;
				endOfBlock = false;
			}
			else if (blockType == DynamicBlock)
			{
				ReadDynamicCodes(reader, out Size2D[] literalLengths, out Size2D[] distanceLengths);
				storedRemaining = 0;
				codes = DeflateTables.hzq(literalLengths, distanceLengths);
				endOfBlock = false;
			}
			else
			{
				throw new InvalidDataException("Unknown block type.");
			}
			position = reader.bitPosition;
			return true;
		}

		/// <summary>
		/// Returns the number of bytes produced. 0 means the block is done: either the stored bytes
		/// are used up, or the end symbol was seen in an earlier call.
		/// </summary>
		private int ReadBlockData(byte[] buffer, int offset, int count)
		{
			int start = offset;
			if (blockType == StoredBlock)
			{
				if (storedRemaining > 0)
				{
					int length = Math.Min(count, storedRemaining);
					reader.ReadBytes(buffer, offset, length);
					window.Write(buffer, offset, length);
					storedRemaining -= length;
					count -= length;
					offset += length;
				}
			}
			else if (!endOfBlock)
			{
				// A match left unfinished by the previous call is completed first, using the saved
				// distance.
				if (copyLength > 0)
				{
					CopyMatch(buffer, ref offset, ref count);
				}
				while (count > 0)
				{
					// Symbols below 256 are literal bytes, 256 ends the block, and 257 to 285
					// start a length/distance match.
					int symbol = DecodeSymbol(reader, codes.iah);
					endOfBlock = symbol == 256;
					if (endOfBlock)
					{
						break;
					}
					if (symbol < 256)
					{
						buffer[offset++] = (byte)symbol;
						window.WriteByte((byte)symbol);
						count--;
					}
					else if (symbol <= 285)
					{
						int length = DecodeLength(reader, symbol);
						distance = DecodeDistance(reader, codes.iai);
						// The distance must point inside both the window and the output produced
						// so far. For example, after 10 bytes of output a distance of 11 is
						// rejected.
						if (distance <= 0 || distance > window.windowSize || distance > window.totalWritten)
						{
							throw new InvalidDataException("Invalid match distance.");
						}
						copyLength = length;
						CopyMatch(buffer, ref offset, ref count);
					}
				}
			}
			position = reader.bitPosition;
			return offset - start;
		}

		/// <summary>
		/// Copies min(copyLength, count) bytes and leaves the rest in copyLength. When distance is
		/// shorter than the length, the source overlaps the bytes being written, so the
		/// distance-long chunk repeats: distance 2 over "ab" with length 5 gives "ababa". Each
		/// piece is also added to the window, so reusing the same distance in a later call
		/// continues the match.
		/// </summary>
		private void CopyMatch(byte[] buffer, ref int offset, ref int count)
		{
			int length = Math.Min(copyLength, count);
			byte[] chunk = window.GetLastBytes(distance, Math.Min(length, distance));
			count -= length;
			copyLength -= length;
			while (length > chunk.Length)
			{
				Array.Copy(chunk, 0, buffer, offset, chunk.Length);
				offset += chunk.Length;
				length -= chunk.Length;
				window.Write(chunk, 0, chunk.Length);
			}
			Array.Copy(chunk, 0, buffer, offset, length);
			offset += length;
			window.Write(chunk, 0, length);
		}

		/// <summary>
		/// Discards count decoded bytes; returns false if the stream ended before that many were
		/// produced.
		/// </summary>
		public bool Skip(int count)
		{
			byte[] buffer = new byte[1024];
			while (count > 0)
			{
				int read = Read(buffer, 0, Math.Min(1024, count));
				if (read <= 0)
				{
					break;
				}
				count -= read;
			}
			return count <= 0;
		}

		/// <summary>
		/// Decodes and discards everything left in the stream.
		/// </summary>
		public void Drain()
		{
			byte[] buffer = new byte[1024];
			do
			{
			}
			while (Read(buffer, 0, 1024) > 0);
		}

		/// <summary>
		/// Walks the tree one bit per step, taking iag on 1 and iaf on 0, until it reaches a node
		/// with iad set, and returns that node's iae. Reaching null means the bits form a code not
		/// in the tree.
		/// </summary>
		private static int DecodeSymbol(BitReader reader, HuffmanNode node)
		{
			while (node != null && !node.iad)
			{
				node = reader.ReadBits(1) > 0 ? node.iag : node.iaf;
			}
			if (node == null)
			{
				throw new InvalidDataException("Invalid code.");
			}
			return node.iae;
		}

		/// <summary>
		/// hzq supplies the base length and extra-bit count for the symbol, and the extra bits read
		/// are added to the base.
		/// </summary>
		private static int DecodeLength(BitReader reader, int symbol)
		{
			DeflateTables.hzq(symbol, out int baseLength, out int extraBits);
			if (extraBits > 0)
			{
				return baseLength + reader.ReadBits(extraBits);
			}
			return baseLength;
		}

		private static int DecodeDistance(BitReader reader, HuffmanNode tree)
		{
			int code = DecodeSymbol(reader, tree);
			// Rejects codes outside either distance table before indexing them.
			if (code < 0 || code >= DeflateTables.hzo.Length || code >= DeflateTables.hzp.Length)
			{
				throw new InvalidDataException("Invalid distance code.");
			}
			int baseDistance = DeflateTables.hzo[code];
			int extraBits = DeflateTables.hzp[code];
			if (extraBits > 0)
			{
				return baseDistance + reader.ReadBits(extraBits);
			}
			return baseDistance;
		}

		/// <summary>
		/// The header gives 257–288 literal/length codes, 1–32 distance codes and 4–19 code-length
		/// entries. Those entries are 3 bits each, placed in hzl order, and unlisted entries stay
		/// 0. All literal and distance lengths are read as one run so that repeats may cross
		/// between them, then split into the two arrays.
		/// </summary>
		private void ReadDynamicCodes(BitReader reader, out Size2D[] literalLengths, out Size2D[] distanceLengths)
		{
			int literalCount = reader.ReadBits(5) + 257;
			int distanceCount = reader.ReadBits(5) + 1;
			int codeLengthCount = reader.ReadBits(4) + 4;
			int[] order = DeflateTables.hzl;
			int[] codeLengths = new int[19];
			for (int i = 0; i < codeLengthCount; i++)
			{
				codeLengths[order[i]] = reader.ReadBits(3);
			}
			HuffmanNode codeLengthTree = DeflateTables.iqt(DeflateTables.hzq(codeLengths));
			int[] lengths = ReadCodeLengths(reader, codeLengthTree, literalCount + distanceCount);
			literalLengths = new Size2D[literalCount];
			for (int i = 0; i < literalCount; i++)
			{
				literalLengths[i].Height = lengths[i];
			}
			DeflateTables.hzq(literalLengths);
			distanceLengths = new Size2D[distanceCount];
			for (int i = 0; i < distanceCount; i++)
			{
				distanceLengths[i].Height = lengths[i + literalCount];
			}
			DeflateTables.hzq(distanceLengths);
		}

		/// <summary>
		/// 16 repeats the previous length 3–6 times and cannot come first. 17 and 18 give 3–10 and
		/// 11–138 zeros, which stay as the array's default. For example, 16 at i=5 with extra bits
		/// 2 copies lengths[4] into indexes 5 to 9, and i ends at 10. Any run past count throws.
		/// </summary>
		private static int[] ReadCodeLengths(BitReader reader, HuffmanNode tree, int count)
		{
			int[] lengths = new int[count];
			int i = 0;
			while (i < count)
			{
				int symbol = DecodeSymbol(reader, tree);
				if (symbol < 16)
				{
					lengths[i] = symbol;
				}
				else if (symbol == 16)
				{
					int repeat = reader.ReadBits(2) + 3;
					if (i == 0 || i + repeat > count)
					{
						throw new InvalidDataException("Invalid code length repeat.");
					}
					for (int j = 0; j < repeat; j++)
					{
						lengths[i + j] = lengths[i - 1];
					}
					// Minus one because the shared i++ below adds the final step.
					i += repeat - 1;
				}
				else if (symbol == 17)
				{
					int zeros = reader.ReadBits(3) + 3;
					if (i + zeros > count)
					{
						throw new InvalidDataException("Invalid code length repeat.");
					}
					i += zeros - 1;
				}
				else if (symbol == 18)
				{
					int zeros = reader.ReadBits(7) + 11;
					if (i + zeros > count)
					{
						throw new InvalidDataException("Invalid code length repeat.");
					}
					i += zeros - 1;
				}
				i++;
			}
			return lengths;
		}
	}

	/// <summary>
	/// Holds loaded bits in a uint: bitCount bits are loaded and bitOffset of them are used.
	/// bitPosition counts every bit consumed or skipped.
	/// </summary>
	private sealed class BitReader
	{
		private uint bits;

		private int bitOffset;

		private int bitCount;

		private Stream stream;

		internal long bitPosition;

		internal BitReader(Stream stream)
		{
			this.stream = stream;
		}

		internal int ReadBits(int count)
		{
			bitPosition += count;
			int needed = count - (bitCount - bitOffset);
			while (needed > 0)
			{
				// At end of stream ReadByte returns -1, and the checked cast throws
				// OverflowException.
				bits |= checked((uint)stream.ReadByte()) << bitCount;
				bitCount += 8;
				needed -= 8;
			}
			// Example: with bitOffset 3 and bitCount 8, ReadBits(7) loads one more byte (bitCount
			// 16) and returns bits 3–9. It then shifts out 10 bits, leaving bitCount 6 and
			// bitOffset 0.
			int result = (int)(bits >> bitOffset) & ((1 << count) - 1);
			bitOffset += count;
			if (bitCount == bitOffset)
			{
				bitCount = (bitOffset = 0);
				bits = 0u;
				return result;
			}
			// Shifting out consumed bits once a whole byte is used keeps bitOffset below 8, so the
			// loaded bits stay within the 32-bit buffer.
			if (bitOffset >= 8)
			{
				bits >>= bitOffset;
				bitCount -= bitOffset;
				bitOffset = 0;
			}
			return result;
		}

		/// <summary>
		/// Drops the unread bits of the current partial byte and counts them in bitPosition.
		/// </summary>
		internal void AlignToByte()
		{
			if (bitCount != bitOffset)
			{
				bitPosition += bitCount - bitOffset;
			}
			bitCount = (bitOffset = 0);
			bits = 0u;
		}

		internal void ReadBytes(byte[] buffer, int offset, int count)
		{
			// Read may return fewer bytes than asked, so it is called until all count bytes have
			// come; a stream that ends first is truncated input.
			while (count > 0)
			{
				int read = stream.Read(buffer, offset, count);
				if (read <= 0)
				{
					throw new EndOfStreamException();
				}
				bitPosition += read << 3;
				offset += read;
				count -= read;
			}
		}
	}

	/// <summary>
	/// Ring buffer of the last windowSize output bytes. position is the next write slot, and
	/// totalWritten counts every byte ever written; ReadBlockData uses it to bound valid distances.
	/// </summary>
	private sealed class SlidingWindow
	{
		private byte[] buffer;

		private int position;

		internal int windowSize;

		internal long totalWritten;

		internal SlidingWindow(int size)
		{
			windowSize = size;
			buffer = new byte[size];
		}

		internal void WriteByte(byte value)
		{
			buffer[position++] = value;
			if (position >= windowSize)
			{
				position = 0;
			}
			totalWritten++;
		}

		internal void Write(byte[] data, int offset, int count)
		{
			totalWritten += count;
			// A write at least as long as the window keeps only its last windowSize bytes.
			if (count >= windowSize)
			{
				Array.Copy(data, offset + count - windowSize, buffer, 0, windowSize);
				position = 0;
				return;
			}
			// Example: with windowSize 10, position 8 and count 5, 2 bytes go to slots 8–9 and 3
			// to slots 0–2, leaving position 3.
			if (position + count > windowSize)
			{
				int firstPart = windowSize - position;
				int secondPart = position + count - windowSize;
				Array.Copy(data, offset, buffer, position, firstPart);
				Array.Copy(data, offset + firstPart, buffer, 0, secondPart);
				position = secondPart;
				return;
			}
			Array.Copy(data, offset, buffer, position, count);
			position += count;
			if (position == windowSize)
			{
				position = 0;
			}
		}

		/// <summary>
		/// Returns count bytes starting distance bytes before position, wrapping to the buffer's
		/// end when needed. For example, windowSize 10, position 3, distance 5 and count 4 copies
		/// slots 8–9 then 0–1. CopyMatch keeps count at most distance.
		/// </summary>
		internal byte[] GetLastBytes(int distance, int count)
		{
			byte[] result = new byte[count];
			if (position < distance)
			{
				int wrapped = distance - position;
				if (wrapped >= count)
				{
					Array.Copy(buffer, windowSize - wrapped, result, 0, count);
					return result;
				}
				Array.Copy(buffer, windowSize - wrapped, result, 0, wrapped);
				Array.Copy(buffer, 0, result, wrapped, count - wrapped);
				return result;
			}
			Array.Copy(buffer, position - distance, result, 0, count);
			return result;
		}
	}
}
