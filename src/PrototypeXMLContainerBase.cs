/*
 * Same keyed lookup-table pattern as the JSON container, but read from XML. The asset text is
 * parsed into an XmlDocument, and each child element of the root "list" element goes to the
 * subclass's ParseData. The key and value it returns are stored for GetPrototype.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Xml;
using LitJson;

/**
 * 类原型基类容器
 */
public abstract class PrototypeXMLContainerBase<TPrototypeContainer, TKey, TValue> where TPrototypeContainer : PrototypeXMLContainerBase<TPrototypeContainer, TKey, TValue>, new()
{
	protected abstract void ParseData(XmlElement listChildElement, out TKey id, out TValue prototypeInfo);
	
	protected IDictionary<TKey, TValue> _prototypeDic = new Dictionary<TKey, TValue>();

	protected PrototypeXMLContainerBase()
	{}

	public TValue GetPrototype(TKey id)
	{
		TValue keyValue ;
		// On a miss, default(TValue) is returned after the warning.
		if (!_prototypeDic.TryGetValue(id, out keyValue))
		{
			Debug.LogWarning("cannot find prototype : id = " + id);
		}

		return keyValue;
	}

	public static TPrototypeContainer LoadData(TextAsset textAsset)
	{
		TPrototypeContainer container = new TPrototypeContainer();
		XmlDocument doc = new XmlDocument();
		// A null resolver stops the parser from fetching external DTDs or entities.
		doc.XmlResolver = null;

		try
		{
			if (null != textAsset)
			{
				doc.LoadXml(textAsset.text);
			}
			else
			{
				// A null asset returns null without logging anything.
				return null;
			}
		}
		catch (Exception ex)
		{			
			// Malformed XML is logged and gives null instead of an exception.
			Debug.Log("Load Xml error :" + ex.ToString());
			return null;
		}

		// Takes the first child named "list"; if the root element has another name, this is null
		// and the loop below throws.
		XmlElement list = doc["list"];

		// "*" selects element children only, so text and comments between entries are skipped.
		foreach (XmlElement listChildElement in list.SelectNodes("*"))
		{
			TKey key;
			TValue prototypeInfo;
			container.ParseData(listChildElement, out key, out prototypeInfo);
			// A repeated key makes Dictionary.Add throw.
			container._prototypeDic.Add(key, prototypeInfo);
		}
		
		return container;
	}
}
