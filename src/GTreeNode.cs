/*
 * Tree node pairing display text and an item with child nodes.
 */
using System.Collections.Generic;

namespace Agilent.Analytical.GC7890.GCModel
{
   public class GTreeNode<T> where T : class
   {
	  public string Text { get; set; }
      
	   public T Item { get; set; }
      public List<GTreeNode<T>> Branches { get; set; }
   }
}
