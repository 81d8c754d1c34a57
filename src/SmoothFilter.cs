/*
 * Smooths mesh vertex positions with a Laplacian average and an HC correction that pulls the
 * vertices back toward earlier positions. Neighbours come from SmoothMeshUtils, looked up by
 * vertex position within the triangle index array t.
 */
using System.Collections.Generic;
using UnityEngine;

public class SmoothFilter : MonoBehaviour {
    //拉普拉斯平滑
    public static Vector3[] laplacianFilter(Vector3[] sv, int[] t)
    {
        // The output is a new array, and sv is left unchanged.
        Vector3[] vertices = new Vector3[sv.Length];
        List<Vector3> adjacentNeighbors = new List<Vector3>();
        float tx = 0.0f;
        float ty = 0.0f;
        float tz = 0.0f;
        for (int i = 0; i < sv.Length; i++)
        {
            adjacentNeighbors = SmoothMeshUtils.findAdjacentNeighbors(sv, t, sv[i]);
            if (adjacentNeighbors.Count == 0)//处理孤立点，该点的邻域点数为0的情况。
            {
                vertices[i] = sv[i];
                continue;
            }
            tx = 0.0f;
            ty = 0.0f;
            tz = 0.0f;
            for (int j = 0; j < adjacentNeighbors.Count; j++)
            {
                tx += adjacentNeighbors[j].x;
                ty += adjacentNeighbors[j].y;
                tz += adjacentNeighbors[j].z;
            }
            // Each vertex becomes the mean of its neighbours, and its own position is not added in
            // here. For example, neighbours (0,0,0), (2,0,0) and (1,3,0) give (1,1,0).
            vertices[i].x = tx / adjacentNeighbors.Count;
            vertices[i].y = ty / adjacentNeighbors.Count;
            vertices[i].z = tz / adjacentNeighbors.Count;
        }
        return vertices;
    }

    //HC平滑
    public static Vector3[] hcFilter(Vector3[] sv, Vector3[] pv, int[] t, float alpha, float beta)
    {
        // HC smoothing: a Laplacian pass first, then each vertex is pushed back by how far it and
        // its neighbours moved from a blend of sv and the previous positions pv, weighted by alpha.
        Vector3[] tv = new Vector3[sv.Length];
        Vector3[] bi = new Vector3[sv.Length];
        // Replaces the array allocated above with the Laplacian result. pv must have at least
        // sv.Length entries.
        tv = laplacianFilter(sv, t);
        for (int i = 0; i < tv.Length; i++)
        {
            // Example: alpha 0.5, sv.x 2, pv.x 0 and tv.x 1.5 give a blend of 1 and bi.x of 0.5.
            bi[i].x = tv[i].x - (alpha * sv[i].x + (1.0f - alpha) * pv[i].x);
            bi[i].y = tv[i].y - (alpha * sv[i].y + (1.0f - alpha) * pv[i].y);
            bi[i].z = tv[i].z - (alpha * sv[i].z + (1.0f - alpha) * pv[i].z);
        }
        List<int> adjacentNeighborVertexIndexes = new List<int>();
        float tpv_x = 0.0f;
        float tpv_y = 0.0f;
        float tpv_z = 0.0f;
        // This loop needs every bi value from the previous loop, because it reads the bi of its
        // neighbours as well as its own.
        for (int i = 0; i < bi.Length; i++)
        {
            adjacentNeighborVertexIndexes.Clear();
            adjacentNeighborVertexIndexes = SmoothMeshUtils.findAdjacentNeighborIndexes(sv, t, sv[i]);
            if (adjacentNeighborVertexIndexes.Count == 0)// an isolated vertex keeps its Laplacian result
                continue;
            tpv_x = 0.0f;
            tpv_y = 0.0f;
            tpv_z = 0.0f;
            for (int j = 0; j < adjacentNeighborVertexIndexes.Count; j++)
            {
                tpv_x += bi[adjacentNeighborVertexIndexes[j]].x;
                tpv_y += bi[adjacentNeighborVertexIndexes[j]].y;
                tpv_z += bi[adjacentNeighborVertexIndexes[j]].z;
            }
            // Continuing the example with beta 0.5 and two neighbours whose bi.x sum to 0.2: tv.x
            // = 1.5 - (0.25 + 0.25 * 0.2) = 1.2.
            tv[i].x = tv[i].x - (beta * bi[i].x + ((1.0f - beta) / adjacentNeighborVertexIndexes.Count) * tpv_x);
            tv[i].y = tv[i].y - (beta * bi[i].y + ((1.0f - beta) / adjacentNeighborVertexIndexes.Count) * tpv_y);
            tv[i].z = tv[i].z - (beta * bi[i].z + ((1.0f - beta) / adjacentNeighborVertexIndexes.Count) * tpv_z);
        }
        return tv;
    }
}
