/*
 * Event arguments that carry the attribute and local name given to the constructor, plus a
 * Substitute that a handler may fill in.
 */
using System;
using System.Xml.Serialization;

namespace melretix.Serialization {
	#region Event Delegates

	public class CustomSerializableTypeNotFoundArgs : EventArgs {
		/// <summary>
		/// Starts null and the constructor leaves it unset.
		/// </summary>
		public ICustomSerializable Substitute = null;
		public string LocalName = null;
		public CustomSerializableAttribute CustomSerializableAttribute = null;
		
		public CustomSerializableTypeNotFoundArgs(CustomSerializableAttribute customSerializableAttribute, string localName) {
			LocalName = localName;
			CustomSerializableAttribute = customSerializableAttribute;
		}
	}
	#endregion Event Delegates
}
