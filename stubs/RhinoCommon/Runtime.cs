// Stand-in for RhinoCommon's Rhino.Runtime Python hosting: IronPython runs the scripts for real.
using IronPython.Hosting;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;

namespace Rhino.Runtime
{
  public class PythonScript
  {
    // One engine for the session, as in Rhino; scripts import RhinoCommon and the scriptcontext module.
    private static ScriptEngine s_engine;
    private static ScriptScope s_scriptContext;

    private PythonScript()
    {
      Scope = s_engine.CreateScope();
    }

    internal ScriptScope Scope { get; }

    internal static ScriptEngine Engine
    {
      get { return s_engine; }
    }

    public object ScriptContextDoc
    {
      get { return s_scriptContext.GetVariable("doc"); }
      set { s_scriptContext.SetVariable("doc", value); }
    }

    public static PythonScript Create()
    {
      if (s_engine == null)
      {
        s_engine = Python.CreateEngine();
        s_engine.Runtime.LoadAssembly(typeof(PythonScript).Assembly);
        s_scriptContext = Python.CreateModule(s_engine, "scriptcontext");
      }
      return new PythonScript();
    }

    public void SetVariable(string name, object value)
    {
      Scope.SetVariable(name, value);
    }

    // Statements, not a file: a file's compile would set __name__ over the one the command gives.
    public PythonCompiledCode Compile(string script)
    {
      try
      {
        return new PythonCompiledCode(s_engine.CreateScriptSourceFromString(script, SourceCodeKind.Statements).Compile());
      }
      catch (SyntaxErrorException e)
      {
        RhinoApp.WriteLine("Syntax error in line {0}: {1}", e.Line, e.Message);
        return null;
      }
    }
  }

  public class PythonCompiledCode
  {
    private readonly CompiledCode m_code;

    internal PythonCompiledCode(CompiledCode code)
    {
      m_code = code;
    }

    // True when the script ran to its end, false after its error is printed.
    public bool Execute(PythonScript scope)
    {
      try
      {
        m_code.Execute(scope.Scope);
        return true;
      }
      catch (System.Exception e)
      {
        RhinoApp.WriteLine(PythonScript.Engine.GetService<ExceptionOperations>().FormatException(e));
        return false;
      }
    }
  }
}
