using System;
using System.Collections.Generic;
using Landevik.Common.Log;

namespace Landevik.Common.Data
{
	/// <summary>
	/// A data manager is an object wich gets and sets
	/// objects like configuration specificators, language
	/// specificators or other data, and indexes them in a dictionary.
	/// </summary>
	public class DataManager<D>
	{
		#region Private
		/// <summary>
		/// Internal data keeper
		/// </summary>
		private Dictionary<string, D> LoadedDatas;
		#endregion

		#region Constructor
		/// <summary>
		/// Create a new data manager with the type specified
		/// by generic types
		/// </summary>
		public DataManager()
		{
			LoadedDatas = new Dictionary<string, D>();
		}
		#endregion
		#region Properties
		/// <summary>
		/// Gets the dictionary of keys
		/// </summary>
		public Dictionary<string,D>.KeyCollection Keys
		{
			get
			{
				// Keys and Values are live views of the internal dictionary. Changing the manager
				// while enumerating them throws InvalidOperationException.
				return LoadedDatas.Keys;
			}
		}
		/// <summary>
		/// Gets the dictionary of values
		/// </summary>
		public Dictionary<string,D>.ValueCollection Values
		{
			get
			{
				return LoadedDatas.Values;
			}
		}
		#endregion
		#region Exists
		/// <summary>
		/// Checks if the value is matching index
		/// </summary>
		/// <param name="idx">data index</param>
		/// <returns>true, if the existence of value is confirmed</returns>
		public bool Exists(string idx)
		{
			// A null key makes ContainsKey throw ArgumentNullException. Set and Get catch that
			// exception and log it.
			return LoadedDatas.ContainsKey(idx); 
		}
		#endregion
		#region Set
		/// <summary>
		/// Sets a loaded data
		/// </summary>
		/// <param name="idx">Index of the data or key</param>
		/// <param name="val">Value of the data</param>
		/// <returns>void</returns>
		public void Set(string idx, D val)
		{
			// Replaces any existing value under the key, where Dictionary.Add alone would throw on
			// a duplicate. With a null key the exception is only logged and nothing is stored.
			try
			{
				// Delete the old
				if(Exists(idx))
					LoadedDatas.Remove(idx);
				// Replace with new
                LoadedDatas.Add(idx, val);
			}
			catch(Exception ex)
			{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("DataManager::Set", "Can't set data '" + idx + "' : " + ex.ToString());
			}
		}
		#endregion
		#region Get
		/// <summary>
		/// Gets a value associated with the index sent
		/// </summary>
		/// <param name="idx">Index of the data or key.</param>
		/// <returns>the value, or the default value if none</returns>
		public D Get(string idx)
		{
			try
			{
				if(LoadedDatas.ContainsKey(idx))
				{
					return LoadedDatas[idx];
				}
			}
			catch(Exception ex)
			{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("DataManager::Get", "Can't retreive data '" + idx + "' : " + ex.ToString()); 
			}
			// A missing key returns default(D): null for reference types and zero for numbers.
			// Callers cannot tell a missing entry from a stored default.
			return default(D);
		}
		#endregion
	}
}
