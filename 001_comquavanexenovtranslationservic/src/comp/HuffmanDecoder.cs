using System;

namespace com.quavanex.enovtranslationservices.comp
{
	
	/// <summary>
	/// This class provides the decompression capacities, it uses the Huffman
	/// Algorithm
	/// </summary>
	
	public partial class HuffmanDecoder
	{
		private HuffmanNode root;
		
		private int[] keepAllButFirst;
		
		private int[] keepBit;
		
		private int bufferSize;
		
		
		public HuffmanDecoder()
		{
			int i;
			
			
			bufferSize = 4096;
			root = new HuffmanNode();
			// keepAllButFirst[i] is 2^i - 1, a mask of the i low bits: 0, 1, 3, 7 and so on.
			this.keepAllButFirst = new int[32];
			keepAllButFirst[0] = 0;
			for (i = 1; i < keepAllButFirst.Length; i++)
				keepAllButFirst[i] = keepAllButFirst[i - 1] * 2 + 1;
			// keepBit[i] is 2^i, the mask of bit i alone.
			this.keepBit = new int[32];
			keepBit[0] = 1;
			for (i = 1; i < keepBit.Length; i++)
				keepBit[i] = keepBit[i - 1] * 2;
		}
		
		public virtual int getBufferSize()
		{
			return bufferSize;
		}
		
		/// <summary>
		/// Sizes outside the range 256 to 32536 are ignored and the current size is kept.
		/// </summary>
		public virtual void  setBufferSize(int size)
		{
			if (size <= 32536 && size >= 256)
				bufferSize = size;
		}
		
		
		/// <summary>
		/// the method which decodes a source file with the Huffman Algorithm and produces
		/// a destination file.
		/// </summary>
		public virtual void  decodeFile(java.io.File inFile, java.io.File outFile)
		{
			if (inFile == null || inFile.length() == 0 || outFile == null)
				return ;
			java.io.FileInputStream in_Renamed = new java.io.FileInputStream(inFile);
			java.io.FileOutputStream out_Renamed = new java.io.FileOutputStream(outFile);
			decode(in_Renamed, out_Renamed, inFile.length());
			in_Renamed.close();
			out_Renamed.close();
		}

		/// <summary>
		/// the method which decodes a String with the Huffman Algorithm and produces
		/// a destination file (for exemple, the source could be a byte array).
		/// The first three bytes must contains, in order the next informations:
		/// - the number of leaves for the Huffman tree decoed in one byte (255 bytes maximum)
		/// - the number of coded bits in the last byte
		/// - 1 bit flag for using or not a semi adaptative Huffman coding : 1 means that there is a
		/// header in this string, else the string is considered as uncompressed
		/// - 7 bits for the size bits to ignore for decoding, explanation : researches
		/// have shown that encoding on more than 4kb is not effecient because most data which
		/// are encoded consist in high frequency lower level bytes (0, 256, 512...).  
		/// </summary>
		public virtual System.String decodeString(sbyte[] inData)
		{
			// Input of three bytes or fewer gives null, because three header bytes are always
			// skipped.
			if (inData == null || inData.Length <= 3)
				return null;
			java.io.ByteArrayInputStream in_Renamed = new java.io.ByteArrayInputStream(inData);
			java.io.ByteArrayOutputStream out_Renamed = new java.io.ByteArrayOutputStream();
			decode(in_Renamed, out_Renamed, inData.Length);
			((java.io.InputStream) in_Renamed).close();
			((java.io.OutputStream) out_Renamed).close();
			return out_Renamed.ToString();
		}
		
