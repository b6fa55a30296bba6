// Stand-in for RhinoCommon's Rhino.Geometry: the members the plug-in's scripts call, with real math.
using System;
using System.Globalization;
using System.Linq;
using Rhino.DocObjects;

namespace Rhino.Geometry
{
  /// <summary>
  /// The coordinates are read-only here, whereas RhinoCommon's Point3d lets X, Y and Z be set.
  /// </summary>
  public struct Point3d
  {
    public Point3d(double x, double y, double z)
    {
      X = x;
      Y = y;
      Z = z;
    }

    public static Point3d Origin
    {
      get { return new Point3d(0, 0, 0); }
    }

    public double X { get; }
    public double Y { get; }
    public double Z { get; }

    public static Vector3d operator -(Point3d a, Point3d b)
    {
      return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    }

    public static Point3d operator +(Point3d p, Vector3d v)
    {
      return new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
    }

    // Rounded so that a rotation's rounding noise does not show; + 0.0 turns -0 into 0.
    public override string ToString()
    {
      return string.Join(",", new[] { X, Y, Z }.Select(c => (Math.Round(c, 6) + 0.0).ToString(CultureInfo.InvariantCulture)));
    }
  }

  /// <summary>
  /// Its components are read-only as well, whereas RhinoCommon's Vector3d lets them be set.
  /// </summary>
  public struct Vector3d
  {
    public Vector3d(double x, double y, double z)
    {
      X = x;
      Y = y;
      Z = z;
    }

    public static Vector3d ZAxis
    {
      get { return new Vector3d(0, 0, 1); }
    }

    public double X { get; }
    public double Y { get; }
    public double Z { get; }

    internal double Length
    {
      get { return Math.Sqrt(X * X + Y * Y + Z * Z); }
    }

    public static Vector3d operator *(Vector3d v, double t)
    {
      return new Vector3d(v.X * t, v.Y * t, v.Z * t);
    }

    public static Vector3d operator -(Vector3d a, Vector3d b)
    {
      return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    }

    internal static double Dot(Vector3d a, Vector3d b)
    {
      return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
    }

    internal static Vector3d Cross(Vector3d a, Vector3d b)
    {
      return new Vector3d(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
    }

    internal Vector3d Unit()
    {
      return this * (1 / Length);
    }
  }

  /// <summary>
  /// A class holding only the top three rows of the matrix, so it can express only affine
  /// transforms. RhinoCommon's Transform is a struct with a full 4x4 matrix.
  /// </summary>
  public class Transform
  {
    private readonly double[,] m_m = new double[3, 4];

    // Rodrigues' rotation about the axis through the centre; the last column is the translation.
    public static Transform Rotation(double angleRadians, Vector3d rotationAxis, Point3d rotationCenter)
    {
      Vector3d k = rotationAxis.Unit();
      double[] a = { k.X, k.Y, k.Z }, c = { rotationCenter.X, rotationCenter.Y, rotationCenter.Z };
      double cos = Math.Cos(angleRadians), sin = Math.Sin(angleRadians);
      double[,] cross = { { 0, -k.Z, k.Y }, { k.Z, 0, -k.X }, { -k.Y, k.X, 0 } };
      var xform = new Transform();
      for (int i = 0; i < 3; i++)
      {
        for (int j = 0; j < 3; j++)
          xform.m_m[i, j] = (i == j ? cos : 0) + sin * cross[i, j] + (1 - cos) * a[i] * a[j];
        xform.m_m[i, 3] = c[i] - Enumerable.Range(0, 3).Sum(j => xform.m_m[i, j] * c[j]);
      }
      return xform;
    }

    internal Point3d Apply(Point3d p)
    {
      double[] r = new double[3];
      for (int i = 0; i < 3; i++)
        r[i] = m_m[i, 0] * p.X + m_m[i, 1] * p.Y + m_m[i, 2] * p.Z + m_m[i, 3];
      return new Point3d(r[0], r[1], r[2]);
    }
  }

