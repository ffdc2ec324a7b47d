/*
 * A list of Type objects that can be created empty or filled from a Type array or from another
 * such collection.
 */
using System;
using System.Collections.Generic;

namespace melretix.Collections.Specialized
{
	/// <summary>
	/// collection of types
	/// </summary>
	public class TypeCollection : List<Type>
	{
		public TypeCollection()
		{
		}

		public TypeCollection(Type[] items)
		{
			AddRange(items);
		}

        public TypeCollection(TypeCollection items)
        {
            AddRange(items);
        }
    }
}
