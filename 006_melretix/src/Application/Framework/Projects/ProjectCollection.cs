/*
 * Keeps a list of Project objects and subscribes to each added project's ProjectChanged event, so
 * that any change inside a project is reported as a change of the whole collection through
 * FireCollectionChanged. Add, Insert and the indexer setter attach the handler, while Remove and
 * the indexer setter detach it. AddRange and the copy constructors go through Add, so their items
 * are subscribed the same way.
 */
using System;
using System.Collections;

namespace melretix.Application.Framework.Projects
{
   [Serializable]
   public class ProjectCollection:melretix.Collections.Generic.GenericListCollectionBaseWithEvents<Project>
   {
      #region Constructors
      public ProjectCollection()
      {
      }

      public ProjectCollection(ProjectCollection value)
      {
	      // Each copied project is added through Add, so this collection subscribes to it as well
	      // as the source collection.
	      AddRange(value);
      }

      public ProjectCollection(Project[] value)
      {
	      AddRange(value);
      }
      #endregion

      #region Collection Members
      public override Project this[int index]
      {
         get{return base[index];}
         set
         {
            // The old item is read before its slot is overwritten so its handler can be detached.
            // If the same project is stored again at its own index, the handler is detached once
            // and attached once, leaving exactly one subscription. value must not be null, because
            // subscribing to it would throw after the slot was already replaced.
            Project old = base[index];
            base[index] = value;
            if (old != null)
               old.ProjectChanged -= new EventHandler(OnProjectChanged);
            value.ProjectChanged += new EventHandler(OnProjectChanged);
         }
      }

      public override void Add(Project value)
      {
         base.Add (value);
         value.ProjectChanged += new EventHandler(OnProjectChanged);
      }

      public void AddRange(Project[] value)
      {
	      // Goes through Add rather than the base list so that every item gets its ProjectChanged
	      // subscription.
	      for (int i = 0; (i < value.Length); i = (i + 1))
		      Add(value[i]);
      }

      public void AddRange(ProjectCollection value)
      {
	      for (int i = 0; (i < value.Count); i = (i + 1))
		      Add(value[i]);
      }

      public override bool Contains(Project value)
      {
         return base.Contains(value);
      }

      public override void CopyTo(Project[] array, int index)
      {
         base.CopyTo(array, index);
      }

      public override int IndexOf(Project value)
      {
         return base.IndexOf(value);
      }

      public override void Insert(int index, Project value)
      {
         base.Insert(index, value);
         value.ProjectChanged += new EventHandler(OnProjectChanged);
      }

      /// <summary>
      /// Typed enumerator returned by GetEnumerator below. It wraps the enumerator of the base
      /// collection, reached through the IEnumerable cast, so it does not call back into the typed
      /// GetEnumerator.
      /// </summary>
      public class ProjectEnumerator : IEnumerator 
      {
		    private IEnumerator baseEnumerator ;
		    private IEnumerable temp;

		    public ProjectEnumerator(ProjectCollection mappings) 
		    {
			    this.temp =((IEnumerable)(mappings));
			    this.baseEnumerator = temp.GetEnumerator();
		    }

		    public Project Current 
		    {
			    get { return ((Project)(baseEnumerator.Current)); }
		    }

		    object IEnumerator.Current 
		    {
			    get { return baseEnumerator.Current ; }
		    }

		    public  bool MoveNext() 
		    {
			    return baseEnumerator.MoveNext() ;
		    }

		    bool IEnumerator.MoveNext() 
		    {
			    return baseEnumerator.MoveNext() ;
		    }

		    public  void Reset() 
		    {
			    baseEnumerator.Reset() ;
		    }

		    void IEnumerator.Reset() 
		    {
			    baseEnumerator.Reset() ;
		    }
	    }

      public ProjectEnumerator GetEnumerator()
      {
         return new ProjectEnumerator(this);
      }

      public override bool Remove(Project value)
      {
         bool ret = base.Remove(value);
         // The handler is detached even when base.Remove returned false; removing a delegate that
         // was never subscribed has no effect. A project added twice carries two subscriptions,
         // and each Remove takes away one of them.
         value.ProjectChanged -= new EventHandler(OnProjectChanged);
         return ret;
      }
      #endregion

      #region EventHandling
      /// <summary>
      /// Sender and arguments are ignored; any project change becomes a generic collection change.
      /// </summary>
      public void OnProjectChanged(object sender, EventArgs e)
      {
        FireCollectionChanged();
      }
      #endregion
   }
}
