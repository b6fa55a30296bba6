/*
 * Runs the Python script stored under the resource key "VVLenKhoiInoxSweep" as a Rhino command.
 * The first run reads the text from the "ScriptCode" resources, decodes it through DecryptString
 * and compiles it. The compiled code and its engine stay in fields, so later runs only bind the
 * active document and execute.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.Runtime;

[CommandStyle(Style.ScriptRunner)]
public class Command_VVLenKhoiInoxSweep : Command
{
  /// <summary>
  /// This is assigned together with m_compiledCode on the first successful load, and it is the
  /// scope in which every later run executes.
  /// </summary>
  private PythonScript m_script;
  private PythonCompiledCode m_compiledCode;

  public override string EnglishName
  {
    get { return "VVLenKhoiInoxSweep"; }
  }

  protected override Result RunCommand(RhinoDoc doc, RunMode mode)
  {
    // Load all versions of libraries before executing anything
    CompilerPlugin.LoadLibraries();
    if (null == m_compiledCode)
    {
      System.Resources.ResourceManager myManager = new System.Resources.ResourceManager("ScriptCode", System.Reflection.Assembly.GetExecutingAssembly());
      string scriptText = myManager.GetString("VVLenKhoiInoxSweep");
      // Decrypt the string
      scriptText = DecryptString(scriptText);
      m_script = PythonScript.Create();
      m_compiledCode = m_script.Compile(scriptText);
    }

    if (null == m_compiledCode)
    {
      RhinoApp.WriteLine( "The script code for {0} could not be retrieved or compiled.", EnglishName);
      // Failure is returned without an exception. Below, Success is returned once Execute returns,
      // and the script's own result is not checked.
      return Result.Failure;
    }

    m_script.ScriptContextDoc = doc;
    m_script.SetVariable("__name__", "__main__");
    // Execute the compiled script code
    m_compiledCode.Execute(m_script);
    return Result.Success;
  }

  // Decrypts the embedded script text
  private string DecryptString(string text)
  {
    // Check arguments.
    if (text == null)
        throw new ArgumentNullException("text");
    // An empty string returns before Base64 decoding, so no cipher is created for it.
    if (text.Length == 0)
        return string.Empty;

    // Convert the input string to a byte array
    byte[] bytesData = Convert.FromBase64String(text);

    // Define the decryption parameters
    var encAlg = new System.Security.Cryptography.RijndaelManaged();
    encAlg.KeySize = 128;
    encAlg.BlockSize = 128;

    Guid g = Guid.Empty;

    encAlg.Key = g.ToByteArray();
    encAlg.IV = g.ToByteArray();
    encAlg.Mode = System.Security.Cryptography.CipherMode.CBC;
    encAlg.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

    var decryptor = encAlg.CreateDecryptor();
    // Malformed Base64 above, or a byte count that is not a multiple of 16 here, throws an
    // exception rather than returning null.
    byte[] bytesData2 = decryptor.TransformFinalBlock(bytesData, 0, bytesData.Length);

    return System.Text.Encoding.UTF8.GetString(bytesData2);
  }
}