  public struct Interval
  {
    public Interval(double t0, double t1)
    {
      T0 = t0;
      T1 = t1;
    }

    public double T0 { get; }
    public double T1 { get; }
  }

  public struct Plane
  {
    // X follows xDirection; Y is yDirection made square to X; Z = X x Y.
    public Plane(Point3d origin, Vector3d xDirection, Vector3d yDirection)
    {
      Origin = origin;
      XAxis = xDirection.Unit();
      YAxis = (yDirection - XAxis * Vector3d.Dot(yDirection, XAxis)).Unit();
      ZAxis = Vector3d.Cross(XAxis, YAxis);
    }

    internal Point3d Origin { get; }
    internal Vector3d XAxis { get; }
    internal Vector3d YAxis { get; }
    internal Vector3d ZAxis { get; }
  }

  public struct Box
  {
    private readonly Plane m_plane;
    private readonly Interval m_x, m_y, m_z;

    public Box(Plane basePlane, Interval xSize, Interval ySize, Interval zSize)
    {
      m_plane = basePlane;
      m_x = xSize;
      m_y = ySize;
      m_z = zSize;
    }

    public Brep ToBrep()
    {
      Plane p = m_plane;
      Interval[] sizes = { m_x, m_y, m_z };
      var corners = from x in new[] { sizes[0].T0, sizes[0].T1 }
                    from y in new[] { sizes[1].T0, sizes[1].T1 }
                    from z in new[] { sizes[2].T0, sizes[2].T1 }
                    select p.Origin + p.XAxis * x + p.YAxis * y + p.ZAxis * z;
      return new Brep(corners.ToArray());
    }
  }

  public abstract class GeometryBase
  {
    internal abstract ObjectType ObjectType { get; }

    public abstract bool Transform(Transform xform);

    // How the host lists the object.
    internal abstract string Describe();
  }

  public abstract class Curve : GeometryBase
  {
    internal override ObjectType ObjectType
    {
      get { return ObjectType.Curve; }
    }

    public abstract Point3d PointAtStart { get; }
    public abstract Point3d PointAtEnd { get; }

    public abstract double GetLength();
  }

  public class LineCurve : Curve
  {
    private Point3d m_from, m_to;

    public LineCurve(Point3d from, Point3d to)
    {
      m_from = from;
      m_to = to;
    }

    public override Point3d PointAtStart
    {
      get { return m_from; }
    }

    public override Point3d PointAtEnd
    {
      get { return m_to; }
    }

    public override double GetLength()
    {
      return (m_to - m_from).Length;
    }

    public override bool Transform(Transform xform)
    {
      m_from = xform.Apply(m_from);
      m_to = xform.Apply(m_to);
      return true;
    }

    internal override string Describe()
    {
      return string.Format("Line from {0} to {1}", m_from, m_to);
    }
  }

  // A solid kept as its corners, which is all the stand-in shows of it.
  public class Brep : GeometryBase
  {
    private readonly Point3d[] m_corners;

    internal Brep(Point3d[] corners)
    {
      m_corners = corners;
    }

    internal override ObjectType ObjectType
    {
      get { return ObjectType.Brep; }
    }

    public override bool Transform(Transform xform)
    {
      for (int i = 0; i < m_corners.Length; i++)
        m_corners[i] = xform.Apply(m_corners[i]);
      return true;
    }

    internal override string Describe()
    {
      var min = new Point3d(m_corners.Min(c => c.X), m_corners.Min(c => c.Y), m_corners.Min(c => c.Z));
      var max = new Point3d(m_corners.Max(c => c.X), m_corners.Max(c => c.Y), m_corners.Max(c => c.Z));
      return string.Format("Solid from {0} to {1}, corners {2}", min, max, string.Join(" ", m_corners));
    }
  }
}
