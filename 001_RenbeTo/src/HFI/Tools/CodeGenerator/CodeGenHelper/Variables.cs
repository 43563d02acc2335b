/*
 * Holds one filtered row as typed fields and orders rows for sorting. The Variable constructor
 * parses the numeric columns and takes the first channel from ParaChan, treating 255 as no
 * channel. addCR and delCR grow and shrink the list kept in CR[0..nCRs-1]. VarList keeps names
 * sorted and checks membership by a linear search.
 */
using System;
using System.Collections;

namespace RenbeTo.HFI.Tools.CodeGenerator.CodeGenHelper
{
	public enum Direction
	{
		Out=2,
		In=1
	}

	public class Variable : IComparable
	{
		public int PDLen;
		public string PdName;
		public Direction PdDir;
		public int PdLen,PdBytePos,PdBitPos;
		public string PdAss;
		/// <summary>
		/// Fixed capacity of 250; addCR beyond that throws.
		/// </summary>
		public int[] CR = new int[250];
		public int nCRs=1;
		public string DeviceName;

		public Variable(Entry rawdata, string pdsplit)
		{
			this.PDLen = int.Parse((string)rawdata.GetProperty("PDLen"));
			this.PdName = (string)rawdata.GetProperty("PdName");
			// 1 gives In and 2 gives Out; any other number casts without error to an unnamed
			// Direction value.
			this.PdDir = (Direction)int.Parse((string)rawdata.GetProperty("PdDir"));
			this.PdLen = int.Parse((string)rawdata.GetProperty("PdLen"));
			this.PdBytePos = int.Parse((string)rawdata.GetProperty("PdBytePos"));
			this.PdBitPos = int.Parse((string)rawdata.GetProperty("PdBitPos"));
			this.PdAss = (string)rawdata.GetProperty("PdAss");
			string crs = (string)rawdata.GetProperty("ParaChan");
			this.DeviceName = (string)rawdata.GetProperty("DeviceName");
			// Only the text before the first pdsplit character counts: "3,7" with pdsplit ","
			// gives channel 3. An empty pdsplit or a null ParaChan throws.
			CR[0] = int.Parse(crs.Split(pdsplit[0])[0]);
			if (CR[0] == 255)
				nCRs = 0;
		}

		public void addCR(int cr)
		{
			CR[nCRs] = cr;
			nCRs++;
		}

		public override string ToString()
		{
			return PdName;
		}

		/// <summary>
		/// Shifts later entries down by one.
		/// </summary>
		public void delCR(int index)
		{
			// CR 4,7,9 with nCRs 3 and delCR(0) gives 7,9 and nCRs 2; the old last slot keeps its
			// value but lies past nCRs.
			for (int i = index; i < nCRs - 1; i++)
				CR[i] = CR[i + 1];
			nCRs--;
		}

		/// <summary>
		/// Static, so switching it changes the order for every Variable sorted afterwards.
		/// </summary>
		public static bool PCPSort=true;

		/// <summary>
		/// With a channel on either side and PCPSort set, orders by first channel, no channel
		/// counting as 255 so that it comes last; otherwise by PdAss as "major.minor", e.g. "3.2"
		/// before "3.10" since parts compare as numbers.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (((nCRs != 0) || (((Variable)obj).nCRs != 0)) && PCPSort)
				return ((nCRs != 0 ? this.CR[0] : 255) - (((Variable)obj).nCRs != 0 ? ((Variable)obj).CR[0] : 255));
			else
			{
				string[] parts = this.PdAss.Split(new char[] { '.' });
				int thisMajor = short.Parse(parts[0]);
				int thisMinor = 0;
				if (parts.Length > 1)
					thisMinor = short.Parse(parts[1]); 
				parts = ((Variable)obj).PdAss.Split(new char[] { '.' });
				int otherMajor = short.Parse(parts[0]);
				int otherMinor = 0;
				if (parts.Length > 1)
					otherMinor = short.Parse(parts[1]);
				if (thisMajor == otherMajor)
					return thisMinor - otherMinor;
				else
					return thisMajor - otherMajor;
			}
		}
	}

	public class VarList
	{
		private ArrayList items = new ArrayList();

		public VarList()
		{
		}

		public bool Exist(string Name)
		{
			foreach (string s in items)
			{
				if (s == Name)
				{
					return true;
				}
			}
			return false;
		}

		public void AddVar(string Name)
		{
			items.Add(Name);
			items.Sort();
		}
	}
}
