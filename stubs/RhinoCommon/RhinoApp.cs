// Stand-in for RhinoCommon's Rhino.RhinoApp and Rhino.RhinoDoc.
using System;
using Rhino.DocObjects;
using Rhino.UI;

namespace Rhino
{
  public static class RhinoApp
  {
    public static ToolbarFileCollection ToolbarFiles { get; } = new ToolbarFileCollection();

    public static void WriteLine(string message)
    {
      Console.Out.WriteLine(message);
    }

    public static void WriteLine(string format, params object[] args)
    {
      Console.Out.WriteLine(format, args);
    }
  }

  public class RhinoDoc
  {
    // The host has one document, open for the whole session.
    internal static RhinoDoc ActiveDoc { get; } = new RhinoDoc();

    public ObjectTable Objects { get; } = new ObjectTable();
  }
}
