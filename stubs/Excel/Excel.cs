// A stand-in for the Excel interop assembly (Interop.Excel), so that
// src/BELLERO/Text/XlsParser.cs compiles. It declares, as plain interfaces with no
// implementation, only the members XlsParser calls. Under Mono the COM activation in
// XlsParser (Marshal.GetTypeFromCLSID + Activator.CreateInstance) throws
// PlatformNotSupportedException, so .xls data files cannot be read on this machine.

namespace Excel
{
	/// <summary>The spreadsheet application.</summary>
	public interface Application
	{
		Workbooks Workbooks { get; }
		void Quit();
	}

	/// <summary>The open workbooks; called as <c>Open(path, ReadOnly: true)</c>.</summary>
	public interface Workbooks
	{
		Workbook Open(string Filename, object ReadOnly = null);
	}

	/// <summary>Called as <c>((_Workbook)wbook).Close(false)</c>.</summary>
	public interface _Workbook
	{
		void Close(object SaveChanges = null);
	}

	public interface Workbook : _Workbook
	{
		Sheets Worksheets { get; }
	}

	/// <summary>The sheets of a workbook, indexed from 1.</summary>
	public interface Sheets
	{
		int Count { get; }
		Worksheet this[object Index] { get; }
	}

	public interface Worksheet
	{
		Range Rows { get; }
		Range Columns { get; }
		Range UsedRange { get; }
		Range Cells { get; }
	}

	/// <summary>A range of cells; <c>Cells[row, column]</c> is indexed from 1.</summary>
	public interface Range
	{
		int Count { get; }
		int Row { get; }
		int Column { get; }
		Range Rows { get; }
		Range Columns { get; }
		string Text { get; }
		Range this[object RowIndex, object ColumnIndex] { get; }
	}
}
