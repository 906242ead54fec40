using System;
using UnityEngine;
using XMLEncrypto;

///	<summary>
/// XML File properties attached to a unique ID.
/// </summary>
[Serializable]
public sealed class FileProperties {
	/// <summary>
	/// Both fields are set only through serialization; code can read them but not write them.
	/// </summary>
	[SerializeField]
	private string id;
	[SerializeField]
	private XMLProperties xmlProperties;
	
	///	<summary>
	/// The unique ID of these properties (for searching).
	/// </summary>
	public string ID {
		get { return id;}
	}
	
	///	<summary>
	/// The XML file properties.
	/// </summary>
	public XMLProperties XMLProperties {
		get { return xmlProperties;}
	}
}
