/*
 * Reads the first worksheet of a workbook through Excel automation and raises the base class's
 * record events for it: one record per row that holds any text, with one value per cell up to that
 * row's last non-empty cell. Row numbers serve as stream positions measured against StreamLength,
 * which is the last used row. Excel is closed down however the parse ends.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Excel;

namespace BELLERO.Text
{
	class XlsParser: XsvParser
	{
		public override void Reset()
		{
			base.Reset();
		}

		public override bool ParseFile(string path, int defaultCodePage, string defaultNewLine, string newLine)
		{
			Reset();

			FileFormat= new TextFileFormat();

			Excel.Application app= null;
			Excel.Workbook wbook= null;
			try {
				// Excel is created from its COM class id and released again in the finally block.
				app= (Excel.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("{00024500-0000-0000-C000-000000000046}")));
				wbook= app.Workbooks.Open(path, ReadOnly: true);
				if (wbook.Worksheets.Count == 0)
					throw new Exception(Properties.Resources.StringErrXlsNoSheet);

				Excel.Worksheet sheet= wbook.Worksheets[1];
				int rowMaxFile= sheet.Rows.Count;
				int colMaxFile= sheet.Columns.Count;

				// The last row and column of the used range, gaps in its first column or row
				// included.
				Excel.Range used= sheet.UsedRange;
				int rowMax= used.Row + used.Rows.Count - 1;
				int colMax= used.Column + used.Columns.Count - 1;
				if (colMax > colMaxFile)
					throw new Exception(Properties.Resources.StringErrXlsInvalidUsedRangeCols);
				if (rowMax > rowMaxFile)
					throw new Exception(Properties.Resources.StringErrXlsInvalidUsedRangeRows);
				// A used range that reaches the sheet's last row and last column at once is
				// treated as an empty sheet.
				if ((colMax == colMaxFile) && (rowMax == rowMaxFile))
					throw new Exception(Properties.Resources.StringErrXls1stSheetEmpty);

				StreamLength= rowMax;
				// Rows are counted from 1 wherever the used range starts, so leading blank rows
				// are read and then skipped.
				for (rowNo= 0; rowNo < rowMax; ++rowNo)
				{
					lineNo= rowNo + 1;

					string[] values= null;
					// Scanning right to left sizes the array to the last non-empty cell: with
					// A="x", C="y" and colMax 4, D is skipped, C allocates three slots and B
					// becomes an empty value.
					for (int c= colMax; c > 0; --c)
					{
						Excel.Range range= sheet.Cells[rowNo + 1, c];
						string text= range.Text;
						if (values != null)
							values[c - 1]= text;
						else if (!String.IsNullOrEmpty(text))
						{
							values= new string[c];
							values[c - 1]= text;
						}
					}

					if (values == null)
						continue;

					var evBeginRecord= Args(rowNo + 1, null);
					OnBeginRecord(evBeginRecord);
					if (evBeginRecord.Cancel)
						return false;

					colNo= 0;
					while (colNo < values.Length)
					{
						// Each cell's line breaks are unified before trimming, so a value reaches
						// handlers without surrounding whitespace.
						var text= TextUtil.UnifyNewLine(values[colNo], newLine);
						text= text.Trim();

						var evNewValue= Args(rowNo + 1, text);
						OnNewValue(evNewValue);
						if (evNewValue.Cancel)
							return false;

						++colNo;
					}

					var evEndRecord= Args(rowNo + 1, null);
					OnEndRecord(evEndRecord);
					if (evEndRecord.Cancel)
						return false;
				}
			} finally {
				if (wbook != null)
					((Excel._Workbook)wbook).Close(false);

				if (app != null)
					app.Quit();
			}

			return true;
		}
	} // </class XlsParser>
}
