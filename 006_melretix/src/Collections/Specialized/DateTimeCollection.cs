using System; 
using System.Runtime.CompilerServices;  

namespace melretix.Collections.Specialized 
{
	/// <summary> 
	///	Represents a strongly typed collection of System.DateTime objects.
	/// </summary>
	[Serializable()]
	public class DateTimeCollection : System.Collections.Generic.List<DateTime>
	{ 
		/// <summary> 
		/// Initializes a new instance of the DateTimeCollection. 
		/// </summary>
		public DateTimeCollection() : base() { } 
		
		/// <summary> 
		/// Initializes a new instance of the DateTimeCollection containing objects copied from the source collection. 
		/// </summary> 
		/// <param name="value">The source DateTimeCollection whose objects are copied to the new collection.</param> 
		public DateTimeCollection(DateTimeCollection value) : base() 
		{ 
			// A null source throws ArgumentNullException from AddRange.
			this.AddRange(value);
		} 

		/// <summary> 
		/// Initializes a new instance of the DateTimeCollection containing objects copied from the source array. 
		/// </summary> 
		/// <param name="value">The source array of DateTime values whose objects are copied to the new collection.</param> 
		public DateTimeCollection(DateTime[] value) : base() 
		{ 
			this.AddRange(value);
		} 
	}
}
