/*
 * Checks the data layer with small inline inputs: tables that load rows from JSON or XML text, the
 * JSON and XML value readers and writers, resource lookups under Art, the JSON file writer, and
 * two geometry helpers. ItemRow and the two table classes are the least a table needs: a row type
 * and a ParseData that turns one element into an id and a row.
 */
using System;
using System.IO;
using System.Xml;
using LitJson;
using UnityEngine;
using Xunit;

class ItemRow : PrototypeInfoBase
{
	public string Name;
}

class ItemJsonTable : PrototypeJsonContainerBase<ItemJsonTable, int, ItemRow>
{
	protected override void ParseData(JsonData element, out int id, out ItemRow row)
	{
		row = new ItemRow { _pid = GEJsonTool.JsonGetInt(element["id"]), Name = GEJsonTool.JsonGetStr(element["name"]) };
		// The id handed back is the row's own _pid, so GetPrototype(2) finds the row whose id
		// field is 2.
		id = row._pid;
	}
}

class ItemXmlTable : PrototypeXMLContainerBase<ItemXmlTable, int, ItemRow>
{
	protected override void ParseData(XmlElement element, out int id, out ItemRow row)
	{
		row = new ItemRow { _pid = MyXmlTools.XmlGetInt(element, "id"), Name = MyXmlTools.XmlGetStr(element, "name") };
		id = row._pid;
	}
}

public class DataTests
{
	public DataTests()
	{
		TestHost.Reset();
	}

	[Fact]
	public void ConfigTablesLoadRowsFromATextAsset()
	{
		ItemJsonTable json = ItemJsonTable.LoadData(new TextAsset("[{\"id\":1,\"name\":\"sword\"},{\"id\":2,\"name\":\"shield\"}]"));
		ItemXmlTable xml = ItemXmlTable.LoadData(new TextAsset("<list><!-- items --><item id=\"1\" name=\"sword\"/><item id=\"2\" name=\"shield\"/></list>"));

		Assert.Equal("shield", json.GetPrototype(2).Name);
		Assert.Equal("shield", xml.GetPrototype(2).Name);
		// An id that no row carries gives null.
		Assert.Null(json.GetPrototype(3));
		Assert.Null(xml.GetPrototype(3));
	}

	[Fact]
	public void ConfigTablesRefuseMissingOrBadData()
	{
		// A null asset and cut-off XML give null. Two rows with the same id make LoadData throw
		// ArgumentException.
		Assert.Null(ItemJsonTable.LoadData((TextAsset)null));
		Assert.Null(ItemXmlTable.LoadData(null));
		Assert.Null(ItemXmlTable.LoadData(new TextAsset("<list><item id=\"1\"")));
		Assert.Throws<ArgumentException>(() => ItemJsonTable.LoadData(new TextAsset("[{\"id\":1,\"name\":\"a\"},{\"id\":1,\"name\":\"b\"}]")));
		Assert.Throws<ArgumentException>(() => ItemXmlTable.LoadData(new TextAsset("<list><item id=\"1\" name=\"a\"/><item id=\"1\" name=\"b\"/></list>")));
	}

	[Fact]
	public void JsonReadersParseTheirFormats()
	{
		// Empty text reads as -1 for numbers, but unparseable text reads as 0. Arrays split on
		// '#', where a bad part becomes 0 and empty text gives an empty array.
		Assert.Equal(-1, GEJsonTool.JsonGetInt(new JsonData(string.Empty)));
		Assert.Equal(0, GEJsonTool.JsonGetInt(new JsonData("abc")));
		Assert.Equal(12, GEJsonTool.JsonGetInt(new JsonData(12)));
		Assert.Equal(-1f, GEJsonTool.JsonGetFloat(new JsonData(string.Empty)));
		Assert.Equal(string.Empty, GEJsonTool.JsonGetStr(new JsonData(string.Empty)));
		Assert.Equal(new[] { 1, 2, 3 }, GEJsonTool.JsonGetIntArray(new JsonData("1#2#3")));
		Assert.Equal(new[] { 1, 0 }, GEJsonTool.JsonGetIntArray(new JsonData("1#x")));
		Assert.Equal(new[] { 0.5f, 2f }, GEJsonTool.JsonGetFloatArray(new JsonData("0.5#2")));
		Assert.Empty(GEJsonTool.JsonGetIntArray(new JsonData(string.Empty)));
		Assert.True(GEJsonTool.JsonGetBool(new JsonData(true)));
	}

