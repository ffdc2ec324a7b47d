using System;
using System.Collections;
using melretix.Application.PlugIns;
using melretix.Application.PlugIns.Collections;

namespace melretix.Serialization
{
	/// <summary>
	/// This class acts like a dictionary whose key is CustomSerializableAttribute and whose value is the PlugInInfo
	/// of a plugin carrying that CustomSerializableAttribute. The constructor fills it from the cached plugins.
	/// As the class inherits from DictionaryBase, it can be used as a hash table of PlugInInfo objects
	/// whose key is CustomSerializableAttribute.
	/// </summary>
	internal class CustomSerializableAttributeToPlugInInfoAssociation :  DictionaryBase
	{
		public CustomSerializableAttributeToPlugInInfoAssociation()
		{
			//Associate each cached plugin's PlugInInfo with its CustomSerializableAttribute:
			this.UpdateAssociation();
		}

		/// <summary>
		/// Drops every attribute whose plug-in came from the given file path; the comparison is
		/// exact string equality, so a path spelled differently stays in the map.
		/// </summary>
		public void RemoveSerializableObject(string file)
		{
			// Keys are collected first and removed afterwards, because removing entries while
			// iterating the Keys collection would invalidate the enumerator.
			ArrayList removethese=new ArrayList();
			foreach(CustomSerializableAttribute attribute in this.Keys)
			{
				if(this[attribute].Path==file)
				{
					removethese.Add(attribute);
				}
			}
			for(int i=0; i<removethese.Count; i++)
			{
				this.Remove((CustomSerializableAttribute)removethese[i]);
			}
		}

		/// <summary>
		/// Scans a single file and maps its attributes; the indexer overwrites, so a duplicate key
		/// replaces the older entry silently, unlike UpdateAssociation.
		/// </summary>
		public void AddSerializableObject(string file)
		{
			PlugInInfoCollection infos=new PlugInInfoCollection();

			//scan the given file:
			PlugIns.Scan(file, typeof(CustomSerializableAttribute), infos);

			foreach(PlugInInfo info in infos)
			{
				Attribute attribute=info.GetCustomAttribute(typeof(CustomSerializableAttribute), false);
				if (attribute!=null)
				{
					CustomSerializableAttribute sca=attribute as CustomSerializableAttribute;
					this[sca]=info;
				}
			}
		}


		//BEGIN - dealing the DictionaryBase---------------------------------------------------------------------

		//the following functions allow us to use instances of this class as hashes of PlugInInfo objects
		//_____________________________________________________________________________________

		public virtual PlugInInfo this[CustomSerializableAttribute key] 
		{
			get 
			{
				return (PlugInInfo)Dictionary[key];
			}
			set 
			{
				Dictionary[key] = value;
			}
		}

		public virtual void Add(CustomSerializableAttribute key,PlugInInfo value) {Dictionary.Add(key,value);}
		public virtual bool Contains(CustomSerializableAttribute key) {return Dictionary.Contains(key);}
		public virtual bool ContainsKey(CustomSerializableAttribute key) {return Dictionary.Contains(key);}
		/// <summary>
		/// Values are compared by reference, not by equality.
		/// </summary>
		public virtual bool ContainsValue(PlugInInfo value) {foreach (PlugInInfo item in Dictionary.Values) {if(item==value) {return true;};};return false;}
		public virtual void Remove(CustomSerializableAttribute key) {Dictionary.Remove (key);}

		public virtual ICollection Keys { get { return Dictionary.Keys;}}
		public virtual ICollection Values { get { return Dictionary.Values;}}


		/// <summary>
		/// Rebuilds the map from the plug-in cache; the first plug-in with a given attribute wins,
		/// and each later duplicate only shows a message box.
		/// </summary>
		public void UpdateAssociation()
		{
			//indicate that all existing dictionary entries are invalid by clearing the dictionary:
			this.Clear();

			PlugInInfoCollection infos=PlugIns.GetPlugInsFromCache(typeof(CustomSerializableAttribute), false);

			foreach(PlugInInfo info in infos)
			{
				Attribute attribute=info.GetCustomAttribute(typeof(CustomSerializableAttribute), false);
				if (attribute!=null)
				{
					CustomSerializableAttribute sca=attribute as CustomSerializableAttribute;
					if (!ContainsKey(sca))
					{
						Add(sca,info);
					}
					else
					{
						System.Windows.Forms.MessageBox.Show("Duplicate serializable object's name "+sca.ToString());
					}
				}
			}
		}
		//_____________________________________________________________________________________

		//END - dealing the DictionaryBase-----------------------------------------------------------------------
	}
}
