/*
 * Turns delimited text into typed variables in a fixed order of steps. ReadCSV splits each line
 * into string fields. Entries takes the first row as column names and each later row as an Entry
 * of name-value pairs. isFilterable checks for the nine required columns, and Filter copies only
 * those columns and drops rows whose PDLen is "0" or whose PdAss is "@". toVariables then builds
 * Variable objects sorted by name, and findPCPPartner keeps the variables that still hold a
 * channel after shared channels are stripped.
 */
using System;
using System.Collections;
using System.IO;

namespace RenbeTo.HFI.Tools.CodeGenerator.CodeGenHelper
{
	internal class Property
	{
		public string Name;
		public object Value;

		public Property()
		{
		}
	}

	public class Entry
	{
		ArrayList properties;

		/// <summary>
		/// Pairs properties[i] with values[i]. A values array shorter than the names throws, extra
		/// values are ignored, and a repeated name keeps only its last value.
		/// </summary>
		public Entry(string[] properties, object[] values)
		{
			this.properties = new ArrayList();
			for(int i=0;i<properties.Length;i++)
			{
				SetProperty(properties[i],values[i]);
			}
		}

		public Entry()
		{
			properties = new ArrayList();
		}

		public void  SetProperty(string name, object Value)
		{
			GetOrAddProperty(name).Value = Value;
		}

		private Property GetOrAddProperty(string name)
		{
			// Linear, case-sensitive search; an unknown name is appended with a null Value, so
			// names stay unique.
			foreach (Property p in properties)
				if (p.Name == name)
					return p;
			Property p1 = new Property();
			p1.Name = name;
			properties.Add(p1);
			return p1;
		}

		public object GetProperty(string name)
		{
			foreach (Property p in properties)
				if (p.Name == name)
					return (p.Value);
			return null;			
		}

		public override string ToString()
		{
			string res="Entry\n";
			foreach (Property p in properties)
				res+=p.Name+"="+p.Value+"\n";
			return res;
		}
	}

	public class Entries
	{
		string[] properties;
		Entry[] entries;

		/// <summary>
		/// An empty csvdata throws on csvdata[0]. Each data row needs at least as many fields as
		/// the header: a 3-name header with a 2-field row throws when the third value is read.
		/// </summary>
		public Entries(object[][] csvdata)
		{
			properties = new string[csvdata[0].Length];
			for (int i = 0; i < csvdata[0].Length; i++ )
				properties[i] = (string)csvdata[0][i];

			entries = new Entry[csvdata.Length - 1];
			for (int i = 0; i < entries.Length; i++)
				entries[i] = new Entry(properties,csvdata[i+1]);
		}

		public Entries(string[] properties)
		{
			this.properties = (string[])properties.Clone();
		}

		public void Add(Entry e)
		{
			if (entries == null)
			{
				this.entries =new Entry[1];
				entries [0] = e;
				return;
			}
			Entry[] newentries = new Entry[entries.Length + 1];
			entries.CopyTo(newentries, 0);
			newentries[entries.Length] = e;
			entries = newentries;
		}

