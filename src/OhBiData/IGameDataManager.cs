/*
 * Defines a manager for one kind of game data: it reports keys and data file URIs, tests and takes
 * incoming data, and resolves data references to objects; the generic form returns typed results.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Framework;

namespace OhBiData
{
	public interface IGameDataManager
	{
		ICollection<string> GetKeys();
		
		bool CanHandle (object data);
		void UpdateData (object data);
		void OnDataUpdated ();
		void ResetData ();
		object GetData ();
		List<object> ResolveGameDataReference (IEnumerable<GameDataReference> list);
		object ResolveGameDataReference (GameDataReference dataRef);
		
		string Name { get; }
		IList<string> GetDataFilesURI (string assetsRoot);
		Type DataType { get; }
		Type SerializedDataType { get; }
	}

	public interface IGameDataManager<T> : IGameDataManager
		where T : GameData
	{
		/// <summary>
		/// Hides the object-returning GetData with a list typed to T.
		/// </summary>
		List<T> GetData ();
		List<T> ResolveGameDataReference (IEnumerable<GameDataReference<T>> list);
		T ResolveGameDataReference (GameDataReference<T> dataRef);
	}
}
