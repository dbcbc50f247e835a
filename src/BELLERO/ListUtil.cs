/*
 * Static helpers that trim, pad and inspect generic lists in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BELLERO
{
	public static class ListUtil
	{
		public static void Truncate<T>(List<T> list, int count) 
		{
			if (list.Count > count) {
				list.RemoveRange(count, list.Count - count);
			}
		}

		/// <summary>
		/// Makes target exactly as long as template. A longer target loses its tail; a shorter one
		/// gains template's items at the missing positions, so a target of 2 and a template of 5
		/// gains template[2] to template[4].
		/// </summary>
		public static void AdjustSize<T>(List<T> target, List<T> template) 
		{
			if (target.Count > template.Count) {
				Truncate(target, template.Count);
			} else {
				Pad(target, template);
			}
		}

		public static void Pad<T>(List<T> target, List<T> template) 
		{
			for (int i = target.Count; i < template.Count; ++i) {
				target.Add(template[i]);
			}
		}

		/// <summary>
		/// True when each neighbouring pair is non-decreasing, so equal items still count as
		/// sorted; empty and single-item lists are sorted.
		/// </summary>
		public static bool Sorted<T>(List<T> list, IComparer<T> comp) 
		{
			int c = list.Count;
			if (c <= 1) return true;
			
			for (int i = 0; i < c - 1; ++i) {
				if (comp.Compare(list[i], list[i+1]) > 0) {
					return false;
				}
			}
			return true;
		}

		public static T First<T>(List<T> list) where T : class
		{
			if (list.Count > 0) return list[0];
			return null;
		}

		public static T Last<T>(List<T> list) where T : class
		{
			if (list.Count > 0) return list[list.Count - 1];
			return null;
		}
	}
}