	[Fact]
	public void XmlWritersAndReadersRoundTrip()
	{
		// Writes values through both the plain and the tag writers, then reads each back with the
		// matching reader. Positions pair coordinates with ',' and separate points with ';', so
		// "1,2;3,4" reads as (1,2) and (3,4).
		StringWriter text = new StringWriter();
		XmlTextWriter writer = new XmlTextWriter(text);
		writer.WriteStartElement("row");
		MyXmlTools.AddXmlElement(writer, "name", "sword");
		MyXmlTools.AddXmlElement(writer, "hp", "12");
		MyXmlTools.AddXmlElement(writer, "speed", "1.5");
		MyXmlTools.AddXmlArray(writer, "ids", new[] { 1, 2, 3 });
		MyXmlTools.AddXmlArray(writer, "rates", new[] { 0.5f, 2f });
		MyXmlTools.AddXmlElement(writer, "path", "1,2;3,4");
		MyXmlTools.AddXmlTagElement(writer, "tagName", "shield");
		MyXmlTools.AddXmlTagElement(writer, "tagHp", "7");
		MyXmlTools.AddXmlTagElement(writer, "tagSpeed", "2.5");
		MyXmlTools.AddXmlTagArray(writer, "tagIds", new[] { 4, 5 });
		MyXmlTools.AddXmlTagElement(writer, "tagRates", "0.5,1");
		MyXmlTools.AddXmlTagElement(writer, "tagPath", "5,6");
		writer.WriteEndElement();
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(text.ToString());
		XmlElement row = doc.DocumentElement;

		Assert.Equal("sword", MyXmlTools.XmlGetStr(row, "name"));
		Assert.Equal(12, MyXmlTools.XmlGetInt(row, "hp"));
		Assert.Equal(1.5f, MyXmlTools.XmlGetFloat(row, "speed"));
		Assert.Equal(new[] { 1, 2, 3 }, MyXmlTools.XmlGetIntArray(row, "ids"));
		Assert.Equal(new[] { 0.5f, 2f }, MyXmlTools.XmlGetFloatArray(row, "rates"));
		Assert.Equal(new[] { new Vector2(1, 2), new Vector2(3, 4) }, MyXmlTools.XmlGetPosArray(row, "path"));
		Assert.Equal("shield", MyXmlTools.XmlTagGetStr(row, "tagName"));
		Assert.Equal(7, MyXmlTools.XmlTagGetInt(row, "tagHp"));
		Assert.Equal(2.5f, MyXmlTools.XmlTagGetFloat(row, "tagSpeed"));
		Assert.Equal(new[] { 4, 5 }, MyXmlTools.XmlTagGetIntArray(row, "tagIds"));
		Assert.Equal(new[] { 0.5f, 1f }, MyXmlTools.XmlTagGetFloatArray(row, "tagRates"));
		Assert.Equal(new[] { new Vector2(5, 6) }, MyXmlTools.XmlTagGetPosArray(row, "tagPath"));
	}

	[Fact]
	public void XmlReadersAnswerAMissingKey()
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml("<row/>");
		XmlElement row = doc.DocumentElement;

