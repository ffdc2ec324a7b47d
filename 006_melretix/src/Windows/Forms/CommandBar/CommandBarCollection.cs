using System;
using System.Collections;

namespace melretix.Windows.Forms.CommandBar
{
   public class CommandBarCollection : ICollection, IEnumerable
   {
      /// <summary>
      /// Creates a new child band collection (called automatically from BandsCollection)
      /// </summary>
      /// <param name="commandBarManager">Main collection to make functional using new band collection</param>
      public CommandBarCollection(CommandBarManager commandBarManager)
      {
         this.commandBarManager = commandBarManager;
      }

      #region IEnumerable Members

      // Return the band enumerator
      public IEnumerator GetEnumerator()
      {
         return bands.GetEnumerator();
      }

      #endregion

      #region ICollection Members

      // Count property
      public int Count
      {
         get { return bands.Count; }
      }

      // Not supported
      public bool IsSynchronized
      {
         get { return false; }
      }

      // Synchronization root of the underlying list
      public object SyncRoot
      {
         get { return bands.SyncRoot; }
      }

      // Copy to target array
      public void CopyTo(Array array, int index)
      {
         bands.CopyTo(array, index);
      }

      // Band copy
      public void CopyTo(CommandBar[] array, int index)
      {
         bands.CopyTo(array, index);
      }

      #endregion

      // Add a new Band
      public int Add(CommandBar commandBar)
      {
         // Duplicates are rejected with -1 and the manager is not told, so its bar count stays in
         // step with this list.
         if (!Contains(commandBar))
         {
            int ret = bands.Add(commandBar);
            commandBarManager.AddCommandBar();

            // Return index for new item
            return ret;
         }
         else
            return -1;
      }

      // Add a new Band
      public int Add(CommandBar commandBar, int position, int xSize)
      {
         if (!Contains(commandBar))
         {
            int ret = bands.Add(commandBar);
            // Same as Add but passes the placement on to the manager; position and xSize are not
            // checked here.
            commandBarManager.AddCommandBar(position, xSize);

            // Return index for new item
            return ret;
         }
         else
            return -1;
      }

      // Remove all Bands
      public void Clear()
      {
         // Remove all controls
         while (Count > 0)
            RemoveAt(0);
      }

      // Does control exist?
      public bool Contains(CommandBar commandBar)
      {
         return bands.Contains(commandBar);
      }

      // Find control in collection
      public int IndexOf(CommandBar commandBar)
      {
         return bands.IndexOf(commandBar);
      }

      // Remove a control instance
      public void Remove(CommandBar commandBar)
      {
         // The manager is told even when the bar was not in the list, unlike Add which skips
         // duplicates.
         bands.Remove(commandBar);
         commandBarManager.RemoveCommandBar(commandBar);
      }

      // Remove the control at a given index
      public void RemoveAt(int index)
      {
         // Get the requested control
         CommandBar commandBar = (CommandBar)bands[index];
         // The bar is read before removal because the manager needs the instance, not the index.
         bands.RemoveAt(index);
         commandBarManager.RemoveCommandBar(commandBar);
      }

      // Band access
      public CommandBar this[int index]
      {
         get { return (CommandBar)bands[index]; } // Get
      }

      CommandBarManager commandBarManager;

      // Private variables
      private ArrayList bands = new ArrayList();
   }
} // end melretix.Windows.Forms.CommandBar namespace