		public bool PropertyPresent(string property)
		{
			for (int i = 0; i < properties.Length; i++)
			{
				if (properties[i] == property)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Zero if built from a header only and nothing was added yet.
		/// </summary>
		public int Count
		{
			get
			{
				return entries == null ? 0 : entries.Length;
			}
		}

		public Entry GetAt(int i)
		{
			return entries[i];
		}


	}

	public class Parsing
	{
		public static object[][] ReadCSV(Stream input, string coldiv, string pddiv, string textdiv)
		{
			StreamReader sr = new StreamReader(input);
			string line;
			ArrayList parsedlines = new ArrayList();
			while ((line = sr.ReadLine()) != null)
			{
				parsedlines.Add(ParseLine(line, coldiv, pddiv, textdiv));
			}
			object[][] res = new object[parsedlines.Count][];
			for (int i = 0; i < res.Length;i++ )
			{
				res[i] = (object[])parsedlines[i];
			}
			return res;
		}

		enum State 
		{
			Neu,
			ParseNumber,
			InEntry,
			Decimal,
			String,
			Intern,
			Error
		};

		/// <summary>
		/// A character-driven state machine; a state that does not use a character pushes it back
		/// by prepending it to line. Neu stores the previous field and starts a new one. InEntry
		/// tells quoted from plain fields, Decimal collects plain text up to a column divider,
		/// String collects quoted text, dividers included, and Intern expects a divider after the
		/// closing quote. With coldiv ";" and textdiv "\"", the line a;"b;c" yields "a" and "b;c".
		/// </summary>
		private static object[] ParseLine(string line, string coldiv, string pddiv, string textdiv)
		{
			ArrayList result = new ArrayList();
			State s=State.Neu;
			string act=null;
			for (char c = getNextChar(ref line); c != (char)0; c = getNextChar(ref line))
			{
				switch (s)
				{
					case State.Neu:
						if (act != null)
							result.Add(act);
						act="";
						line= c + line ;
						s=State.InEntry;
						break;
					case State.ParseNumber:
						line= c + line ;
						s=State.Neu;
						break;
					case State.InEntry:
						if (textdiv.IndexOf(c) != -1)
							s=State.String;
						else
						{
							line= c + line ;
							s=State.Decimal;
						}
						break;
					case State.Decimal:
						if (coldiv.IndexOf(c) != -1)
							s=State.ParseNumber;
						else
							act+=c;
						break;
					case State.String:
						if (textdiv.IndexOf(c) != -1)
							s=State.Intern;
						else
							act+=c;
						break;
					case State.Intern:
						// Anything but a column divider after a closing quote leads to Error,
						// which ignores the rest of the line; the text gathered so far is still
						// added below.
						if (coldiv.IndexOf(c) == -1)
							s=State.Error;
						else
							s=State.Neu;
						break;
					case State.Error:
						break;
				}
			}
			// An empty line never enters the loop, leaves act null and yields an empty array.
			if (act != null)
				result.Add(act);
			// A divider at the end of the line is followed by one more, empty field.
			if ((s == State.ParseNumber) || ((s == State.Neu) && (act != null)))
				result.Add("");
			return result.ToArray();
		}

		private static char getNextChar(ref string line)
		{
			if (line.Length == 0)
				return (char)0;
			char c = line[0];
			line = line.Substring(1,line.Length-1);
			return c;
		}

		public static bool isFilterable(Entries table)
		{
			return
				table.PropertyPresent("PDLen") &&
				table.PropertyPresent("PdName") &&
				table.PropertyPresent("PdDir") &&
				table.PropertyPresent("PdLen") &&
				table.PropertyPresent("PdBytePos") &&
				table.PropertyPresent("PdBitPos") &&
				table.PropertyPresent("PdAss") &&
				table.PropertyPresent("ParaChan") &&
				table.PropertyPresent("DeviceName");
		}

		public static Entries Filter(Entries rawdata)
		{
			string[] sel = new string[] {"PDLen", "PdName", "PdDir", "PdLen", "PdBytePos", "PdBitPos", "PdAss", "ParaChan", "DeviceName"};
			Entries newData = new Entries(sel);
			for (int i = 0; i < rawdata.Count; i++)
			{
				Entry cur = rawdata.GetAt(i);
				Entry next = new Entry(); 
				// A missing column reads as null and matches neither test, so that row is kept.
				if ((((string)cur.GetProperty("PDLen")) == "0") || (((string)cur.GetProperty("PdAss")) == "@"))
					continue;
				foreach (string s in sel)
						next.SetProperty(s,cur.GetProperty(s));
				newData.Add(next);
			}
			return newData;
		}

		public static ArrayList toVariables(Entries filtered, string pdsplit)
		{
			ArrayList variables = new ArrayList();
			for (int i = 0; i < filtered.Count; i++)
				variables.Add(new Variable(filtered.GetAt(i),pdsplit));
			variables.Sort(0,variables.Count,new CompareVariables());
			return variables;
		}

		public static ArrayList findPCPPartner(ArrayList vars)
		{
			ArrayList cand = new ArrayList();
			foreach (Variable v1 in vars)
			{
				if (v1.nCRs == 0)
					continue;
				cand.Add(v1);
				cand.Sort();
			}
			ArrayList del = new ArrayList();
			// Each pair strips from v2 the channels that v1 also has, which changes the Variable
			// objects shared with the caller's list. With one channel each, the first of a group
			// on the same channel empties the rest, so one variable per channel remains.
			foreach (Variable v1 in cand)
				foreach (Variable v2 in cand)
				{
					if (v1 == v2)
						continue;
					for (int i=0; i< v1.nCRs; i++)
						for (int j=0; j< v2.nCRs; j++)
							if (v1.CR[i] == v2.CR[j])
								v2.delCR(j);
					if (v2.nCRs == 0)
						del.Add(v2);
				}
			foreach (Variable v in del)
				cand.Remove(v);

			return cand;
		}

	}
	
	/// <summary>
	/// Orders variables by name; a null PdName throws.
	/// </summary>
	class CompareVariables : IComparer
	{
		public CompareVariables()
		{
		}

		public int Compare(object a, object b)
		{
			Variable va = (Variable)a;
			Variable vb = (Variable)b;
			// string.CompareTo is culture-sensitive, so the order can depend on the current
			// culture.
			return va.PdName.CompareTo(vb.PdName);
		}
	}
}
