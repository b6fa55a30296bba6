"""VVAddToolbar: opens the VV toolbar file that ships beside the plug-in."""
import System
import Rhino


def VVAddToolbar():
    folder = System.IO.Path.GetDirectoryName(Rhino.PlugIns.PlugIn.PathFromName("VV"))
    toolbar = Rhino.RhinoApp.ToolbarFiles.Open(System.IO.Path.Combine(folder, "VV.rui"))
    if toolbar is None:
        Rhino.RhinoApp.WriteLine("The toolbar file VV.rui could not be opened.")
        return Rhino.Commands.Result.Failure
    Rhino.RhinoApp.WriteLine("Toolbar {0} opened.".format(toolbar.Name))
    return Rhino.Commands.Result.Success


if __name__ == "__main__":
    VVAddToolbar()