		// Each reader handles a missing key: numbers give -1, strings null, and arrays come back
		// empty.
		Assert.Equal(-1, MyXmlTools.XmlGetInt(row, "no"));
		Assert.Null(MyXmlTools.XmlGetStr(row, "no"));
		Assert.Equal(-1f, MyXmlTools.XmlGetFloat(row, "no"));
		Assert.Empty(MyXmlTools.XmlGetIntArray(row, "no"));
		Assert.Empty(MyXmlTools.XmlGetFloatArray(row, "no"));
		Assert.Empty(MyXmlTools.XmlGetPosArray(row, "no"));
		Assert.Equal(-1, MyXmlTools.XmlTagGetInt(row, "no"));
		Assert.Null(MyXmlTools.XmlTagGetStr(row, "no"));
		Assert.Equal(-1f, MyXmlTools.XmlTagGetFloat(row, "no"));
		Assert.Empty(MyXmlTools.XmlTagGetIntArray(row, "no"));
		Assert.Empty(MyXmlTools.XmlTagGetFloatArray(row, "no"));
		Assert.Empty(MyXmlTools.XmlTagGetPosArray(row, "no"));
	}

	[Fact]
	public void ResourcesLoadFromTheirFoldersUnderArt()
	{
		GameObject prefab = new GameObject("prefab");
		AudioClip clip = new AudioClip();
		TextAsset data = new TextAsset("{}");
		Host.AddResource("Art/hero.prefab", prefab);
		Host.AddResource("Art/UI/package_UI/ui/Main", prefab);
		Host.AddResource("Art/Model/General/g1", prefab);
		Host.AddResource("Art/Model/Item/i1", prefab);
		Host.AddResource("Art/Effect/fx/boom", prefab);
		Host.AddResource("Art/Editor/Prefab/map1", prefab);
		Host.AddResource("Art/Sound/bgm", clip);
		Host.AddResource("Art/Sound/voice", prefab);
		Host.AddResource("Art/Data/items.json", data);

		// Each loader puts its own folder under Art and drops the extension, so "/ui/Main.prefab"
		// becomes Art/UI/package_UI/ui/Main. LoadPrefabSound returns only a clip, so the prefab
		// stored at Art/Sound/voice gives null.
		Assert.Same(prefab, GEResourcesLoader.LoadPrefabByName("hero.prefab"));
		Assert.Same(prefab, GEResourcesLoader.LoadPrefabUI("/ui/Main.prefab"));
		Assert.Same(prefab, GEResourcesLoader.LoadPrefabGeneral("g1.prefab"));
		Assert.Same(prefab, GEResourcesLoader.LoadPrefabItem("/i1"));
		Assert.Same(prefab, GEResourcesLoader.LoadPrefabEffect("fx/boom.prefab"));
		Assert.Same(prefab, GEResourcesLoader.LoadPrefabMapData("map1.prefab"));
		Assert.Same(clip, GEResourcesLoader.LoadPrefabSound("/bgm.mp3"));
		Assert.Same(prefab, GEResourcesLoader.LoadPrefabSoundObejct("/voice.prefab"));
		Assert.Same(data, GEResourcesLoader.LoadTextAsset("items.json"));
		Assert.Null(GEResourcesLoader.LoadPrefabSound("/voice.mp3"));
		Assert.Null(GEResourcesLoader.LoadPrefabUI("missing"));

		// Cuts at the first dot even when a slash follows it. Text without a dot comes back
		// unchanged.
		Assert.Equal("a", TKMathTools.TrimExtension("a.b/c"));
		Assert.Equal("plain", TKMathTools.TrimExtension("plain"));
	}

	[Fact]
	public void WriteOutFileReplacesTheContent()
	{
		string path = Path.Combine(Path.GetTempPath(), "pm-json-" + Environment.ProcessId + ".json");
		PMJsonStreamTool tool = new PMJsonStreamTool();

		tool.WriteOutFile("{\"a\":1}", path);
		tool.WriteOutFile("{\"b\":2}", path);

		// The second write replaced the first. TrimEnd allows for a trailing newline.
		Assert.Equal("{\"b\":2}", File.ReadAllText(path).TrimEnd());
		File.Delete(path);
	}

	[Fact]
	public void MathHelpers()
	{
		// Angles run from +y and grow counterclockwise: toward +x gives -90, toward -x gives 90,
		// and straight up gives 0.
		Assert.Equal(-90f, GEMath2dTools.PointToAngle(new Vector3(1, 1, 0), new Vector3(2, 1, 0)), 3);
		Assert.Equal(90f, GEMath2dTools.PointToAngle(Vector3.zero, new Vector3(-1, 0, 0)), 3);
		Assert.Equal(0f, GEMath2dTools.PointToAngle(Vector3.zero, new Vector3(0, 1, 0)), 3);

		// Trace: the direction is normalized to (0,0,1). The plane through z=5 with normal +z has
		// distance -5, so Raycast gives (10 + 5) / 1 = 15 and the hit is (1,2,-10) + 15*(0,0,1) =
		// (1,2,5). A plane with normal +x is parallel to the ray, and then the helper returns the
		// ray's origin.
		Ray ray = new Ray(new Vector3(1, 2, -10), new Vector3(0, 0, 2));
		Vector3 hit = TKMathTools.GetIntersectionOfRayAndPlane(ray, new Plane(new Vector3(0, 0, 1), new Vector3(0, 0, 5)));
		Assert.Equal(new[] { 1f, 2f, 5f }, new[] { hit.x, hit.y, hit.z });
		Vector3 parallel = TKMathTools.GetIntersectionOfRayAndPlane(ray, new Plane(new Vector3(1, 0, 0), Vector3.zero));
		Assert.Equal(new[] { 1f, 2f, -10f }, new[] { parallel.x, parallel.y, parallel.z });
	}
}
