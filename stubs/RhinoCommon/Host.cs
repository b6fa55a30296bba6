// Stand-in for the Rhino program: loads the plug-in files named on its command line, then runs the
// commands typed on standard input, one a line, their prompts reading the lines after them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.PlugIns;

namespace Rhino
{
  internal static class Host
  {
    // Writes a prompt and reads the answer, trimmed; null at the end of input.
    internal static string Prompt(string prompt)
    {
      Console.Write(prompt + ": ");
      string line = Console.ReadLine();
      if (Console.IsInputRedirected)
        Console.WriteLine(line);
      return line == null ? null : line.Trim();
    }

    private static int Main(string[] args)
    {
      var commands = new Dictionary<string, Command>(StringComparer.OrdinalIgnoreCase);
      commands["Line"] = new LineCommand();
      // The plug-in object first, then one instance of each command, kept for the session.
      foreach (string file in args)
      {
        var types = Assembly.LoadFrom(Path.GetFullPath(file)).GetTypes()
          .Where(t => !t.IsAbstract && (typeof(PlugIn).IsAssignableFrom(t) || typeof(Command).IsAssignableFrom(t)));
        foreach (Type type in types.OrderBy(t => typeof(Command).IsAssignableFrom(t)))
        {
          if (Activator.CreateInstance(type) is Command command)
            commands[command.EnglishName] = command;
        }
      }
      RhinoApp.WriteLine("Commands: {0}", string.Join(", ", commands.Keys));

      RhinoDoc doc = RhinoDoc.ActiveDoc;
      string name;
      while ((name = Prompt("Command")) != null)
      {
        if (name.Length == 0)
          continue;
        if (!commands.TryGetValue(name, out Command command))
          RhinoApp.WriteLine("Unknown command: {0}", name);
        else
        {
          try
          {
            command.Run(doc);
          }
          catch (Exception e)
          {
            RhinoApp.WriteLine("{0} failed: {1}", command.EnglishName, e.Message);
          }
        }
      }

      RhinoApp.WriteLine("Document objects: {0}", doc.Objects.List.Count);
      doc.Objects.Show(ObjectType.AnyObject);
      foreach (var toolbarFile in RhinoApp.ToolbarFiles.Files)
      {
        RhinoApp.WriteLine("Toolbar file {0}:", toolbarFile.Name);
        foreach (string button in toolbarFile.Buttons())
          RhinoApp.WriteLine("  {0}", button);
      }
      return 0;
    }

    // Rhino's own Line command, so that a user can make something to work on.
    private class LineCommand : Command
    {
      public override string EnglishName
      {
        get { return "Line"; }
      }

      protected override Result RunCommand(RhinoDoc doc, RunMode mode)
      {
        Point3d? start = GetPoint("Start of line");
        Point3d? end = start == null ? null : GetPoint("End of line");
        if (end == null)
          return Result.Cancel;
        doc.Objects.AddLine(start.Value, end.Value);
        return Result.Success;
      }

      // A point typed as x,y,z; anything else is asked again.
      private static Point3d? GetPoint(string prompt)
      {
        while (true)
        {
          string text = Prompt(prompt);
          if (string.IsNullOrEmpty(text))
            return null;
          var xyz = text.Split(',').Select(s => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : double.NaN).ToArray();
          if (xyz.Length == 3 && !xyz.Any(double.IsNaN))
            return new Point3d(xyz[0], xyz[1], xyz[2]);
        }
      }
    }
  }
}
