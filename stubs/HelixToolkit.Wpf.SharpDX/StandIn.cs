// Stand-in for the HelixToolkit.Wpf.SharpDX renderer: it reads STL files and keeps the scene
// and camera, but draws nothing.
using SharpDX;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Media3D;

[assembly: XmlnsDefinition("http://helix-toolkit.org/wpf/SharpDX", "HelixToolkit.Wpf.SharpDX")]

namespace HelixToolkit.Wpf.SharpDX
{
    public class Viewport3DX : ContentControl
    {
        public static readonly DependencyProperty CameraProperty = DependencyProperty.Register("Camera", typeof(Camera), typeof(Viewport3DX));
        public static readonly DependencyProperty EffectsManagerProperty = DependencyProperty.Register("EffectsManager", typeof(EffectsManager), typeof(Viewport3DX));

        public Camera Camera
        {
            get { return (Camera)GetValue(CameraProperty); }
            set { SetValue(CameraProperty, value); }
        }

        public EffectsManager EffectsManager
        {
            get { return (EffectsManager)GetValue(EffectsManagerProperty); }
            set { SetValue(EffectsManagerProperty, value); }
        }

        /// <summary>
        /// Does nothing in this stub, whereas the HelixToolkit viewport moves its camera so the
        /// whole scene fits in view, animated over the given time.
        /// </summary>
        public void ZoomExtents(double vAnimationTime)
        {
        }
    }

    public class EffectsManager
    {
    }

    public class DefaultEffectsManager : EffectsManager
    {
    }

    public abstract class Camera
    {
        public Point3D Position { get; set; }
        public Vector3D LookDirection { get; set; }
        public Vector3D UpDirection { get; set; }

        /// <summary>
        /// Sets the new pose at once and ignores vAnimationTime in this stub, whereas the
        /// HelixToolkit camera animates toward the pose over that time.
        /// </summary>
        public void AnimateTo(Point3D vPosition, Vector3D vLookDirection, Vector3D vUpDirection, double vAnimationTime)
        {
            Position = vPosition;
            LookDirection = vLookDirection;
            UpDirection = vUpDirection;
        }
    }

    public class PerspectiveCamera : Camera
    {
        public double FieldOfView { get; set; }
        public double NearPlaneDistance { get; set; }
    }

    public abstract class Element3D
    {
    }

    public class GroupModel3D : Element3D
    {
        public List<Element3D> Children { get; } = new List<Element3D>();
    }

    public class MeshGeometryModel3D : Element3D
    {
        public MeshGeometry3D Geometry { get; set; }
        public PhongMaterial Material { get; set; }
        public bool IsTransparent { get; set; }
    }

    public class PhongMaterial
    {
        public Color4 DiffuseColor { get; set; } = Color4.White;
    }

    public class MeshGeometry3D
    {
        public List<Vector3> Positions { get; } = new List<Vector3>();
    }

    public class Object3D
    {
        public MeshGeometry3D Geometry { get; set; }
    }

    public class StLReader
    {
        public List<Object3D> Read(string vPath)
        {
            byte[] vBytes = File.ReadAllBytes(vPath);
            var vGeometry = new MeshGeometry3D();
            if (vBytes.Length >= 84 && vBytes.Length == 84 + 50L * BitConverter.ToUInt32(vBytes, 80))
            {
                // Each triangle: a normal, three vertices, 2 attribute bytes.
                for (int vTriangle = 84; vTriangle < vBytes.Length; vTriangle += 50)
                {
                    for (int vCorner = vTriangle + 12; vCorner < vTriangle + 48; vCorner += 12)
                    {
                        vGeometry.Positions.Add(new Vector3(BitConverter.ToSingle(vBytes, vCorner), BitConverter.ToSingle(vBytes, vCorner + 4), BitConverter.ToSingle(vBytes, vCorner + 8)));
                    }
                }
            }
            else
            {
                string[] vWords = Encoding.ASCII.GetString(vBytes).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (vWords.Length == 0 || vWords[0] != "solid")
                {
                    throw new InvalidDataException(vPath + " is not an STL file.");
                }
                Func<int, float> vNumber = vIndex => float.Parse(vWords[vIndex], CultureInfo.InvariantCulture);
                for (int vIndex = 0; vIndex + 3 < vWords.Length; vIndex++)
                {
                    if (vWords[vIndex] == "vertex")
                    {
                        vGeometry.Positions.Add(new Vector3(vNumber(vIndex + 1), vNumber(vIndex + 2), vNumber(vIndex + 3)));
                    }
                }
            }
            return new List<Object3D> { new Object3D { Geometry = vGeometry } };
        }
    }
}
