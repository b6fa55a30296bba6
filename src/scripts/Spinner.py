"""Spinner: spins the picked objects in place about the world Z axis through the origin."""
import math
import Rhino
import scriptcontext


def Spinner():
    rc, objrefs = Rhino.Input.RhinoGet.GetMultipleObjects("Select objects", False, Rhino.DocObjects.ObjectType.AnyObject)
    if rc != Rhino.Commands.Result.Success:
        return rc
    rc, angle = Rhino.Input.RhinoGet.GetNumber("Spin angle", False, 90.0)
    if rc != Rhino.Commands.Result.Success:
        return rc
    xform = Rhino.Geometry.Transform.Rotation(math.radians(angle), Rhino.Geometry.Vector3d.ZAxis, Rhino.Geometry.Point3d.Origin)
    for objref in objrefs:
        scriptcontext.doc.Objects.Transform(objref, xform, True)
    Rhino.RhinoApp.WriteLine("Spun {0} object(s).".format(len(objrefs)))
    return Rhino.Commands.Result.Success


if __name__ == "__main__":
    Spinner()
