/*
 * Keeps a list of Reference objects without duplicates, and saves or restores it through the
 * custom serializer. Each adding path checks ContainsValue first, which compares with the
 * Reference == operator and so calls the left element's Equals. Base references therefore match by
 * SerializationName, and a DllReference on the left matches by file name. Duplicates are dropped
 * silently, including while loading.
 */
using System;

using melretix.Serialization;
using melretix.Collections.Generic;

namespace melretix.Compilation.References.Collections {

	[CustomSerializable("{2FA0341E-B9D9-4e34-944E-E874A45C9D31}")]
	public class ReferenceCollection : GenericListCollectionBaseWithEvents<Reference>, ICustomSerializable 
	{
		#region Constructors
		public ReferenceCollection() {}

		public ReferenceCollection(Reference[] items) {
			AddRange(items);
		}

		public ReferenceCollection(ReferenceCollection items) {
			AddRange(items);
		}

		#endregion

		#region Methods
		public virtual void AddRange(Reference[] items) {
			foreach (Reference i in items) 
			{
				if (!ContainsValue(i)) 
				{
					base.Add(i);
				}
			}
		}

		public virtual void AddRange(ReferenceCollection items) {
			foreach (Reference i in items) 
			{
				if (!ContainsValue(i)) 
				{
					base.Add(i);
				}
			}
		}

		public override void Add(Reference value) {
			if (!ContainsValue(value)) 
			{
				base.Add(value);
			}
		}

		public override bool Contains(Reference value) {
			return base.Contains(value);
		}

		public override int IndexOf(Reference value) {
			return base.IndexOf (value);
		}

		public override void Insert(int index, Reference value) {
			if (!ContainsValue(value)) 
			{
				base.Insert(index, value);
			}
		}

		public override Reference this[int index] {
			get {
				return base [index];
			}
			set {
				// Assigning a value equal to any element, including the one already at index,
				// leaves the list unchanged.
				if (!Contains(value)) 
				{
					base[index] = value;
				}
			}
		}

		public override bool Remove(Reference value) {
			return base.Remove (value);
		}

		public bool HasInvalidReference {
			get {
				for (int i = 0; i < Count; i++) {
					// Returns true at the first reference whose IsValid is false; an empty
					// collection gives false.
					if (!this[i].IsValid) 
						return true;
				}
				return false;
			}

		}

		public virtual bool ContainsValue(Reference value) {
			for (int i = 0; i < Count; i++) {
				if (this[i] == value) {
					return true;
				}
			}
			return false;
		}
		#endregion

		#region Constructor

		public ReferenceCollection(Serializer serializer) { Serialize(serializer); }
		#endregion
	
		#region Serialization
		public void Serialize(Serializer serializer) {
			serializer.StartElement("ReferenceCollection");
			// The loop runs for the count that DataElement returns; when loading, each reference
			// read goes through Add, so one equal to an earlier reference is dropped.
			int count = serializer.DataElement("Count", Count);
			for (int i = 0; i < count; i++) {
				if (serializer.Saving) {
					serializer.DataElement<Reference>("Reference", this[i]);
				}
				else {
					
					Add( serializer.DataElement<Reference>("Reference", null) );
				}
			}
			serializer.EndElement();
		}
		#endregion Serialization
		
		#region Overrides
		public override int GetHashCode() {
			// Sums the element hashes in a long and keeps its low 32 bits on the cast back to int,
			// so the order of elements does not change the result.
			long sum = 0;
			for (int i = 0; i < Count; i++) {
				sum += this[i].GetHashCode();
			}
			return (int)sum;
		}
		#endregion Overrides
	}
}
