using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace VV.Tests
{
  // Each test starts the host with bin/VV.rhp, types the lines a user would, and reads what it prints.
  public class HostTests
  {
    /// <summary>
    /// Four levels up from the test output folder (tests/bin/&lt;configuration&gt;/net10.0) is the
    /// repository root.
    /// </summary>
    private static readonly string s_repo = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));

    // The host built in the same configuration as the tests.
    private static readonly string s_host = Path.Combine(s_repo, "stubs/RhinoCommon/bin",
      new DirectoryInfo(AppContext.BaseDirectory).Parent.Name, "net10.0/RhinoCommon.dll");

    private static string Run(string appData, params string[] lines)
    {
      var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
      start.ArgumentList.Add(s_host);
      start.ArgumentList.Add(Path.Combine(s_repo, "bin/VV.rhp"));
      // A null appData gives the run its own new temporary folder, so settings carry from one run
      // to another only when the same folder is passed.
      start.Environment["XDG_CONFIG_HOME"] = appData ?? Directory.CreateTempSubdirectory().FullName;
      using (Process process = Process.Start(start))
      {
        process.StandardInput.Write(string.Join("\n", lines) + "\n");
        // Closing input makes the host's prompt return null, which ends its command loop and
        // prints the final listing.
        process.StandardInput.Close();
        string output = process.StandardOutput.ReadToEnd();
        Assert.True(process.WaitForExit(60000));
        return output;
      }
    }

    [Fact]
    public void SpinnerTurnsALineAndReusesItsScript()
    {
      // The expected end point, a half turn from 10,0,0 in all, holds only if the second Spinner
      // run turns the line as the first did.
      string output = Run(null, "Line", "0,0,0", "10,0,0", "Spinner", "1", "90", "Spinner", "1", "90");
      Assert.Contains("1: Line from 0,0,0 to -10,0,0", output);
    }

    [Theory]
    [InlineData("VVLenKhoiInoxSweep", "Solid from 0,-10,-5 to 100,10,5")]
    [InlineData("VVLenKhoiInoxOrient", "Solid from 0,-10,0 to 100,10,10")]
    [InlineData("VVLenKhoiINoxNguoc", "Solid from 0,-10,-10 to 100,10,0")]
    public void TubeCommandBuildsASolidOnTheLine(string command, string solid)
    {
      // The line is object 1, so the solid is listed as object 2; the three rows differ only in
      // whether the 10-high z range is centred on, above or below the line.
      string output = Run(null, "Line", "0,0,0", "100,0,0", command, "1", "20", "10");
      Assert.Contains("2: " + solid, output);
    }

    [Fact]
    public void TubeCommandWithAnEmptyPickAddsNothing()
    {
      // An empty pick ends the command, leaving only the line.
      string output = Run(null, "Line", "0,0,0", "100,0,0", "VVLenKhoiInoxSweep", "");
      Assert.Contains("Document objects: 1", output);
    }

    [Fact]
    public void VVAddToolbarOpensTheToolbarWithItsSixButtons()
    {
      string output = Run(null, "VVAddToolbar");
      Assert.Contains("Toolbar VV opened.", output);
      string[] commands = { "Spinner", "VVCheckPW", "VVLenKhoiINoxNguoc", "VVLenKhoiInoxOrient", "VVLenKhoiInoxSweep", "VVRegister" };
      // The trailing newline makes each macro match whole, not as the start of a longer one.
      Assert.All(commands, c => Assert.Contains("VV: ! _" + c + "\n", output));
    }

    [Fact]
    public void VVCheckPWChecksThePasswordVVRegisterSaved()
    {
      string appData = Directory.CreateTempSubdirectory().FullName;
      Assert.Contains("VV is not registered. Run VVRegister first.", Run(appData, "VVCheckPW"));
      Assert.Contains("an registered.", Run(appData, "VVRegister", "an", "secret"));
      string output = Run(appData, "VVCheckPW", "secret", "VVCheckPW", "wrong");
      // The host echoes redirected input after its prompt, so each answer and the reply that
      // follows it appear on consecutive lines.
      Assert.Contains("Password for an: secret\nPassword correct.", output);
      Assert.Contains("Password for an: wrong\nWrong password.", output);
    }
  }
}
