/*
 * Holds a list of ColorValueCollection series and caches the largest maximum and smallest minimum
 * of every item except the last. The global range then needs only one fresh GetExtremums call on
 * the last item. Add folds the current last item into the cache before appending the new one.
 * Replacing any item other than the last rebuilds the cache by scanning. MaxY, MinY and
 * GetGlobalExtremums combine the cache with the live last item.
 */
using System;
using System.Diagnostics;

namespace melretix.Drawing.Charts.Components.Collections
{
   public class ColorValueCollectionCollection : melretix.Collections.Generic.GenericListCollectionBase<ColorValueCollection>
   {
      /// <summary>
      /// These start at the infinities so that the first real value always wins the comparison.
      /// With no items at all, MaxY returns negative infinity and MinY returns positive infinity.
      /// </summary>
      private double _max_y_without_last = Double.NegativeInfinity;
      private double _min_y_without_last = Double.PositiveInfinity;

      public ColorValueCollectionCollection()
      {
      }

      public ColorValueCollectionCollection(ColorValueCollection[] items)
      {
	      AddRange(items);
      }

      public ColorValueCollectionCollection(ColorValueCollectionCollection items)
      {
	      AddRange(items);
      }

      public virtual void AddRange(ColorValueCollection[] items)
      {
	      foreach (ColorValueCollection item in items)
            Add(item);
      }

      public virtual void AddRange(ColorValueCollectionCollection items)
      {
	      foreach (ColorValueCollection item in items)
		      Add(item);
      }

      public override void Add(ColorValueCollection value)
      {
         // recalculate partial max_y & min_y
         if (this.Count > 0)
         {
             double max_y, min_y;
             // Example: the list holds A (max 5, min 1) and B (max 9, min -2), and the cache
             // covers only A, so it is 5 and 1. Adding C folds B in, and the cache becomes 9 and
             // -2. GetExtremums writes the maximum to its first argument and the minimum to its
             // second.
             this[this.Count - 1].GetExtremums(out max_y, out min_y);
             if (max_y > _max_y_without_last)
                 _max_y_without_last = max_y;
             if (min_y < _min_y_without_last)
                 _min_y_without_last = min_y;
         }
         base.Add(value);
      }

      public override bool Contains(ColorValueCollection value)
      {
         return base.Contains(value);
      }

      public override int IndexOf(ColorValueCollection value)
      {
         return base.IndexOf(value);
      }

      public override ColorValueCollection this[int index]
      {
         get
         {
            return base[index];
         }
         set
         {
            if (index >= this.Count || index < 0)
              throw new ArgumentOutOfRangeException("index");
             
            base[index] = value;
            // Replacing the last item needs no work, because the cache never includes it.
            if (index != this.Count - 1) // we need to recalculate _max_y_without_last or _min_y_without_last
           {
                 RecalculateExtremums();
                 Trace.WriteLine("Performance Hit! ColorValueCollectionCollection set_this[int index] modifying not last value -> recalculating extremums");
            }
         }
      }

      private void RecalculateExtremums()
      {
         this._max_y_without_last = Double.NegativeInfinity;
         this._min_y_without_last = Double.PositiveInfinity;

         // Starts at Count - 2 so that the last item stays out of the cache.
         for (int i = this.Count - 2; i >= 0; i--)
         {
             double max_y, min_y;
             this[i].GetExtremums(out max_y, out min_y);
             if (max_y > _max_y_without_last)
                 _max_y_without_last = max_y;
             if (min_y < _min_y_without_last)
                 _min_y_without_last = min_y;
         }
      }

      public virtual void GetGlobalExtremums(out double max, out double min) 
      {
         double my, mi;
         // Requires at least one item, since it reads this[Count - 1] without the empty check that
         // MaxY and MinY make.
         this[Count - 1].GetExtremums(out my, out mi);
         max = _max_y_without_last >= my ? _max_y_without_last : my;
         min = _min_y_without_last <= mi ? _min_y_without_last : mi;
      }

      public virtual double MaxY
      {
         get
         {
            if (Count == 0)
               return _max_y_without_last;

            double mn, mx;
            // The arguments are max first, then min, matching GetExtremums, even though the local
            // names are declared in the other order.
            this[this.Count - 1].GetExtremums(out mx, out mn);
            return (_max_y_without_last >= mx ? _max_y_without_last : mx);
         }
      }

      public virtual double MinY
      {
         get 
         { 
            if (Count == 0)
               return _min_y_without_last;

            double mn, mx;
            this[this.Count - 1].GetExtremums(out mx, out mn);
            return (_min_y_without_last <= mn ? _min_y_without_last : mn);
         }
      }
   }
}
