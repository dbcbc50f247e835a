/*
 * List of results with a linear, case-insensitive search by file name that returns the first
 * matching index or -1.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using BELLERO;

namespace HTMLGenerator
{
	internal class Results : List<Result>
	{
		public int Search(string fname)
		{
			for (int i = 0; i < this.Count; i++)
			{
				if (base[i].Equals(fname))
				{
					return i;
				}
			}
			return -1;
		}
	}
}
