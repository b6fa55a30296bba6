"""VVCheckPW: checks a password against the one VVRegister saved."""
import System
import Rhino


def VVCheckPW():
    folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)
    path = System.IO.Path.Combine(folder, "VV", "register.txt")
    if not System.IO.File.Exists(path):
        Rhino.RhinoApp.WriteLine("VV is not registered. Run VVRegister first.")
        return Rhino.Commands.Result.Failure
    name, password = System.IO.File.ReadAllText(path).split("\n", 1)
    rc, answer = Rhino.Input.RhinoGet.GetString("Password for {0}".format(name), False, "")
    if rc != Rhino.Commands.Result.Success:
        return rc
    if answer != password:
        Rhino.RhinoApp.WriteLine("Wrong password.")
        return Rhino.Commands.Result.Failure
    Rhino.RhinoApp.WriteLine("Password correct.")
    return Rhino.Commands.Result.Success


if __name__ == "__main__":
    VVCheckPW()
