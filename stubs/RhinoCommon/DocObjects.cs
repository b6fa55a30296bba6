// Stand-in for RhinoCommon's Rhino.DocObjects: the document's objects, numbered as the host lists them.
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;

namespace Rhino.DocObjects
{
  [Flags]
  public enum ObjectType : uint
  {
    Curve = 4,
    Brep = 0x10,
    AnyObject = 0xFFFFFFFF,
  }

  internal class RhinoObject
  {
    internal RhinoObject(GeometryBase geometry)
    {
      Id = Guid.NewGuid();
      Geometry = geometry;
    }

    internal Guid Id { get; }

    internal GeometryBase Geometry { get; }
  }

  public class ObjRef
  {
    internal ObjRef(RhinoObject obj)
    {
      Object = obj;
    }

    internal RhinoObject Object { get; }

    public Curve Curve()
    {
      return Object.Geometry as Curve;
    }
  }

  public class ObjectTable
  {
    internal List<RhinoObject> List { get; } = new List<RhinoObject>();

    // Writes each object of the type with the number a user picks it by, and returns those numbers.
    internal List<int> Show(ObjectType filter)
    {
      var numbers = Enumerable.Range(1, List.Count).Where(n => (List[n - 1].Geometry.ObjectType & filter) != 0).ToList();
      foreach (int n in numbers)
        RhinoApp.WriteLine("  {0}: {1}", n, List[n - 1].Geometry.Describe());
      return numbers;
    }

    internal Guid AddLine(Point3d from, Point3d to)
    {
      return Add(new LineCurve(from, to));
    }

    public Guid AddBrep(Brep brep)
    {
      return Add(brep);
    }

    // The object keeps its place and number in the list.
    public Guid Transform(ObjRef objref, Transform xform, bool deleteOriginal)
    {
      if (!deleteOriginal)
        throw new NotSupportedException("The stand-in only transforms objects in place.");
      objref.Object.Geometry.Transform(xform);
      return objref.Object.Id;
    }

    private Guid Add(GeometryBase geometry)
    {
      var obj = new RhinoObject(geometry);
      List.Add(obj);
      return obj.Id;
    }
  }
}
