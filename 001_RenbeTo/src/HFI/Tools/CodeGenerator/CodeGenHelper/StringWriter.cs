/*
 * Collects written lines in memory, ending each with \r\n, and lets at most MaxEmptyLines blank
 * lines in a row through; Content returns the collected text.
 */
using System.Text;
using System.IO;

namespace RenbeTo.HFI.Tools.CodeGenerator.CodeGenHelper
{
	public class StringWriter : StreamWriter
	{
		private StringBuilder _data;
		private int _maxEmptyLines; //recommendation: 5.

		private int _emptyLines;

		public StringWriter(Stream stream):base(stream)
		{
			_maxEmptyLines = 5;
			_emptyLines = 0;
			_data = new StringBuilder();
		}

		public int MaxEmptyLines
		{
			get
			{
				return _maxEmptyLines;
			}
			set
			{
				if (value <= 0)
					return;
				_maxEmptyLines = value;
			}
		}

		public override void WriteLine()
		{
			_emptyLines++;
			if (_emptyLines <= _maxEmptyLines)
				_data.Append("\r\n");
		}

		/// <summary>
		/// Only a non-empty line resets the blank count; with the limit 5, a sixth blank line in a
		/// row is dropped.
		/// </summary>
		public override void WriteLine(string Value)
		{
			if (Value == null || Value == "")
				_emptyLines++;
			else
				_emptyLines = 0;
			if (_emptyLines <= _maxEmptyLines)
				_data.Append(Value+"\r\n");
		}

		public string Content
		{
			get
			{
				return _data.ToString();
			}
		}
	}
}
