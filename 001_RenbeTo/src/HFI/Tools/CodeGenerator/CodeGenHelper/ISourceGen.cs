/*
 * Declares what a source generator offers: writing code for the variable and PCP lists to a Stream
 * or StreamWriter, with success returned as a bool and a message through ref, plus named settings
 * described by SourceGenProperty that are read or set by type.
 */
using System;
using System.IO;
using System.Collections;

namespace RenbeTo.HFI.Tools.CodeGenerator.CodeGenHelper
{
	public interface ISourceGen
	{
		bool GenerateSource(ArrayList variables, ArrayList PCPs, Stream output, ref string msg);
		bool GenerateSource(ArrayList variables, ArrayList PCPs, StreamWriter output, ref string msg);
		SourceGenProperty[] GetProperties();
		string GetPropertyString(string Name);
		int GetPropertyInteger(string Name);
		bool GetPropertyBoolean(string Name);
		int GetPropertyEnum(string Name);
		void SetProperty(string Name, string Value);
		void SetProperty(string Name, int Value);
		void SetProperty(string Name, bool Value);
		string GetFileFilter();
		void SetParams(string Ctrl_Name, string Connection);
		void SetMiniMasterTarget(bool targetIsMiniMaster);
	}

	public enum SourceGenPropertyType 
	{
		Boolean,
		String,
		Number,
		Enumeration,
	}
}
