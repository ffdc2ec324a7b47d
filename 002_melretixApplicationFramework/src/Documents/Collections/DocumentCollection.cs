namespace melretix.Application.Framework.Documents.Collections
{
    using System;
    using System.Drawing.Design;
    using System.Collections;

    /// <summary>
    /// Typed list of Document. All changes go through CollectionBase.List, whose validation rejects
    /// null; duplicates are accepted.
    /// </summary>
    public class DocumentCollection : CollectionBase
    {
        /// <summary>
        /// Initializes a new instance of <see cref="DocumentCollection"/>.
        /// </summary>
        public DocumentCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="DocumentCollection"/> based on an array of <see cref="Document"/>.
        /// </summary>
        /// <param name="items">A <see cref="Document[]"/> from which the contents are copied</param>
        public DocumentCollection(Document[] items)
        {
            // A null array throws when enumerated. Items are added one at a time, so if one fails
            // the earlier ones remain.
            this.AddRange(items);
        }
        
        /// <summary>
        /// Initializes a new instance of <see cref="DocumentCollection"/> based on another <see cref="DocumentCollection"/>.
        /// </summary>
        /// <param name="items">A <see cref="DocumentCollection"/> from which the contents are copied</param>
        public DocumentCollection(DocumentCollection items)
        {
            // Passing this collection to itself fails, because it grows while its own enumerator
            // runs.
            this.AddRange(items);
        }
        
        /// <summary>
        /// Copies the elements of an array to the end of the <see cref="DocumentCollection"/>.
        /// </summary>
        /// <param name="items">
        /// An array of type <see cref="Document"/> containing the objects to add to the collection.
        /// </param>
        public virtual void AddRange(Document[] items)
        {
            foreach (Document document in items)
            {
                this.List.Add(document);
            }
        }
        
        /// <summary>
        /// Adds the contents of another <see cref="DocumentCollection"/> to the end of the collection.
        /// </summary>
        /// <param name="items">
        /// A <see cref="DocumentCollection"/> containing the objects to add to the collection.
        /// </param>
        public virtual void AddRange(DocumentCollection items)
        {
            // Uses the typed Enumerator below.
            foreach (Document document in items)
            {
                this.List.Add(document);
            }
        }
        
        /// <summary>
        /// Adds a <see cref="Document"/> with the specified value to the 
        /// <see cref="DocumentCollection"/> .
        /// </summary>
        /// <param name="value">The <see cref="Document"/> to add.</param>
        public virtual void Add(Document value)
        {
            this.List.Add(value);
        }

        /// <summary>
        /// Determines whether a <see cref="Document"/> is in the 
        /// <see cref="DocumentCollection"/>.
        /// </summary>
        /// <param name="value">The <see cref="Document"/> to search for in the 
        /// <see cref="DocumentCollection"/>.</param>
        /// <returns><c>true</c> if value is found in the 
        /// <see cref="DocumentCollection"/>; otherwise, <c>false</c>.</returns>
        public virtual bool Contains(Document value)
        {
            // Matches by Equals, which Document does not override, so by reference: a different
            // instance with the same path is not found.
            return this.List.Contains(value);
        }
        
        /// <summary>
        /// Retrieves the index of a specified <see cref="Document"/> object in the 
        /// <see cref="DocumentCollection"/>.
        /// </summary>
        /// <param name="value">The <see cref="Document"/> to locate in the
        /// <see cref="DocumentCollection"/>.</param>
        /// <returns>The index of the item or -1 if not found.</returns>
        public virtual int IndexOf(Document value)
        {
            return this.List.IndexOf(value);
        }
        
        /// <summary>
        /// Inserts a <see cref="Document"/> into the 
        /// <see cref="DocumentCollection"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which value should
        /// be inserted.</param>
        /// <param name="value">The <see cref="Document"/> to insert.</param>
        public virtual void Insert(int index, Document value)
        {
            // The index may equal Count to append; outside 0..Count it throws
            // ArgumentOutOfRangeException.
            this.List.Insert(index, value);
        }

        /// <summary>
        /// Gets the <see cref="Document"/> at the specified index in the
        /// in the current instance.
        /// </summary>
        /// <value>
        /// The <see cref="Document"/> at the specified index.
        /// </value>
        public virtual Document this[int index]
        {
            // Throws ArgumentOutOfRangeException unless 0 <= index < Count.
            get { return ((Document) List[index]); }
            set { List[index] = value; }
        }
        
        /// <summary>
        /// Removes of a specified <see cref="Document"/> object from the
        /// <see cref="DocumentCollection"/>.
        /// </summary>
        /// <param name="value">The <see cref="Document"/> to remove.</param>
        public virtual void Remove(Document value)
        {
            this.List.Remove(value);
        }

        /// <summary>
        /// Determines whether a <see cref="string"/> based on the path is in the 
        /// <see cref="DocumentCollection"/>.
        /// </summary>
        /// <param name="documentPath">The path to search for in the 
        /// <see cref="DocumentCollection"/>.</param>
        /// <returns><c>true</c> if value is found in the 
        /// <see cref="DocumentCollection"/>; otherwise, <c>false</c>.</returns>
        public bool Contains(string documentPath)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // Case-insensitive text comparison with no path normalization: "C:\Docs\A.xml"
                // matches "c:\docs\a.XML", but "C:\Docs\..\Docs\A.xml" does not. A null
                // documentPath matches documents whose FullPath is null.
                if (String.Compare(this[i].FullPath, documentPath, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns an enumerator that can iterate through the 
        /// <see cref="DocumentCollection"/>.
        /// </summary>
        /// <returns>An <see cref="Enumerator"/> for the 
        /// <see cref="DocumentCollection"/>.</returns>
        /// <seealso cref="IEnumerator"/>
        public new virtual Enumerator GetEnumerator()
        {
            // Hides CollectionBase.GetEnumerator so foreach over a DocumentCollection variable
            // yields Document; through IEnumerable the base enumerator is used.
            return new Enumerator(this);
        }

        #region Nested enumerator class

        /// <summary>
        /// Supports type-safe iteration over a <see cref="DocumentCollection"/>.
        /// </summary>
        public class Enumerator : IEnumerator
        {
            private IEnumerator wrapped;

            /// <summary>
            /// Initializes a new instance of the <see cref="Enumerator"/> class.
            /// </summary>
            /// <param name="collection"/>
            public Enumerator(DocumentCollection collection)
            {
                // The cast selects the base GetEnumerator; calling the hiding method here would
                // construct Enumerators endlessly.
                this.wrapped = ((CollectionBase)collection).GetEnumerator();
            }

            /// <summary>
            /// Gets the current element in the collection.
            /// </summary>
            /// <value>
            /// The current element in the collection.
            /// </value>
            public Document Current
            {
                // Valid only after MoveNext returned true; changing the collection during
                // enumeration makes the wrapped enumerator throw.
                get { return (Document) wrapped.Current; }
            }

            /// <summary>
            /// Gets the current element in the collection.
            /// </summary>
            /// <value>
            /// The current element in the collection.
            /// </value>
            object IEnumerator.Current
            {
                get { return (Document) wrapped.Current; }
            }

            /// <summary>
            /// Advances the enumerator to the next element of the collection.
            /// </summary>
            /// <returns>
            /// <c>true</c> if the enumerator was successfully advanced to the next element; 
            /// <c>false</c> if the enumerator has passed the end of the collection.
            /// </returns>
            public bool MoveNext()
            {
                return wrapped.MoveNext();
            }

            /// <summary>
            /// Sets the enumerator to its initial position, which is before the first element in the collection.
            /// </summary>
            public void Reset()
            {
                wrapped.Reset();
            }
        }

        #endregion Nested enumerator class
    }
}
