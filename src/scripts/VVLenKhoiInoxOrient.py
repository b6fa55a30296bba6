"""VVLenKhoiInoxOrient: builds a stainless tube solid standing on each picked line."""
import Rhino
import scriptcontext


def VVLenKhoiInoxOrient():
    rc, objrefs = Rhino.Input.RhinoGet.GetMultipleObjects("Select lines", False, Rhino.DocObjects.ObjectType.Curve)
    if rc != Rhino.Commands.Result.Success:
        return rc
    rc, width = Rhino.Input.RhinoGet.GetNumber("Tube width", False, 25.0)
    if rc != Rhino.Commands.Result.Success:
        return rc
    rc, height = Rhino.Input.RhinoGet.GetNumber("Tube height", False, 25.0)
    if rc != Rhino.Commands.Result.Success:
        return rc
    for objref in objrefs:
        curve = objref.Curve()
        start = curve.PointAtStart
        # Plane X runs along the line, plane Y points up toward world Z, plane Z goes across.
        plane = Rhino.Geometry.Plane(start, curve.PointAtEnd - start, Rhino.Geometry.Vector3d.ZAxis)
        length = Rhino.Geometry.Interval(0, curve.GetLength())
        across = Rhino.Geometry.Interval(-width / 2, width / 2)
        box = Rhino.Geometry.Box(plane, length, Rhino.Geometry.Interval(0, height), across)
        scriptcontext.doc.Objects.AddBrep(box.ToBrep())
    Rhino.RhinoApp.WriteLine("Made {0} tube(s).".format(len(objrefs)))
    return Rhino.Commands.Result.Success


if __name__ == "__main__":
    VVLenKhoiInoxOrient()
