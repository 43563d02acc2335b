/*
 * Describes one generator setting by kind, name and help text. The constructor chosen decides
 * which extra fields are filled: the range one sets minValue and maxValue, and the list one sets
 * PossibleValues.
 */
using System;

namespace RenbeTo.HFI.Tools.CodeGenerator.CodeGenHelper
{
	public class SourceGenProperty
	{
		public SourceGenPropertyType Type;
		public string Name;

		public int minValue, maxValue;

		public string[] PossibleValues;

		public string PropertyHelpText;

		public SourceGenProperty()
		{
		}

		public SourceGenProperty(SourceGenPropertyType typ, string Name, string HelpText)
		{
			this.Type = typ;
			this.Name = Name;
			this.PropertyHelpText = HelpText;
		}

		public SourceGenProperty(SourceGenPropertyType typ, string Name, string HelpText, int min, int max)
		{
			this.Type = typ;
			this.Name = Name;
			this.PropertyHelpText = HelpText;
			this.minValue = min;
			this.maxValue = max;
		}

		public SourceGenProperty(SourceGenPropertyType typ, string Name, string HelpText, string[] Values)
		{
			this.Type = typ;
			this.Name = Name;
			this.PropertyHelpText = HelpText;
			// Keeps the caller's array itself, so later changes to it show here.
			this.PossibleValues = Values;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
