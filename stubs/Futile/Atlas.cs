// Stand-in for Futile's atlas manager (Futile can't be had here): atlases are read for real, as Unity's
// Resources would, from Resources/<path>.txt beside the build (TexturePacker's JSON hash form); fonts are
// registered with their element, and no glyphs are read since nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

public class FAtlasElement
{
	public string name;
	public string atlasPath;
	public float width, height;
}

public class FAtlasManager
{
	Dictionary<string, FAtlasElement> elements = new Dictionary<string, FAtlasElement>();
	Dictionary<string, string> fontElements = new Dictionary<string, string>();

	public void LoadAtlas(string path)
	{
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
		using (JsonDocument atlas = JsonDocument.Parse(File.ReadAllText(file)))
		{
			foreach (JsonProperty frame in atlas.RootElement.GetProperty("frames").EnumerateObject())
			{
				JsonElement rect = frame.Value.GetProperty("frame");
				FAtlasElement element = new FAtlasElement();
				element.name = Path.GetFileNameWithoutExtension(frame.Name);
				element.atlasPath = path;
				element.width = rect.GetProperty("w").GetSingle();
				element.height = rect.GetProperty("h").GetSingle();
				this.elements[element.name] = element;
			}
		}
	}

	public void UnloadAtlas(string path)
	{
		foreach (FAtlasElement element in new List<FAtlasElement>(this.elements.Values))
		{
			if (element.atlasPath == path)
			{
				this.elements.Remove(element.name);
			}
		}
	}

	public FAtlasElement GetElementWithName(string name)
	{
		FAtlasElement element;
		if (!this.elements.TryGetValue(name, out element))
		{
			throw new KeyNotFoundException("Futile: no element named '" + name + "' in the loaded atlases");
		}
		return element;
	}

	/// <summary>
	/// configPath and both offsets are ignored here; Futile itself builds the font from the config
	/// read at configPath.
	/// </summary>
	public void LoadFont(string name, string elementName, string configPath, float offsetX, float offsetY)
	{
		this.GetElementWithName(elementName);
		this.fontElements[name] = elementName;
	}

	public void CheckFontLoaded(string name)
	{
		if (!this.fontElements.ContainsKey(name))
		{
			throw new KeyNotFoundException("Futile: no font named '" + name + "' has been loaded");
		}
	}
}
