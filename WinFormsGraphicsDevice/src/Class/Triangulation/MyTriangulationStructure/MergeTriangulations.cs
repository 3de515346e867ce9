/*
 * Joins separately triangulated pieces of one vertex set into a single triangulation, two pieces
 * at a time and level by level. MergeTwoTriangulations picks two pieces on the current highest
 * level and passes their triangle and hull indices to mergeTriangulate. It then replaces the two
 * with one piece that has a recomputed hull. mergeTriangulate finds the two hull edges that bridge
 * the pieces and walks from one bridge to the other, adding triangles that pass an empty-circle
 * test against the endpoints' neighbours. The vertexes list is shared by everything: triangles are
 * index triples into it, and each Vertex keeps its neighbours as positions, which the walk edits
 * as it goes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure
{
    public class MergeTriangulations
    {
        /// <summary>
        /// listIndex and convexHull hold one entry per piece (triangle index triples and hull
        /// vertex indices, both into vertexes), and nivel holds each piece's level at the same
        /// position. The inner lists are copied into LIndex and Lhull first, so the AddRange calls
        /// during merging extend the copies and not the caller's inner lists. nivel is changed in
        /// place and ends with a single entry; nivel.Max() throws on an empty list.
        /// </summary>
        public static void MergeTwoTriangulations(List<List<int>> listIndex, List<List<int>> convexHull, List<int> nivel, List<Vertex> vertexes, Main Main)
        {
            List<List<int>> LIndex = new List<List<int>>();

            for (int i1 = 0; i1 < listIndex.Count; i1++)
            {
                LIndex.Add(new List<int>());

                for (int o1 = 0; o1 < listIndex[i1].Count; o1++)
                {
                    LIndex.Last().Add(listIndex[i1][o1]);
                }
            }

            List<List<int>> Lhull = new List<List<int>>();

            for (int i1 = 0; i1 < convexHull.Count; i1++)
            {
                Lhull.Add(new List<int>());

                for (int o1 = 0; o1 < convexHull[i1].Count; o1++)
                {
                    Lhull.Last().Add(convexHull[i1][o1]);
                }
            }

            // Merging starts at the deepest level; pieces on lower levels wait until the level
            // above has been reduced.
            int actualNivel = nivel.Max();

            while (nivel.Count > 1)
            {
                List<int> IIndex = new List<int>();

                // Scanning downward makes IIndex[0] the larger of the two positions, so removing
                // it below leaves IIndex[1] pointing at the same piece.
                for (int i1 = nivel.Count-1; i1 >=0 ; i1--)
                {
                    if (nivel[i1] == actualNivel)
                    {
                        IIndex.Add(i1);

                        if (IIndex.Count == 2)
                        {

                           List<Vertex> vertexAux = (from x in vertexes
                                                                 select x.getCopy()).ToList();

                           // The pieces are read from LIndex, but only the seam triangles are
                           // appended to listIndex. Pieces that were joined earlier are therefore
                           // not removed from it.
                           List<int> newIndex = mergeTriangulate(LIndex[IIndex[0]], LIndex[IIndex[1]], Lhull[IIndex[0]], Lhull[IIndex[1]], vertexes);

                            listIndex.Add(newIndex);

                            // The surviving piece moves up one level, so it is merged again with a
                            // piece of that level. Example: nivel {2, 2, 1} merges positions 1 and
                            // 0 into {1, 1}, then level 1 merges those into {0} and the loop ends.
                            nivel[IIndex[1]]--;

                            nivel.RemoveAt(IIndex[0]);

                            // The removed piece's triangles and hull vertices are appended to the
                            // survivor before it is dropped; the joined hull list can then hold
                            // interior points, which MergeConvexHull reduces to the hull of the
                            // union.
                            LIndex[IIndex[1]].AddRange(LIndex[IIndex[0]]);
                            LIndex.RemoveAt(IIndex[0]);

                            Lhull[IIndex[1]].AddRange(Lhull[IIndex[0]]);
                            Lhull.RemoveAt(IIndex[0]);

                            Lhull[IIndex[1]] = MergeConvexHull(Lhull[IIndex[1]], vertexes);

                            // Either branch breaks out to restart the downward scan with fresh
                            // positions, since the removal has shifted every entry after
                            // IIndex[0].
                            if (nivel.Any(x => x == actualNivel))
                            { 
                                break;
                            }
                            else
                            {
                                actualNivel--;
                                break;
                            }


                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps hull indices to their vertices and takes the convex hull of them; the returned
        /// values are used as indices into the full vertexes list, as mergeTriangulate also does
        /// with getPolyByIndex.
        /// </summary>
        private static List<int> MergeConvexHull(List<int> hull, List<Vertex> vertex)
        {
            List<Vertex> vertexesHull = new List<Vertex>();

            for(int i = 0; i < hull.Count; i++)
            {
                vertexesHull.Add(vertex[hull[i]]);
            }

            return ConvexHull.getPolyByIndex(vertexesHull);
        }


        private static List<int> mergeTriangulateByHullArea(List<int> hull1, List<int> hull2, List<Vertex> vertexes, Main Main)
        {
            List<Vertex> H1 = new List<Vertex>();
            List<Vertex> H2 = new List<Vertex>();
            List<Vertex> TH = new List<Vertex>();

            for (int i = 0; i < hull1.Count; i++)
            {
                H1.Add(vertexes[hull1[i]]);
            }
            for (int i = 0; i < hull2.Count; i++)
            {
                H2.Add(vertexes[hull2[i]]);
            }

            TH.AddRange(H1);
            TH.AddRange(H2);

            TriangulationOperations t = new TriangulationOperations(Main);

            List<int> listaTriangle =  t.getTriangulationWithoutMakeAdjacents(TH);

            List<int> removeTriangle = new List<int>();

            for (int i = 0; i < listaTriangle.Count; i += 3)
            {
                Microsoft.Xna.Framework.Vector3 v1 = vertexes[listaTriangle[i]].getPosition();
                Microsoft.Xna.Framework.Vector3 v2 = vertexes[listaTriangle[i + 1]].getPosition();
                Microsoft.Xna.Framework.Vector3 v3 = vertexes[listaTriangle[i + 2]].getPosition();


                int count = H1.Where(x => x.getPosition() == v1).Count() +
                            H1.Where(x => x.getPosition() == v2).Count() +
                            H1.Where(x => x.getPosition() == v3).Count();

                if ((count == 1) || (count == 2))
                {
                    removeTriangle.Add(listaTriangle[i]);
                    removeTriangle.Add(listaTriangle[i + 1]);
                    removeTriangle.Add(listaTriangle[i + 2]);
                }

            }

            return removeTriangle;
        }


        /// <summary>
        /// Builds the seam triangles between two pieces and returns them as index triples into
        /// vertexes. index1 and index2 are each piece's triangles and are used only to find old
        /// triangles that a new one overlaps; hull1 and hull2 are the hull vertex indices. The hull
        /// of both hulls together must have at least two edges running from one piece to the other,
        /// or reading Tangent[2] throws.
        /// </summary>
        private static List<int> mergeTriangulate(List<int> index1, List<int> index2, List<int> hull1, List<int> hull2, List<Vertex> vertexes)
        {
            List<Vertex> H1 = new List<Vertex>();
            List<Vertex> H2 = new List<Vertex>();
            List<Vertex> TH = new List<Vertex>();

            for (int i = 0; i<hull1.Count; i++)
            {
                H1.Add(vertexes[hull1[i]]);
            }
            for (int i = 0; i < hull2.Count; i++)
            {
                H2.Add(vertexes[hull2[i]]);
            }

            List<int> indexMerge = new List<int>();

            indexMerge.AddRange(index1);
            indexMerge.AddRange(index2);

            // Repeated hull entries are dropped so each vertex is counted once when the union hull
            // is built.
            H1 = H1.Distinct().ToList();
            H2 = H2.Distinct().ToList();

            TH.AddRange(H1);
            TH.AddRange(H2);

            TH = TH.Distinct().ToList();

            List<int> indexConvexhull = new List<int>();

            indexConvexhull = ConvexHull.getPolyByIndex(TH);

            // TH is refilled in hull order so that consecutive entries form the hull's edges,
            // which FindEdgeBetweenTwoTriangulations depends on.
            TH.Clear();

            for(int i = 0; i < indexConvexhull.Count; i++)
            {
                TH.Add(vertexes[indexConvexhull[i]]);
            }


            List<Vertex> Tangent = FindEdgeBetweenTwoTriangulations(TH, H1, H2);

            // The first bridge edge found is where the walk ends and the second is where it
            // starts; the second's endpoints are replaced one at a time as the walk advances.
            List<Vertex> TangentL = new List<Vertex> { Tangent[0], Tangent[1] };
            List<Vertex> TangentR = new List<Vertex> { Tangent[2], Tangent[3] };
            
            List<int> MergeListResult = new List<int>();

            // The loop runs until the moving edge matches the end tangent in either orientation.
            // If no candidate is accepted in a pass, the edge cannot move and the loop stops.
            while ((TangentL[0] != TangentR[0] || TangentL[1] != TangentR[1]) && (TangentL[0] != TangentR[1] || TangentL[1] != TangentR[0]))
            {
                // L and R are the current base edge; a new triangle is first sought among L's
                // neighbours and, only if none qualifies, among R's.
                Vertex L = TangentR[0];
                Vertex R = TangentR[1];

                bool achou = false;

                for (int i = 0; i < L.getAdjacents().Count; i++)
                {
                    // A neighbour of L qualifies when it is not also a neighbour of R, when the
                    // circle through L, R and it contains no neighbour of R and no other neighbour
                    // of L, and when that triangle was not already added in this merge.
                    bool criterio = true;

                    for (int i_m = 0; i_m < R.getAdjacents().Count; i_m++)
                    {
                        if (Mathes.CircleBy3PointsContainsPoint(L.getPosition(), R.getPosition(), L.getAdjacents()[i], R.getAdjacents()[i_m])
                            || R.getAdjacents().Any(x => x == L.getAdjacents()[i]))
                        {
                            criterio = false;
                            break;
                        }
                    }

                    if (criterio)
                    {
                        for (int i_m = 0; i_m < L.getAdjacents().Count; i_m++)
                        {
                            if (i_m != i && Mathes.CircleBy3PointsContainsPoint(L.getPosition(), R.getPosition(), L.getAdjacents()[i], L.getAdjacents()[i_m]))
                            {
                                criterio = false;
                                break;
                            }


                        }
                    }

                    if (criterio && verifyIfTrianglesExistsInList(MergeListResult, L.getPosition(), R.getPosition(), L.getAdjacents()[i], vertexes))
                    {
                        criterio = false;
                    }

                    if (criterio)
                    {
                        achou = true;

                        // Triangles from L's side are stored as (L, R, candidate); those from R's
                        // side below are stored as (R, L, candidate).
                        MergeListResult.Add(L.getPositionInList());
                        MergeListResult.Add(R.getPositionInList());


                        Vertex vertexCandidate = findVertexByVector3(vertexes, L.getAdjacents()[i]);

                        MergeListResult.Add(vertexCandidate.getPositionInList());

                        // The L–candidate link is cut and the L–R link added, then the candidate
                        // takes L's place, so the next base edge is candidate–R.
                        removeAdjacents(L, vertexCandidate);

                        // L is passed as the pivot, so an old triangle holding L and the candidate
                        // that overlaps the new one loses its edge from L.
                        eliminateIntermediateTriangle(vertexCandidate, L, R, vertexes, indexMerge);

                        L.addAdjacents(new List<Microsoft.Xna.Framework.Vector3> { R.getPosition() });
                        R.addAdjacents(new List<Microsoft.Xna.Framework.Vector3> { L.getPosition() });

                        TangentR[0] = vertexCandidate;
                        break;
                    }
                }

                if (!achou)
                {
                    // Same search with the roles of L and R swapped; an accepted candidate
                    // replaces R in the base edge.
                    for (int i = 0; i < R.getAdjacents().Count; i++)
                    {
                        bool criterio = true;

                        for (int i_m = 0; i_m < L.getAdjacents().Count; i_m++)
                        {
                            if (Mathes.CircleBy3PointsContainsPoint(R.getPosition(), L.getPosition(), R.getAdjacents()[i], L.getAdjacents()[i_m])
                                || L.getAdjacents().Any(x => x == R.getAdjacents()[i]))
                            {
                                criterio = false;
                                break;
                            }
                        }

                        if (criterio)
                        {
                            for (int i_m = 0; i_m < R.getAdjacents().Count; i_m++)
                            {
                                if (i != i_m && Mathes.CircleBy3PointsContainsPoint(R.getPosition(), L.getPosition(), R.getAdjacents()[i], R.getAdjacents()[i_m]))
                                {
                                    criterio = false;
                                    break;
                                }


                            }
                        }

                        if (criterio && verifyIfTrianglesExistsInList(MergeListResult, R.getPosition(), L.getPosition(), R.getAdjacents()[i], vertexes))
                        {
                            criterio = false;
                        }

                        if (criterio)
                        {
                            achou = true;

                            MergeListResult.Add(R.getPositionInList());
                            MergeListResult.Add(L.getPositionInList());



                            Vertex vertexCandidate = findVertexByVector3(vertexes, R.getAdjacents()[i]);

                            MergeListResult.Add(vertexCandidate.getPositionInList());

                            removeAdjacents(R, vertexCandidate);

                            // Here R is the pivot, so an overlapping old triangle loses its edge
                            // from R.
                            eliminateIntermediateTriangle(vertexCandidate, R, L, vertexes, indexMerge);

                            L.addAdjacents(new List<Microsoft.Xna.Framework.Vector3> { R.getPosition() });
                            R.addAdjacents(new List<Microsoft.Xna.Framework.Vector3> { L.getPosition() });

                            TangentR[1] = vertexCandidate;
                            break;
                        }
                    }
                }

                if (!achou)
                {
                    break;
                }
            }

            return MergeListResult;
        }


        /// <summary>
        /// Returns true when some triple in lista has a corner within 0.001 of each of v1, v2 and
        /// v3 in any order, so the same triangle under another winding is found too. An empty list
        /// gives false, and lista must hold whole triples.
        /// </summary>
        private static bool verifyIfTrianglesExistsInList(List<int> lista, Microsoft.Xna.Framework.Vector3 v1, Microsoft.Xna.Framework.Vector3 v2, Microsoft.Xna.Framework.Vector3 v3, List<Vertex> vertex)
        {
            for (int i = 0; i < lista.Count; i += 3)
            {
                List<Microsoft.Xna.Framework.Vector3> triangle = new List<Microsoft.Xna.Framework.Vector3> { vertex[lista[i]].getPosition(), vertex[lista[i + 1]].getPosition(), vertex[lista[i + 2]].getPosition() };

                if (triangle.Any(x => Microsoft.Xna.Framework.Vector3.Distance(x, v1) < 0.001f))
                {

                    if (triangle.Any(x => Microsoft.Xna.Framework.Vector3.Distance(x, v2) < 0.001f))
                    {

                        if (triangle.Any(x => Microsoft.Xna.Framework.Vector3.Distance(x, v3) < 0.001f))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Looks through index for an old triangle holding both Rcandidate and R and tests whether
        /// it overlaps the new triangle (R, Rcandidate, L). Only the first such overlap is handled.
        /// That triangle stays in index: only the edge between R and its third vertex is dropped
        /// from both adjacency lists.
        /// </summary>
        private static void eliminateIntermediateTriangle(Vertex Rcandidate, Vertex R, Vertex L, List<Vertex> vertexs, List<int> index)
        {
            //eliminando triangulo intermediario


            for (int i = 0; i < index.Count; i += 3)
            {
                List<int> lista = new List<int>();
                lista.AddRange(new List<int> { index[i], index[i + 1], index[i + 2] });


                if (lista.Any(x => x == Rcandidate.getPositionInList()))
                {

                    if (lista.Any(x => x == R.getPositionInList()))
                    {
                        List<Microsoft.Xna.Framework.Vector3> triangle1 = new List<Microsoft.Xna.Framework.Vector3> { vertexs[index[i]].getPosition(), vertexs[index[i + 1]].getPosition(), vertexs[index[i + 2]].getPosition() };
                        List<Microsoft.Xna.Framework.Vector3> triangle2 = new List<Microsoft.Xna.Framework.Vector3> { R.getPosition(), Rcandidate.getPosition(), L.getPosition() };

                        List<Microsoft.Xna.Framework.Vector3> mergeTriangle = new List<Microsoft.Xna.Framework.Vector3>();
                        mergeTriangle.AddRange(triangle1);
                        mergeTriangle.AddRange(triangle2);

                        List<Microsoft.Xna.Framework.Vector3> convexHull = ConvexHull.getPoly(mergeTriangle);

                        double areaTriangle1 = Mathes.getAreaPolygon(triangle1);
                        double areaTriangle2 = Mathes.getAreaPolygon(triangle2);

                        double areaConvexHull = Mathes.getAreaPolygon(convexHull);


                            // When the two triangles only touch along the shared edge and together
                            // form a convex shape, their areas sum to the hull area; a gap above
                            // 0.01 triggers the cut. Example: areas 2 and 3 with hull area 5 keep
                            // the edge, while a hull area of 4 gives a gap of 1 and cuts it. Abs
                            // keeps the test independent of whatever sign getAreaPolygon returns.
                            if (Math.Abs(Math.Abs(areaTriangle1) + Math.Abs(areaTriangle2) - Math.Abs(areaConvexHull)) >  0.01)
                            {
                                // The third vertex is the corner that is neither Rcandidate nor R.
                                int indexToEliminate = (from x in lista
                                                        where x != Rcandidate.getPositionInList() && x != R.getPositionInList()
                                                        select x).First();

                                vertexs[indexToEliminate].setAdjacents((from x in vertexs[indexToEliminate].getAdjacents()
                                                                        where Microsoft.Xna.Framework.Vector3.Distance(x, R.getPosition()) > 0.01f
                                                                        select x).ToList());

                                vertexs[R.getPositionInList()].setAdjacents((from x in vertexs[R.getPositionInList()].getAdjacents()
                                                                             where Microsoft.Xna.Framework.Vector3.Distance(x, vertexs[indexToEliminate].getPosition()) > 0.01f
                                                                             select x).ToList());
                                return;
                            }
                    }
                }
            }
        }


        /// <summary>
        /// Cuts the link in both directions, comparing positions with a 0.001 tolerance, so every
        /// stored copy of the other vertex's position is removed.
        /// </summary>
        private static void removeAdjacents(Vertex A, Vertex B)
        {
            A.setAdjacents((from v1 in A.getAdjacents()
                                  where Microsoft.Xna.Framework.Vector3.Distance(v1, B.getPosition()) > 0.001f
                                  select v1).ToList());


            B.setAdjacents((from v1 in B.getAdjacents()
                            where Microsoft.Xna.Framework.Vector3.Distance(v1, A.getPosition()) > 0.001f
                            select v1).ToList());
        }

        /// <summary>
        /// Matches within 1e-05; First returns the earliest match and throws
        /// InvalidOperationException when no vertex lies that close.
        /// </summary>
        private static Vertex findVertexByVector3(List<Vertex> vertex, Microsoft.Xna.Framework.Vector3 position)
        {
            return vertex.First(x => Microsoft.Xna.Framework.Vector3.Distance(x.getPosition(), position) < 1e-05f);
        }

        /// <summary>
        /// Walks the combined hull cyclically and collects edges whose endpoints lie one in each
        /// hull, matched by getPositionInList, stopping once two are found; each edge is stored as
        /// its two endpoints in hull order. Example: hull order a1, a2, b1, b2 gives (a2, b1) at i
        /// = 1 and (b2, a1) at the wrap-around step i = 3, so the result is [a2, b1, b2, a1]. Fewer
        /// than four entries come back when fewer such edges exist.
        /// </summary>
        public static List<Vertex> FindEdgeBetweenTwoTriangulations(List<Vertex> total, List<Vertex> hull1, List<Vertex> hull2)
        {
            List<Vertex> aresta = new List<Vertex>();

            for (int i = 0; i < total.Count; i++)
            {
                if (hull1.Any(x => x.getPositionInList() == total[i % total.Count].getPositionInList())
                        && hull2.Any(x => x.getPositionInList() == total[(i + 1) % total.Count].getPositionInList())

                    || hull2.Any(x => x.getPositionInList() == total[i % total.Count].getPositionInList())
                        && hull1.Any(x => x.getPositionInList() == total[(i + 1) % total.Count].getPositionInList()))
                {

                    aresta.Add(total[i % total.Count]);
                    aresta.Add(total[(i + 1) % total.Count]);
                }


                if (aresta.Count == 4)
                {
                    return aresta;
                }
            }

            return aresta;
        }
    }
}
