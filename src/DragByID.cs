using Autodesk.AutoCAD;
using Autodesk.AutoCAD.Geometry;
using System.Runtime.InteropServices;

namespace ClassLibrary
{
    public class DragByID
    {
        [ComVisible(true)] // Expose to COM
        public long myObjectID;     // ID of object to move
        public double x;            // New x position
        public double y;            // New y position
        public double z;            // New z position

        // Constructor
        public DragByID()
        {
            // Until the caller sets them, the start point defaults to the origin.
            x = 0.0;
            y = 0.0;
            z = 0.0;

        }

        public bool DragIt()
        {
            // A zero ID is treated as nothing selected, so the drag is never started.
            if (myObjectID == 0)	// If no entity selected, exit
            {
                return false;
            }

            //move to new position, not a delta.
            Point3d newPos = new Point3d(x, y, z);

            myJig Jig = new myJig();
            Jig.DragDropObject(myObjectID, newPos);

            return true;
        }

        [ComVisible(false)] //Don't expose this class to COM
		public class myJig : Autodesk.AutoCAD.EditorInput.DrawJig
        {
            private Point3d previousCursorPosition;
            private Point3d currentCursorPosition;
            public string entID;

            private Autodesk.AutoCAD.DatabaseServices.Entity entityToDrag;

            public void DragDropObject(long oID, Point3d iPnt)
            {
                // The first sample moves the entity by the cursor's offset from this start point,
                // not to the cursor itself.
                previousCursorPosition = iPnt;
                
                Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
                Autodesk.AutoCAD.EditorInput.Editor ed = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;

                using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
                {
                    entityToDrag = (Autodesk.AutoCAD.DatabaseServices.Entity)tr.GetObject(new Autodesk.AutoCAD.DatabaseServices.ObjectId((nint)oID), Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                    // Drag runs inside the transaction so the entity stays open for write while
                    // Sampler moves it, and Commit then saves the final position unless it was cancelled.
                    if (ed.Drag(this).Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK) tr.Commit();
                }

            }

            protected override Autodesk.AutoCAD.EditorInput.SamplerStatus Sampler(Autodesk.AutoCAD.EditorInput.JigPrompts prompts)
            {
                Autodesk.AutoCAD.EditorInput.PromptPointResult result = prompts.AcquirePoint();
                if (result.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK) return Autodesk.AutoCAD.EditorInput.SamplerStatus.Cancel;
                currentCursorPosition = result.Value;

                if (CursorHasMoved(0.0))
                {
                    // GetVectorTo points from current back to previous, so it is negated to get
                    // the cursor's step. Previous (1,2,0) and current (4,6,0) give (-3,-4,0),
                    // which becomes (3,4,0).
                    Vector3d Moved = currentCursorPosition.GetVectorTo(previousCursorPosition);
                    Moved = Moved.MultiplyBy(-1);
                    entityToDrag.TransformBy(Matrix3d.Displacement(Moved));		// Move the object.
                    // Resetting the reference means each sample applies only the step since the
                    // last one, never the total.
                    previousCursorPosition = currentCursorPosition;
                    return Autodesk.AutoCAD.EditorInput.SamplerStatus.OK;
                }
                else
                {
                    // NoChange lets the editor skip redrawing when the cursor has not moved.
                    return Autodesk.AutoCAD.EditorInput.SamplerStatus.NoChange;
                }
            }

            protected override bool WorldDraw(Autodesk.AutoCAD.GraphicsInterface.WorldDraw draw)
            {
                // The entity has already been transformed in Sampler, so drawing it shows its new
                // position.
                draw.Geometry.Draw(entityToDrag);

                return true;
            }


            /// <summary>
            /// This sums the absolute axis differences rather than taking a true distance. With a
            /// tolerance of 0.0, any change on any axis counts. For (1,2,0) to (4,6,0) the sum is
            /// 7.
            /// </summary>
            private bool CursorHasMoved(double Tolerance)
            {
                double X = this.currentCursorPosition.X - this.previousCursorPosition.X;
                double Y = this.currentCursorPosition.Y - this.previousCursorPosition.Y;
                double Z = this.currentCursorPosition.Z - this.previousCursorPosition.Z;

                if (X < 0) X *= -1;		// Take the absolute value
                if (Y < 0) Y *= -1;		// Take the absolute value
                if (Z < 0) Z *= -1;		// Take the absolute value

                //	Sum up the X, Y, and Z, distance between the points. 
                //	Then, compare that with the tolerance. If we moved beyond the
                //	the tolerance, we will return a value of true to the Sampler to
                //	indicate that the entity should be repositioned.

                if (X + Y + Z > Tolerance)
                {
                    return true;
                }

                return false;
            }

        }


    }
}
