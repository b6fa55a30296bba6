// Stand-in for RhinoCommon's Rhino.Commands: only what the plug-in's commands use.
using System;

namespace Rhino.Commands
{
  public enum Result
  {
    Success = 0,
    Cancel = 1,
    Nothing = 2,
    Failure = 3,
  }

  public enum RunMode
  {
    Interactive = 0,
  }

  [Flags]
  public enum Style
  {
    ScriptRunner = 2,
  }

  [AttributeUsage(AttributeTargets.Class)]
  public sealed class CommandStyleAttribute : Attribute
  {
    public CommandStyleAttribute(Style styles)
    {
      Styles = styles;
    }

    public Style Styles { get; }
  }

  public abstract class Command
  {
    public abstract string EnglishName { get; }

    protected abstract Result RunCommand(RhinoDoc doc, RunMode mode);

    // The host runs a command as a user typing its name would.
    internal Result Run(RhinoDoc doc)
    {
      return RunCommand(doc, RunMode.Interactive);
    }
  }
}
