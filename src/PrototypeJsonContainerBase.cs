/*
 * Generic base for keyed lookup tables built from a JSON array. LoadData hands each array element
 * to the subclass's ParseData, which returns a key and a value to store in the dictionary. The
 * self-referencing type parameter lets the static loaders create and return the concrete subclass.
 * GetPrototype then looks entries up by key.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

/**
 * 类原型基类容器
 */
public abstract class PrototypeJsonContainerBase<TPrototypeContainer, TKey, TValue> where TPrototypeContainer : PrototypeJsonContainerBase<TPrototypeContainer, TKey, TValue>, new()
{
	/// <summary>
	/// Subclasses turn one array element into its key and its value.
	/// </summary>
	protected abstract void ParseData(JsonData listChildElement, out TKey id, out TValue prototypeInfo);
	
	protected IDictionary<TKey, TValue> _prototypeDic = new Dictionary<TKey, TValue>();

	protected PrototypeJsonContainerBase()
	{}

	public TValue GetPrototype(TKey id)
	{
		TValue keyValue ;
		// On a miss, keyValue is default(TValue), which is null for reference types; it is
		// returned after the warning.
		if (!_prototypeDic.TryGetValue(id, out keyValue))
		{
			Debug.LogWarning("cannot find prototype : id = " + id);
		}

		return keyValue;
	}

	// Load Config Data from textAsset
	public static TPrototypeContainer LoadData(TextAsset textAsset)
	{
		TPrototypeContainer container = new TPrototypeContainer();

		// A null asset logs an error and returns null instead of a container.
		if (textAsset == null) {
			Debug.LogError ("Data null error!");
			return null;
		}
		string str = textAsset.text;
		// The text must parse to a JSON array, because the overload below indexes the elements by
		// position.
		JsonData _strData = JsonMapper.ToObject (str);
		return LoadData(_strData);			
	}
	
	public static TPrototypeContainer LoadData(JsonData jsonData)
	{
		TPrototypeContainer container = new TPrototypeContainer();
		
		JsonData listElement = jsonData;
		
		for (int i = 0; i < listElement.Count; i++)
		{
			TKey key;
			TValue prototypeInfo;
			container.ParseData(listElement[i], out key, out prototypeInfo);
			// Dictionary.Add throws on a duplicate key, so two elements with the same key stop the
			// load.
			container._prototypeDic.Add(key, prototypeInfo);
		}
		
		return container;
	}
}
