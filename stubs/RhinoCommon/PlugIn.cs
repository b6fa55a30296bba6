// Stand-in for RhinoCommon's Rhino.PlugIns.PlugIn: the host creates one for each plug-in file it loads.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.PlugIns
{
  public abstract class PlugIn
  {
    private static readonly List<PlugIn> s_loaded = new List<PlugIn>();

    protected PlugIn()
    {
      s_loaded.Add(this);
    }

    public string Name
    {
      get { return GetType().Assembly.GetName().Name; }
    }

    public static string PathFromName(string pluginName)
    {
      PlugIn plugin = s_loaded.FirstOrDefault(p => string.Equals(p.Name, pluginName, StringComparison.OrdinalIgnoreCase));
      return plugin == null ? null : plugin.GetType().Assembly.Location;
    }
  }
}
