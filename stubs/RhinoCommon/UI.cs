// Stand-in for RhinoCommon's Rhino.UI toolbar files: a file is read as RhinoUI XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Rhino.UI
{
  public class ToolbarFileCollection
  {
    private readonly Dictionary<string, ToolbarFile> m_open = new Dictionary<string, ToolbarFile>();

    internal IEnumerable<ToolbarFile> Files
    {
      get { return m_open.Values; }
    }

    // Null where the file is missing or not XML; a file already open is given again.
    public ToolbarFile Open(string path)
    {
      path = Path.GetFullPath(path);
      if (m_open.TryGetValue(path, out ToolbarFile file))
        return file;
      try
      {
        file = new ToolbarFile(path, XDocument.Load(path));
      }
      catch (Exception e) when (e is IOException || e is XmlException)
      {
        return null;
      }
      m_open[path] = file;
      return file;
    }
  }

  public class ToolbarFile
  {
    private readonly string m_path;
    private readonly XDocument m_xml;

    internal ToolbarFile(string path, XDocument xml)
    {
      m_path = path;
      m_xml = xml;
    }

    public string Name
    {
      get { return Path.GetFileNameWithoutExtension(m_path); }
    }

    // Each button as "toolbar: macro", the macro found by the button's left_macro_id.
    internal IEnumerable<string> Buttons()
    {
      var macros = m_xml.Descendants("macro_item").ToDictionary(m => (string)m.Attribute("guid"), m => (string)m.Element("script"));
      return from toolbar in m_xml.Descendants("toolbar")
             from button in toolbar.Elements("tool_bar_item")
             select string.Format("{0}: {1}", toolbar.Element("text").Value.Trim(), macros[(string)button.Element("left_macro_id")]);
    }
  }
}
