using UnityEngine;
using System;
using System.Collections.Generic;
using XMLEncrypto;

///	<summary>
/// XML file properties- manages file properties using ID values.
/// </summary>
[Serializable]
public sealed class XMLFileProperties : ScriptableObject {
	private static readonly string _path = "XMLEncrypto";
	private static XMLFileProperties _instance = null;
	private static List<XMLFileProperties> _instances = null;

	[HideInInspector]
	[SerializeField]
	private FileProperties[] fileProperties = new FileProperties[0];

	/// <summary>
	/// Obsolete. Gets a reference to created XMLFileProperties asset at "XMLEncrypto/XMLFileProperties" (this will change in future versions.
	/// </summary>
	[Obsolete("Using XMLFileProperties.Asset requires the asset to be located in a Resources folder under 'XMLEncrypto/'. Use XMLFileProperties directly to access the data you are looking for.", false)]
	public static XMLFileProperties Asset {
		get {
			// Loaded lazily and cached. Resources.Load returns null when the asset is missing, so
			// each access retries the load until one is found.
			if(_instance == null)
				_instance = Resources.Load(_path + "/" + typeof(XMLFileProperties).ToString()) as XMLFileProperties;
			return _instance;
		}
	}
	
	private static XMLFileProperties[] LoadAll {
		get {
			// Built on first use only; call RefreshAssetList to pick up assets loaded later.
			if(_instances == null)
				RefreshAssetList();
			return _instances.ToArray();
		}
	}
	
	/// <summary>
	/// Gets the file properties.
	/// </summary>
	/// <returns>The file properties.</returns>
	/// <param name="id">ID to search for in properties bank.</param>
	public FileProperties GetFileProperties(string id) {
		if(string.IsNullOrEmpty(id)){
			Debug.LogError(typeof(XMLFileProperties).ToString() + " - GetFileProperties(id): ID cannot be null or empty! Returning NULL");
			return null;
		}
		
		// The first entry with a matching ID wins, and later duplicates are ignored.
		foreach(FileProperties fp in fileProperties) {

			if(fp.ID == id){
				// The type is resolved by script name on first lookup. Type.GetType with a plain
				// name searches only the calling assembly and mscorlib.
				if(fp.XMLProperties.Type == null && fp.XMLProperties.Script != null)
					fp.XMLProperties.SetType(Type.GetType(fp.XMLProperties.Script.name));
				// Any hidden state is reset to visible on lookup, which changes the shared asset
				// entry itself.
				if(fp.XMLProperties.HideType != XMLProperties.Hidden.FALSE){
					fp.XMLProperties.Hide = false;
					fp.XMLProperties.HideType = XMLProperties.Hidden.FALSE;
				}
				
				return fp;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Finds the property with ID.
	/// </summary>
	/// <returns>The property with ID.</returns>
	/// <param name="id">ID to search for in properties bank.</param>
	public static FileProperties FindPropertyWithID(string id){
		// Searches every loaded asset in load order and returns the first match.
		foreach(XMLFileProperties obj in LoadAll){
			FileProperties fp = obj.GetFileProperties(id);
			if(fp != null)
				return fp;
		}
		
		return null;
	}
	
	/// <summary>
	/// Refreshs the asset list. (Searches "XMLEncrypto/" for the XMLFileProperties reference)
	/// </summary>
	public static void RefreshAssetList() {
		_instances = new List<XMLFileProperties>();
		UnityEngine.Object[] objs = Resources.LoadAll(_path, typeof(XMLFileProperties));
		foreach(UnityEngine.Object obj in objs) {
			_instances.Add(obj as XMLFileProperties);
		}
	}
}
