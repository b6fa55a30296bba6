"""VVRegister: saves a user name and password in VV/register.txt under the application-data folder."""
import System
import Rhino


def VVRegister():
    rc, name = Rhino.Input.RhinoGet.GetString("User name", False, "")
    if rc != Rhino.Commands.Result.Success:
        return rc
    rc, password = Rhino.Input.RhinoGet.GetString("Password", False, "")
    if rc != Rhino.Commands.Result.Success:
        return rc
    folder = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "VV")
    System.IO.Directory.CreateDirectory(folder)
    System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "register.txt"), name + "\n" + password)
    Rhino.RhinoApp.WriteLine("{0} registered.".format(name))
    return Rhino.Commands.Result.Success


if __name__ == "__main__":
    VVRegister()
