/*
 * Turns each object read from an STL file into a mesh model with a new Phong material; the file is
 * read only when enumeration starts, and again on each new enumeration.
 */
using HelixToolkit.Wpf.SharpDX;
using System.Collections.Generic;

namespace RALMEDEX3DHelperLib
{
    public static class Helper3DDX
    {
        public static IEnumerable<Element3D> GroupModelFromFileDX(string v3DFile)
        {
            foreach (Object3D vPart in new StLReader().Read(v3DFile))
            {
                yield return new MeshGeometryModel3D { Geometry = vPart.Geometry, Material = new PhongMaterial() };
            }
        }
    }
}
