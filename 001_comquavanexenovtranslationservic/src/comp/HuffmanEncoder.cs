using System;

namespace com.quavanex.enovtranslationservices.comp
{
	
	/// <summary>
	/// This class permits to encode data to compress them    with the Huffman Algorithm
	/// </summary>
	
	public partial class HuffmanEncoder
	{
		private HuffmanNode[] freqTable;
		
		private HuffmanNode root;
		
		private int nbBytes;
		
		private int bufferSize;
		
		
		public HuffmanEncoder()
		{
			int i;
			
			nbBytes = 0;
			bufferSize = 4096;
			// One node per byte value, holding its byte id and a count that starts at 0.
			this.freqTable = new HuffmanNode[256];
			for (i = 255; i >= 0; i--)
			{
				freqTable[i] = new HuffmanNode((sbyte) i, 0);
			}
		}
		

		/// <summary>
		/// Return the frequency table, which can be usefull whith nothing else
		/// </summary>
		public virtual HuffmanNode[] getFrequencyTable()
		{
			return freqTable;
		}
		

		/// <summary>
		/// Return the number of bytes actually linked to the leaves of  the encoding tree
		/// </summary>
		public virtual int getNbBytes()
		{
			return nbBytes;
		}
		
		public virtual int getBufferSize()
		{
			return bufferSize;
		}
		
		public virtual void  setBufferSize(int size)
		{
			if (size <= 32536 && size >= 256)
				bufferSize = size;
		}
		
		
		/// <summary>
		/// The method which will read and encode a source file, and write the compressed
		/// datas in the specified destination file.
		/// </summary>
		public virtual void  encodeFile(java.io.File inFile, java.io.File outFile)
		{
			buildFrequencyTable(inFile); // Build the occurence table
			buildTree(); // We will build an optimal tree
			java.io.FileInputStream in_Renamed = new java.io.FileInputStream(inFile);
			java.io.FileOutputStream out_Renamed = new java.io.FileOutputStream(outFile);
			encode(in_Renamed, out_Renamed, inFile.length());
			out_Renamed.close();
			in_Renamed.close();
		}

		private void  buildFrequencyTable(java.io.File fileToEncode)
		{
			java.io.FileInputStream in_Renamed = new java.io.FileInputStream(fileToEncode);
			long toRead = fileToEncode.length();
			
			long counter = 0;
			sbyte[] bytes = new sbyte[bufferSize + 1];
			
			while (counter < toRead)
			{
				int nbToRead;
				if (toRead - counter <= bufferSize)
					nbToRead = (int) (toRead - counter);
				else
					nbToRead = bufferSize;
				nbToRead = in_Renamed.read(bytes, 0, nbToRead);
				for (int i = 0; i < nbToRead; i++)
				{
					// Masking with 0xff maps a signed byte onto the index range 0 to 255.
					freqTable[bytes[i] & 0xff].incrementValue();
				}
				counter += nbToRead;
			}
			in_Renamed.close();
			// After sorting, bytes with a zero count come before the others, and buildTree relies
			// on that order.
			com.quavanex.catjsystem.CATSortServices.sort(freqTable, new HuffmanNodeComparator(), true);
		}

		private void  buildTree()
		{
			// This check does not look at frequencies; a table with only one used byte still
			// reaches the pairing below.
			if (freqTable.Length < 2)
				return ;
			int first = freqTable.Length - 2;
			int i;
			for (i = 0; i < freqTable.Length; i++)
			{
				if (freqTable[i].getFrequency() > 0)
				{
					first = i;
					break;
				}
			}
			// Only bytes that occur become leaves. Example: 3 distinct bytes give nbBytes 3. A single
			// distinct byte is paired with an unused one, and empty data takes two unused ones, so the
			// tree has the two leaves it needs.
			first = System.Math.Min(first, freqTable.Length - 2);
			nbBytes = freqTable.Length - first;
			HuffmanNode[] workArray = new HuffmanNode[nbBytes];
			System.Array.Copy(freqTable, first, workArray, 0, freqTable.Length - first);
			HuffmanNode parent = new HuffmanNode();
			parent.setChild0(workArray[0]);
			parent.setChild1(workArray[1]);
			root = parent;
			// Each pass joins the first two entries under a new parent, puts the parent back with
			// the remaining entries and sorts again until one pair is left.
			while (workArray.Length > 2)
			{
				HuffmanNode[] sortTable = new HuffmanNode[workArray.Length - 1];
				sortTable[0] = parent;
				System.Array.Copy(workArray, 2, sortTable, 1, sortTable.Length - 1);
				com.quavanex.catjsystem.CATSortServices.sort(sortTable, new HuffmanNodeComparator(), true);
				workArray = new HuffmanNode[sortTable.Length];
				System.Array.Copy(sortTable, 0, workArray, 0, sortTable.Length);
				parent = new HuffmanNode();
				parent.setChild0(workArray[0]);
				parent.setChild1(workArray[1]);
				root = parent;
			}
			buildDictionary(root, 0, 0);
		}
		
