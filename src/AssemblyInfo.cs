using System.Runtime.InteropServices;

// The plug-in's id, which Rhino requires of every plug-in.
[assembly: Guid("88bd25ef-bf98-4d9f-a3ac-aba8f1c89526")]

/// <summary>
/// The plug-in object Rhino creates when it loads VV. Its commands call LoadLibraries before they run
/// their scripts.
/// </summary>
public class CompilerPlugin : Rhino.PlugIns.PlugIn
{
  private static bool s_librariesLoaded;

  // Runs once a session. VV ships no Python library modules, so there is nothing more to load.
  internal static void LoadLibraries()
  {
    if (s_librariesLoaded)
      return;
    s_librariesLoaded = true;
  }
}
