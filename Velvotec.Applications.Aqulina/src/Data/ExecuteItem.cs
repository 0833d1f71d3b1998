/*
 * Serializable record that pairs a tree element with a counter, which starts at the given value
 * and changes only through CountUp.
 */
namespace Velvotec.Applications.Aqulina.Data
{
	using Velvotec.Applications.Aqulina.Core;
	using Velvotec.Libraries.Tree;
	using System;
	
	
	[Serializable()]
	public class ExecuteItem
	{
		
		private int _count;
		
		private readonly TreeElement<IItem> _fullPath;
		
		public ExecuteItem(TreeElement<IItem> anElement, int aCount)
		{
			this._fullPath = anElement;
			this._count = aCount;
		}
		
		public TreeElement<IItem> FullPath
		{
			get
			{
				return this._fullPath;
			}
		}
		
		public int Count
		{
			get
			{
				return this._count;
			}
		}
		
		/// <summary>
		/// Adds one to the stored count, with no upper bound.
		/// </summary>
		public void CountUp()
		{
			this._count = (this._count + 1);
		}
	}
}
