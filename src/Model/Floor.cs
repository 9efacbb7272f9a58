/*
 * Floor model that holds the wall assemblies and a separate set of ghost assemblies. It computes a
 * bounding box from wall endpoints and marks each wall as external or internal by counting how
 * many other walls a ray from its centre crosses. It draws real and ghost walls together, sorted
 * by their distance to the camera.
 */
using System;
using REX.ATimberFraming.View;

namespace REX.ATimberFraming.Model
{
    // -------------------------------------------------------------------------
    public class Floor : Frame
    {
        public Floor()
        {
            // Frame members
            Name = "Floor";
            WallAssemblies = new Collection<WallAssembly>();
            GhostWallAssemblies = new Collection<WallAssembly>();
        }

        // -------------------------------------------------------------------------
        private Collection<WallAssembly> FGhostWallAssemblies;
        public Collection<WallAssembly> GhostWallAssemblies
        {
            get { return FGhostWallAssemblies; }
            private set { FGhostWallAssemblies = value; }
        }

        // -------------------------------------------------------------------------
        private Collection<WallAssembly> FWallAssemblies;
        public Collection<WallAssembly> WallAssemblies
        {
            get { return FWallAssemblies; }
            private set { FWallAssemblies = value; }
        }

        // -------------------------------------------------------------------------
        public Point FloorBoundaryMin = new Point();
        public Point FloorBoundaryMax = new Point();

        public void CalculateBoundaryBox()
        {
            // Seeds the bounds far outside any expected coordinate so that the first wall's points
            // replace them; with no walls, min stays above max.
            FloorBoundaryMin.Set(10000000000, 10000000000, 10000000000);
            FloorBoundaryMax.Set(-10000000000, -10000000000, -10000000000);
            for (int i = 0; i < WallAssemblies.Count; i++)
            {
                // Only each wall's start and end points feed the box.
                Point wallMin = WallAssemblies[i].GetStartPoint();
                Point wallMax = WallAssemblies[i].GetEndPoint();
                FloorBoundaryMax.Max(wallMin);
                FloorBoundaryMax.Max(wallMax);
                FloorBoundaryMin.Min(wallMin);
                FloorBoundaryMin.Min(wallMax);
            }
        }

        public void ClassifyWallAssemblies()
        {
            Point rayStart = new Point();
            Point rayDir = new Point();
            Point hitPoint = new Point();

            // Reset assembly coords
            for (int i = 0; i < WallAssemblies.Count; i++)
                WallAssemblies[i].GlobalCoords = true;

            // Iterrate
            for (int i = 0; i < WallAssemblies.Count; i++)
            {
                // Set test ray
                WallAssembly wa = WallAssemblies[i];

                // The ray starts at the wall centre and points along orientation matrix entries 4
                // to 6, normalized. Y and Z are swapped on both before testing, and every assembly
                // was already switched to global coordinates before any test.
                rayStart.Set(wa.GetCenter());
                rayDir.Set(wa.Orientation.GetM(4), wa.Orientation.GetM(5), wa.Orientation.GetM(6)); rayDir.Normalize();
                rayStart.SwapYZ();
                rayDir.SwapYZ();

                // Counts ray hits on the other walls only (i != j), where a hit is a returned
                // distance in (0, 1e10). An even count means External and an odd count means
                // Internal, so 0 hits gives External and 1 hit gives Internal.
                int countTrue = 0;
                for (int j = 0; j < WallAssemblies.Count; j++)
                {
                    if (i != j)
                    {
                        double res = WallAssemblies[j].TestRay(rayStart, rayDir, hitPoint);
                        bool hitres = res > 0 && res < 10000000000 ? true : false;
                        countTrue += hitres ? 1 : 0;
                    }
                }

                // Check result
                wa.Type = countTrue % 2 == 0 ? WallAssemblyType.External : WallAssemblyType.Internal;
            }
        }

        /// <summary>
        /// Scratch list reused by each Draw call; it is emptied at the end so entries do not pile
        /// up across frames.
        /// </summary>
        protected Collection<WallAssembly> drawOrderedWallAssemblies = new Collection<WallAssembly>();
        public override bool Draw(Renderer renderer)
        {
            // Assembly order by distance to the camera
            // and by ghost (near to far)
            for (int i = 0; i < WallAssemblies.Count; i++)
            {
                // The distance to the current camera is cached on each assembly before the list is
                // sorted by it.
                WallAssemblies[i].CalcDist(renderer.CameraPosition);
                drawOrderedWallAssemblies.Add(WallAssemblies[i]);
            }
            for (int i = 0; i < GhostWallAssemblies.Count; i++)
            {
                GhostWallAssemblies[i].CalcDist(renderer.CameraPosition);
                drawOrderedWallAssemblies.Add(GhostWallAssemblies[i]);
            }

            // ---------------------------
            drawOrderedWallAssemblies.Sort(WallAssembly.CompareByDistance);
            // ---------------------------

            // Draw
            for (int i = 0; i < drawOrderedWallAssemblies.Count; i++)
            {
                // Ghost and real assemblies interleave in the sorted order, and each is switched
                // to global coordinates just before it draws.
                drawOrderedWallAssemblies[i].GlobalCoords = true;
                drawOrderedWallAssemblies[i].Draw(renderer);
            }

            drawOrderedWallAssemblies.Clear();

            return true;
        }

        // --------------------------------------------------------------------
        public override void Dispose()
        {
            // Walls
            for (int i = 0; i < WallAssemblies.Count; i++)
                WallAssemblies[i].Dispose();

            // Each wall is disposed before the list is emptied.
            WallAssemblies.Clear();
        }

    }
}
