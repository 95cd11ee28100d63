/*
 * Shows a model loaded from a 3D file in a SharpDX viewport whose camera pose is fixed in the
 * constructor. Preview3DModel replaces the contents of groupModel1 with the loaded elements, then
 * resets the camera and zooms to fit. SetModelOpacity later changes the alpha of the mesh models
 * in that same group.
 */
using HelixToolkit.Wpf.SharpDX;
using System;
using System.Windows;
using System.Windows.Controls;
using Point3D = System.Windows.Media.Media3D.Point3D;
using Vector3D = System.Windows.Media.Media3D.Vector3D;

namespace BelbeLor
{
    /// <summary>
    /// Interaction logic for uc3DImport.xaml
    /// </summary>
    public partial class uc3DImport : UserControl
    {
        Size FaceImageSize;
        public EffectsManager EffectsManager { get; set; } = new DefaultEffectsManager();
        private Point3D camPosition;
        private Vector3D camLook;
        private Vector3D camUp;
        public Camera Camera { get; set; }
        public void SetModelOpacity(double vOpacity) 
        {
            foreach (Element3D vChild in groupModel1.Children)
            {
                if (vChild is MeshGeometryModel3D vModel && vModel.Material is PhongMaterial vMaterial)
                {
                    // Only the alpha changes and the RGB is kept; for example, 0.5 gives
                    // half-transparent meshes. Children that are not meshes with a Phong material
                    // are left unchanged.
                    vMaterial.DiffuseColor = new SharpDX.Color4(vMaterial.DiffuseColor.ToVector3(), (float)vOpacity);
                    // Transparent models are drawn after the opaque ones.
                    vModel.IsTransparent = vOpacity < 1;
                }
            }
        }

        public uc3DImport()
        {

            #region Camera Orientation
            // The look vector (0,700,0) added to the position (0,-700,0) points the camera at the
            // origin, with Z as up.
            camPosition = new Point3D(0, -700, 0);
            camLook = new Vector3D(0, 700, 0);
            camUp = new Vector3D(0, 0, 1);
            Camera = new PerspectiveCamera
            {
                Position = camPosition,
                LookDirection = camLook,
                UpDirection = camUp,
                FieldOfView = 45,
                NearPlaneDistance = 0.1,
                
            };
            #endregion
            InitializeComponent();
        }

        public void Preview3DModel(string v3DFile)
        {
            // The group is cleared before the file check, so a missing file leaves an empty view
            // instead of the previous model.
            groupModel1.Children.Clear();

            if (!System.IO.File.Exists(v3DFile))
                return;

            try
            {
                foreach (Element3D vModel in RALMEDEX3DHelperLib.Helper3DDX.GroupModelFromFileDX(v3DFile))
                {
                    groupModel1.Children.Add(vModel);
                }

                // A zero duration snaps back to the start pose. ZoomExtents then fits all loaded
                // models.
                view1.Camera.AnimateTo(camPosition, camLook, camUp, 0);
                view1.ZoomExtents(200);
            }
            catch (Exception ex)
            {
                // A failure part way through the loop leaves any models already added in the view.
                MessageBox.Show(ex.Message, "RALMEDEX3D Error");
            }

        }
    }
}
