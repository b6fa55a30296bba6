// Stand-in for RhinoCommon's Rhino.Input.RhinoGet: prompts on the host's command line.
using System;
using System.Globalization;
using System.Linq;
using Rhino.Commands;
using Rhino.DocObjects;

namespace Rhino.Input
{
  public static class RhinoGet
  {
    // Objects are picked by the numbers the host lists them with, separated by spaces or commas.
    public static Result GetMultipleObjects(string prompt, bool acceptNothing, ObjectType filter, out ObjRef[] rhObjects)
    {
      rhObjects = null;
      var objects = RhinoDoc.ActiveDoc.Objects.List;
      var numbers = RhinoDoc.ActiveDoc.Objects.Show(filter);
      while (true)
      {
        string text = Host.Prompt(prompt);
        if (string.IsNullOrEmpty(text))
          return Empty(text, acceptNothing);
        int[] picked = text.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries)
          .Select(s => int.TryParse(s, out int n) && numbers.Contains(n) ? n : 0).Distinct().ToArray();
        if (picked.Contains(0))
          continue;
        rhObjects = picked.Select(n => new ObjRef(objects[n - 1])).ToArray();
        return Result.Success;
      }
    }

    // Enter keeps the number given as the default.
    public static Result GetNumber(string prompt, bool acceptNothing, ref double outputNumber)
    {
      while (true)
      {
        string text = Host.Prompt(string.Format(CultureInfo.InvariantCulture, "{0} <{1}>", prompt, outputNumber));
        if (text == null)
          return Result.Cancel;
        if (text.Length == 0)
          return Result.Success;
        if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
        {
          outputNumber = number;
          return Result.Success;
        }
      }
    }

    public static Result GetString(string prompt, bool acceptNothing, ref string outputString)
    {
      string text = Host.Prompt(prompt);
      if (string.IsNullOrEmpty(text))
        return Empty(text, acceptNothing);
      outputString = text;
      return Result.Success;
    }

    // The end of input cancels; an empty answer gives nothing where that is accepted.
    private static Result Empty(string text, bool acceptNothing)
    {
      return text != null && acceptNothing ? Result.Nothing : Result.Cancel;
    }
  }
}
