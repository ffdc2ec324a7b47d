using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace melretix.Windows.Forms.Collections
{
	/// <summary>
	/// Commands keyed by command name; adding a second command with the same name throws.
	/// </summary>
	public class UserCommandCollection:DictionaryBase
	{
		#region Constructors
		/// <summary>
		/// Parameterless constructor
		/// </summary>
		public UserCommandCollection() {}
		#endregion

		#region Public Indexers
		/// <summary>
		/// Indexer keyed on the user command name
		/// </summary>
		public virtual UserCommand this[string key] 
		{
			get {return (UserCommand)Dictionary[key];}
			set {Dictionary[key] = value;}
		}
		#endregion

		#region Contains and ContainsKey
		/// <summary>
		/// Test for the existence of a value in this collection by key
		/// </summary>
		/// <param name="key">The key of the value to search for</param>
		/// <returns>If the value exists in the collection</returns>
		public virtual bool Contains(string key) 
		{
			return Dictionary.Contains(key);
		}

		/// <summary>
		/// Test for the existence of a value in this collection by key
		/// </summary>
		/// <param name="key">The key of the value to search for</param>
		/// <returns>If the value exists in the collection</returns>
		public virtual bool ContainsKey(string key) 
		{
			return Dictionary.Contains(key);
		}

		/// <summary>
		/// Test for the existence of a value in this collection
		/// </summary>
		/// <param name="value">The value to search for</param>
		/// <returns>If the value exists in the collection</returns>
		public virtual bool ContainsValue(UserCommand value) 
		{
			// Compares by reference, so an equal but separate UserCommand is not found.
			foreach (UserCommand item in Dictionary.Values) 
			{
				if (item == value) 
				{
					return true;
				}
			}
			return false;
		}
		#endregion

		#region Add, Remove, and Clear Methods
		/// <summary>
		/// Add a new key and value to the collection
		/// </summary>
		/// <param name="key">The key of the value being added</param>
		/// <param name="value">The value to add to the collection</param>
		public virtual void Add(string key, UserCommand value) 
		{
			Dictionary.Add(key, value);
		}

		/// <summary>
		/// Remove an item from this collection by key
		/// </summary>
		/// <param name="key">The key of the value to remove from the collection</param>
		public virtual void Remove(string key) 
		{
			Dictionary.Remove(key);
		}
		#endregion

		#region Other Public Members
		/// <summary>
		/// Returns an <see cref="ICollection"/> containing the Keys
		/// in this collection
		/// </summary>
		public virtual ICollection Keys 
		{
			get {return Dictionary.Keys;}
		}

		/// <summary>
		/// Returns an <see cref="ICollection"/> containing the Values
		/// in this collection
		/// </summary>
		public virtual ICollection Values 
		{
			get {return Dictionary.Values;}
		}
		#endregion

		#region Static Methods
		/// <summary>
		/// Get's all user commands of an object.
		/// </summary>
		public static UserCommandCollection GetUserCommands(object obj)
		{
			// obj must not be null; its runtime type, not the declared type, decides which methods
			// are found.
			UserCommandCollection userCommands = new UserCommandCollection();
			// Create a temporary methodinfo object
			MethodInfo[] methodInfos = obj.GetType().GetMethods();	
			UserCommandAttribute userCommandAttribute;

			// Fetch all methodInfos from the given object
			foreach(MethodInfo methodInfo in methodInfos)
			{
				// Check if it has user command attributes
				if(methodInfo.IsDefined(typeof(UserCommandAttribute), true))
				{
					// Fetch the first user command attribute
					userCommandAttribute = (UserCommandAttribute)methodInfo.GetCustomAttributes(typeof(UserCommandAttribute),true)[0];

					// Two methods carrying the same CommandName make Add throw, and the whole
					// lookup fails.
					userCommands.Add(userCommandAttribute.CommandName,new UserCommand(userCommandAttribute.CommandName,methodInfo,obj));
				}
			}
			return userCommands;
		}
		#endregion
	}
}