		/// <summary>
		/// Gives every leaf its code: child0 adds a 0 bit, child1 a 1 bit.
		/// </summary>
		private void  buildDictionary(HuffmanNode node, int code, int width)
		{
			if (!node.hasChildren())
			{
				node.setBinaryValue(new HuffmanByte(code, width));
				return;
			}
			if (node.getChild0() != null)
				buildDictionary(node.getChild0(), code << 1, width + 1);
			if (node.getChild1() != null)
				buildDictionary(node.getChild1(), (code << 1) | 1, width + 1);
		}

		/// <summary>
		/// Writes what HuffmanDecoder reads: "HUF", the leaf count on 2 bytes, the tree, the codes
		/// of the data most significant bit first in whole bytes, then the last byte (its bits at
		/// the top) and the number of its bits to ignore.
		/// </summary>
		private void  encode(java.io.InputStream in_Renamed, java.io.OutputStream out_Renamed, long length)
		{
			out_Renamed.write('H');
			out_Renamed.write('U');
			out_Renamed.write('F');
			out_Renamed.write((nbBytes >> 8) & 0xff);
			out_Renamed.write(nbBytes & 0xff);
			encodeTree(root, out_Renamed, 0);
			HuffmanByte[] dictionary = new HuffmanByte[256];
			for (int i = 0; i < freqTable.Length; i++)
				if (freqTable[i].getBinaryValue() != null)
					dictionary[freqTable[i].getId() & 0xff] = freqTable[i].getBinaryValue();
			sbyte[] inBuffer = new sbyte[bufferSize];
			int current = 0;
			int nbBits = 0;
			long counter = 0;
			while (counter < length)
			{
				int nbToRead = (int) System.Math.Min(bufferSize, length - counter);
				nbToRead = in_Renamed.read(inBuffer, 0, nbToRead);
				if (nbToRead < 0)
					break;
				counter += nbToRead;
				for (int i = 0; i < nbToRead; i++)
				{
					HuffmanByte code = dictionary[inBuffer[i] & 0xff];
					for (int bit = code.getWidth() - 1; bit >= 0; bit--)
					{
						current = (current << 1) | ((code.getValue() >> bit) & 1);
						if (++nbBits == 8)
						{
							out_Renamed.write(current);
							current = 0;
							nbBits = 0;
						}
					}
				}
			}
			out_Renamed.write(current << (8 - nbBits));
			out_Renamed.write(8 - nbBits);
		}

		/// <summary>
		/// Writes each leaf in post-order as two bytes, the byte id then its depth, which gives the
		/// 2 bytes per tree entry that the decoder subtracts from the length.
		/// </summary>
		private void  encodeTree(HuffmanNode root, java.io.OutputStream out_Renamed, int curWidth)
		{
			if (root.getChild0() != null)
				encodeTree(root.getChild0(), out_Renamed, curWidth + 1);
			if (root.getChild1() != null)
				encodeTree(root.getChild1(), out_Renamed, curWidth + 1);
			if (!root.hasChildren())
			{
				// si c'est un noeud d'arbre on l'ecrit
				sbyte key = root.getId();
				out_Renamed.write((int) key);
				out_Renamed.write((int) (sbyte) curWidth);
			}
		}
	}
}
