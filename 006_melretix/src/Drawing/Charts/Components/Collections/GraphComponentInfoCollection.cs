/*
 * Maintains a process-wide registry of graph component descriptions, built from plug-ins marked
 * with GraphComponentAttribute. The registry is the static GraphComponents list, which the static
 * constructor fills through Populate. Add(string) and Remove(string) refresh the entries that come
 * from one plug-in file. GetFromSerializationName finds an entry by the serialization name
 * declared on its plug-in. Two static events announce new and changed components: after
 * SuspendEvents the raisers only count calls, and ResumeEvents fires each missed event once. Most
 * members are marked Synchronized, so instance members lock the instance and static members lock
 * the type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

// this
using melretix.Application.PlugIns;
using melretix.Application.PlugIns.Collections;
using melretix.Serialization;
using melretix.Application.Framework;

namespace melretix.Drawing.Charts.Components.Collections
{
   /// <summary>
   /// A collection that holds GraphComponentInfo-objects
   /// </summary>
	public class GraphComponentInfoCollection : melretix.Collections.Generic.GenericListCollectionBaseWithEvents<GraphComponentInfo>
	{
      /// <summary>
      /// Counts NewGraphComponent raises that were swallowed while events were suspended.
      /// ResumeEvents only checks whether it is above zero and then resets it.
      /// </summary>
      private static int NewGraphComponent_missed = 0;
      /// <summary>
      /// Shared by both raisers, so one suspension silences NewGraphComponent and
      /// GraphComponentChanged together.
      /// </summary>
      private static bool _events_suspended = false;

      private static int GraphComponentChanged_missed = 0;
      public static event EventHandler NewGraphComponent;
      public static event EventHandler<GraphComponentChangedEventArgs> GraphComponentChanged;

      /// <summary>
      /// Static field initializers run before the static constructor body, so this list already
      /// exists when Populate fills it.
      /// </summary>
      public static GraphComponentInfoCollection GraphComponents = new GraphComponentInfoCollection();

      [MethodImpl(MethodImplOptions.Synchronized)]
      static GraphComponentInfoCollection()
      {
         // Runs once, on the first use of the type, so the registry is filled from the plug-in
         // cache before any member is reached.
         Populate();
      }

      /// <summary>
      /// Private, so outside code can only build collections through the copying constructors;
      /// GraphComponents is created through this one.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private GraphComponentInfoCollection()
      {
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public GraphComponentInfoCollection(GraphComponentInfo[] items)
      {
         AddRange(items);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public GraphComponentInfoCollection(GraphComponentInfoCollection items)
      {
	      AddRange(items);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public virtual void AddRange(GraphComponentInfo[] items)
      {
	      foreach (GraphComponentInfo item in items)
		      Add(item);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public virtual void AddRange(GraphComponentInfoCollection items)
      {
	      foreach (GraphComponentInfo item in items)
		      Add(item);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public override void Add(GraphComponentInfo value)
      {
         base.Add(value);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public override bool Contains(GraphComponentInfo value)
      {
         return base.Contains(value);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public override int IndexOf(GraphComponentInfo value)
      {
         return base.IndexOf(value);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public override void Insert(int index, GraphComponentInfo value)
      {
         base.Insert (index, value);
      }

      public override GraphComponentInfo this[int index]
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         get
         {
            return base[index];
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         set
         {
            base[index] = value;
         }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public override bool Remove(GraphComponentInfo value)
      {
         return base.Remove(value);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public static void Populate()
      {
         // Locks the shared list object in addition to the type lock that the Synchronized
         // attribute takes. Clearing first makes a repeated call rebuild the registry instead of
         // appending duplicates.
         lock (GraphComponents)
         {
            GraphComponents.Clear();

            // gets all GraphComponentAttribute plug-ins from the plug-in cache and adds them
            PlugInInfoCollection collection = melretix.Application.PlugIns.PlugIns.GetPlugInsFromCache(typeof(GraphComponentAttribute), false);

            foreach (PlugInInfo pii in collection)
            {
               Attribute attr = pii.GetCustomAttribute(typeof(GraphComponentAttribute), false);
               if (attr != null)
               {
                  GraphComponentAttribute gca = (GraphComponentAttribute)attr;
                  if (gca != null)
                  {
                     // Each plug-in with the attribute becomes one entry, with name, category and
                     // user-creatable flag copied from the attribute.
                     GraphComponents.Add(new GraphComponentInfo(gca.Name, gca.Category, gca.UserCreatable, pii));
                  }
               }
            }
         }
      }
      /// <summary>
      /// Fires the NewGraphComponent event unless events are suspended.
      /// </summary>
      /// <param name="sender">Object that fired the event.</param>
      /// <param name="e">EventArgs-Object.</param>
      [MethodImpl(MethodImplOptions.Synchronized)]
      public static void OnNewGraphComponent(Object sender, EventArgs e)
      {
         // While events are not suspended, handlers run synchronously on the caller's thread,
         // still inside the type lock.
         if (!_events_suspended)
         {
            if (NewGraphComponent != null)
               NewGraphComponent(sender, e);
         }
         else
         {
            NewGraphComponent_missed++;
            return;
         }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public static void OnGraphComponentChanged(Object sender, GraphComponentChangedEventArgs e)
      {
         if (!_events_suspended)
         {
            if (GraphComponentChanged != null)
               GraphComponentChanged(sender, e);
         }
         else
         {
            GraphComponentChanged_missed++;
            return;
         }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public static void SuspendEvents()
      {
         // Nothing is queued; later raises only increase the missed counters.
         _events_suspended = true;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public static void ResumeEvents()
      {
         // Example: three OnNewGraphComponent calls and no OnGraphComponentChanged call while
         // suspended leave the counters at 3 and 0. Resuming fires NewGraphComponent once with a
         // null sender and fresh EventArgs, and does not fire GraphComponentChanged. A replayed
         // GraphComponentChanged carries default arguments: a null name and BuildAll false.
         _events_suspended = false;

         if (NewGraphComponent_missed > 0)
         {
            NewGraphComponent_missed = 0;
            if (NewGraphComponent != null)
               NewGraphComponent(null, new EventArgs());
         }

         if (GraphComponentChanged_missed > 0)
         {
            GraphComponentChanged_missed = 0;
            if (GraphComponentChanged != null)
               GraphComponentChanged(null, new GraphComponentChangedEventArgs());
         }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public GraphComponentInfo GetFromSerializationName(string serializationName)
      {
         // Returns the first entry in list order whose plug-in carries a
         // CustomSerializableAttribute with an equal name. Entries without the attribute are
         // skipped, and null is returned when nothing matches.
         for (int i = 0; i < Count; i++)
         {
            CustomSerializableAttribute csa = (CustomSerializableAttribute)this[i].PlugInInfo.GetCustomAttribute(typeof(CustomSerializableAttribute),true);
            if (csa != null && csa.SerializationName == serializationName)
               return this[i];
         }
         return null;
      }

      /// <summary>
      /// Remove the graph components within the given file from the collection.
      /// </summary>
      /// <param name="fileWithGraphComponents"></param>
      [MethodImpl(MethodImplOptions.Synchronized)]
      public void Remove(string fileWithGraphComponents)
      {
         // remove all entries from the given file
         for (int i = 0; i < this.Count; )
         {
            if (this[i].PlugInInfo.Path == fileWithGraphComponents)
               this.RemoveAt(i);
            else
               i++;
         }
      }
      /// <summary>
      /// Add the graph components within the given file to the collection.
      /// </summary>
      /// <param name="fileWithGraphComponents"></param>
      [MethodImpl(MethodImplOptions.Synchronized)]
      public void Add(string fileWithGraphComponents)
      {
         // remove it, so no duplicate entries are possible
         Remove(fileWithGraphComponents);

         // ...then scan DLL for PlugIns
         PlugInInfoCollection pluginsInFile = new PlugInInfoCollection();
         // Scan fills pluginsInFile with the types in that file that carry
         // GraphComponentAttribute.
         melretix.Application.PlugIns.PlugIns.Scan(fileWithGraphComponents, typeof(GraphComponentAttribute), pluginsInFile);

         foreach (PlugInInfo pii in pluginsInFile)
         {
            Attribute attr = pii.GetCustomAttribute(typeof(GraphComponentAttribute),true);
            if (attr != null)
            {
               GraphComponentAttribute gca = attr as GraphComponentAttribute;
               if (gca != null)
               {
                  // The new entries always go into the shared static GraphComponents list,
                  // whichever instance this method was called on.
                  GraphComponents.Add(new GraphComponentInfo(gca.Name, gca.Category, gca.UserCreatable, pii));
               }
            }
         }
      }
	}

	/// <summary>
	/// Describes a change either by naming one component or by setting BuildAll. The parameterless
	/// form leaves the name null and BuildAll false, and ResumeEvents sends that form.
	/// </summary>
	public class GraphComponentChangedEventArgs : EventArgs
	{
		public string ChangedGraphComponentName;
      public bool BuildAll;
		public GraphComponentChangedEventArgs()
		{
		}

      public GraphComponentChangedEventArgs(bool buildAll)
      {
         BuildAll = buildAll;
      }

      public GraphComponentChangedEventArgs(string changedGraphComponentName)
		{
			ChangedGraphComponentName = changedGraphComponentName;
		}
	}

   /// <summary>
   /// A collection that holds GraphComponentContext-objects
   /// </summary>
   public class GraphComponentContextCollection : System.Collections.CollectionBase
   {
      public GraphComponentContextCollection()
      {
      }

      /// <summary>
      /// Typed wrapper over the untyped List of CollectionBase; every member forwards to it and
      /// casts on the way out.
      /// </summary>
      public GraphComponentContextCollection(GraphComponentContext[] items)
      {
         AddRange(items);
      }

      public GraphComponentContextCollection(GraphComponentContextCollection items)
      {
         AddRange(items);
      }

      public virtual void AddRange(GraphComponentContext[] items)
      {
         foreach (GraphComponentContext item in items)
            List.Add(item);
      }

      public virtual void AddRange(GraphComponentContextCollection items)
      {
         foreach (GraphComponentContext item in items)
            List.Add(item);
      }

      public virtual void Add(GraphComponentContext value)
      {
         List.Add(value);
      }

      public virtual bool Contains(GraphComponentContext value)
      {
         return List.Contains(value);
      }

      public virtual int IndexOf(GraphComponentContext value)
      {
         return List.IndexOf(value);
      }

      public virtual void Insert(int index, GraphComponentContext value)
      {
         List.Insert(index, value);
      }

      public virtual GraphComponentContext this[int index]
      {
         get
         {
            return (GraphComponentContext)List[index];
         }
         set
         {
            List[index] = value;
         }
      }

      public virtual void Remove(GraphComponentContext value)
      {
         List.Remove(value);
      }

      /// <summary>
      /// The new modifier hides CollectionBase.GetEnumerator, so foreach over this type yields
      /// GraphComponentContext items through the typed Enumerator.
      /// </summary>
      public virtual new Enumerator GetEnumerator()
      {
         return new Enumerator(this);
      }

      public class Enumerator : System.Collections.IEnumerator
      {
         System.Collections.IEnumerator wrapped;

         public Enumerator(GraphComponentContextCollection collection) 
         {
            // The cast selects the base CollectionBase enumerator, not the hiding typed method, so
            // constructing this enumerator does not recurse.
            this.wrapped = ((System.Collections.CollectionBase)collection).GetEnumerator();
         }

         public GraphComponentContext Current 
         {
            get 
            { 
               return (GraphComponentContext) wrapped.Current;
            }
         }
         object System.Collections.IEnumerator.Current 
         {
            get 
            {
               return (GraphComponentContext) wrapped.Current;
            }
         }
         public bool MoveNext() 
         {
            return wrapped.MoveNext();
         }
         public void Reset() 
         {
            wrapped.Reset();
         }
      }
   }
}