		private void  decode(java.io.InputStream in_Renamed, java.io.OutputStream out_Renamed, long totalDataLength)
		{
			// The three header bytes are skipped; the tree follows them.
			in_Renamed.skip(3L); // skipping the 3 first bytes
			// We will build our decompression tree
			int nbByteTree = buildTree(in_Renamed);
			long counter = 0;
			// The payload length leaves out the header, two bytes per tree entry and four more
			// bytes, which include the trailing last byte and its ignore count. Example: 100 bytes
			// with 5 entries gives 100 - 10 - 7 = 83.
			long nbByteToRead = totalDataLength - 2 * nbByteTree - 2 - 2 - 3;
			
			int inBufferCounter = 0;
			HuffmanNode currentNode = root;
			sbyte[] outBuffer = new sbyte[bufferSize];
			sbyte[] inBuffer = new sbyte[bufferSize]; // the buffer size
			
			// We will decode the message
			int nbByteToDecode = 0;
			while (counter < nbByteToRead)
			{
				if (nbByteToRead - counter <= bufferSize)
					nbByteToDecode = (int) (nbByteToRead - counter);
				else
					nbByteToDecode = bufferSize;
				// read may return fewer bytes than asked for, so the counter uses the actual
				// count.
				nbByteToDecode = in_Renamed.read(inBuffer, 0, nbByteToDecode);
				// Data shorter than announced ends the loop instead of counting -1 for ever.
				if (nbByteToDecode < 0)
					break;
				counter += nbByteToDecode;
				for (int i = 0; i < nbByteToDecode; i++)
				{
					for (int j = 0; j < 8; j++)
					{
						// Bits are read from the most significant bit down, bit 7 first.
						int curBit = (int) ((inBuffer[i] & keepBit[7 - j]) >> (7 - j));
						HuffmanNode nextNode = null;
						if (curBit == 0)
						{
							if (currentNode.getChild0() != null)
								nextNode = currentNode.getChild0();
						}
						else if (curBit == 1)
						{
							if (currentNode.getChild1() != null)
								nextNode = currentNode.getChild1();
						}
						else
						{
							// ERROR
							continue;
						}
						if (nextNode.isLeaf())
						{
							outBuffer[inBufferCounter] = nextNode.getId();
							// When the output buffer is full it is flushed and its index goes back
							// to 0.
							if (inBufferCounter == bufferSize - 1)
							{
								inBufferCounter = 0;
								out_Renamed.write(outBuffer);
							}
							else
								inBufferCounter++;
							// After each leaf, decoding starts again at the root for the next
							// symbol.
							currentNode = root;
						}
						else
							currentNode = nextNode;
					}
				}
			}
			// A partial buffer remainning?
			if (inBufferCounter > 0)
			{
				sbyte[] bytes = new sbyte[inBufferCounter];
				System.Array.Copy(outBuffer, 0, bytes, 0, inBufferCounter);
				out_Renamed.write(bytes);
				inBufferCounter = 0;
			}
			
			// decoding the last bits
			if (counter == nbByteToRead)
			{
				int lastByte = in_Renamed.read();
				int nbBitIgnore = in_Renamed.read();
				for (int i = 0; i < 8 - nbBitIgnore; i++)
				{
					int curBit = (int) ((lastByte & keepBit[7 - i]) >> (7 - i));
					HuffmanNode nextNode = null;
					if (curBit == 0)
					{
						if (currentNode.getChild0() != null)
							nextNode = currentNode.getChild0();
					}
					else if (curBit == 1)
					{
						if (currentNode.getChild1() != null)
							nextNode = currentNode.getChild1();
					}
					else
					{
						// ERROR
						continue;
					}
					if (nextNode.isLeaf())
					{
						out_Renamed.write((int) nextNode.getId());
						currentNode = root;
					}
					else
						currentNode = nextNode;
				}
			}
			return ;
		}
		
		/// <summary>
		/// Reads the tree written by HuffmanEncoder after the "HUF" magic: a 2-byte entry count, then
		/// one (byte id, byte depth) pair per leaf in left-to-right order. Each leaf takes the first
		/// free slot at its depth and gets the code that follows the previous leaf's. Returns the
		/// number of entries.
		/// </summary>
		private int buildTree(java.io.InputStream in_Renamed)
		{
			int nbEntries = (readTreeByte(in_Renamed) << 8) | readTreeByte(in_Renamed);
			int code = -1;
			int width = 0;
			for (int i = 0; i < nbEntries; i++)
			{
				sbyte id = (sbyte) readTreeByte(in_Renamed);
				int depth = readTreeByte(in_Renamed);
				HuffmanNode node = (depth > 0 && depth < 32) ? getNextEmptyNodeForLevel(root, depth) : null;
				if (node == null)
					throw new java.io.IOException("Bad Huffman tree entry " + i + " at depth " + depth);
				code = (depth >= width) ? (code + 1) << (depth - width) : (code + 1) >> (width - depth);
				width = depth;
				node.setId(id);
				node.setBinaryValue(new HuffmanByte(code, depth));
			}
			return nbEntries;
		}

		private int readTreeByte(java.io.InputStream in_Renamed)
		{
			int b = in_Renamed.read();
			if (b < 0)
				throw new java.io.EOFException("Huffman tree cut short");
			return b;
		}

		/// <summary>
		/// Depth-first search, child0 side first, for the first free slot exactly subLevel levels
		/// below parent. Missing inner nodes are created on the way down. Returns null when no slot
		/// is free at that level.
		/// </summary>
		private HuffmanNode getNextEmptyNodeForLevel(HuffmanNode parent, int subLevel)
		{
			if (parent.isLeaf())
				return null;
			
			HuffmanNode node = null;
			if (parent.getChild0() != null)
			{
				if (subLevel != 1)
					node = getNextEmptyNodeForLevel(parent.getChild0(), subLevel - 1);
				if (node != null)
					return node;
			}
			else
			{
				HuffmanNode child = new HuffmanNode();
				parent.setChild0(child);
				if (subLevel != 1)
					node = getNextEmptyNodeForLevel(child, subLevel - 1);
				else
					node = child;
				if (node != null)
					return node;
			}
			if (subLevel == 1)
			{
				if (parent.getChild1() != null)
					return null;

                HuffmanNode child = new HuffmanNode();
				parent.setChild1(child);
				return child;
			}
			// Right node
			if (parent.getChild1() != null)
			{
				if (subLevel != 1)
					node = getNextEmptyNodeForLevel(parent.getChild1(), subLevel - 1);
				if (node != null)
					return node;
			}
			else
			{
                HuffmanNode child = new HuffmanNode();
				parent.setChild1(child);
				node = getNextEmptyNodeForLevel(child, subLevel - 1);
				if (node != null)
					return node;
			}
			if (subLevel == 1)
				System.Console.Out.WriteLine("La chiotte");
			return null;
		}
	}
}
